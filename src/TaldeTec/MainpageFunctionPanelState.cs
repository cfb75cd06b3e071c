namespace TaldeTec
{
    /// <summary>
    /// Height of the main page's function panel.
    /// </summary>
    public enum MainpageFunctionPanelState
    {
        Hide,
        Half,
        FullScreen
    }
}
