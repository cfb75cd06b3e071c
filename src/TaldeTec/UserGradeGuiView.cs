namespace TaldeTec
{
    /// <summary>
    /// The user's coins: the base binds Grade to its text; UserGradeGuiController fills it on
    /// RefreshUserGradeEvent.
    /// </summary>
    public class UserGradeGuiView : UserGradeGuiViewBase
    {
    }
}
