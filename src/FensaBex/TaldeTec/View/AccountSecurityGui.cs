using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Account security screen of a signed-in account that has its own password (opened from
    /// PersonalSettingGui): changing the password with the old one, as UpdatePasswordGui does. Its
    /// prefab has the refs of UpdatePasswordGui.
    /// </summary>
    public class AccountSecurityGui : UpdatePasswordGui
    {
    }
}
