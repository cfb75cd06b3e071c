using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Password screen for a signed-in account still on its default password (opened from
    /// PersonalSettingGui): the set-password screen in its after-login mode, with Skip instead of
    /// Back and no logout on leaving. Its prefab has the refs of SetPasswordGui.
    /// </summary>
    public class ChangePasswordGui : SetPasswordGui
    {
        public override void SetArgs()
        {
            base.SetArgs();
            SetEntryMode(EntryMode.AddPassword);
        }
    }
}
