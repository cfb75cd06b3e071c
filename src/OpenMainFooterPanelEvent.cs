/// <summary>
/// Carries a single FooterPanelType value, PanelType, as its only payload.
/// </summary>
public class OpenMainFooterPanelEvent
{
    public FooterPanelType PanelType;

}
