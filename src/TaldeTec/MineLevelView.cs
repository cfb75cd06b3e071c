namespace TaldeTec
{
    /// <summary>
    /// The user's level on the mine panel: the base binds the level name to its text, and the icon
    /// goes to the MineLevelIcon.
    /// </summary>
    public class MineLevelView : MineLevelViewBase
    {
        public override void LevelIconChanged(UnityEngine.Texture2D arg1)
        {
            MineLevelIcon.SetIcon(arg1);
        }
    }
}
