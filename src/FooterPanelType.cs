/// <summary>
/// The tabs of the main screen's footer (MainFooter, ToggleButton.Type).
/// </summary>
public enum FooterPanelType
{
    Main,
    ScenicSpot,
    Backpack,
    Shop,
    Mine
}
