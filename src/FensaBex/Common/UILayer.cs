namespace FensaBex.Common
{
    /// <summary>
    /// The GuiManager layer a screen is put under: Main, Normal, Overlay and PanelUpper children
    /// of the GuiManager object, drawn in that order.
    /// </summary>
    public enum UILayer
    {
        MainUI,
        BasicUI,
        OverlayUI,
        PanelUpper
    }
}
