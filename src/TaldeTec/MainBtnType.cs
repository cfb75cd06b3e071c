namespace TaldeTec
{
    /// <summary>
    /// Buttons of the main page that the map reacts to.
    /// </summary>
    public enum MainBtnType
    {
        ClickLocalize,
        PressLocalize,
        ClickVirtualLoc,
        ClickAround
    }
}
