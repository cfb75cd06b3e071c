/// <summary>
/// Carries a single string, PanelName, and nothing else.
/// </summary>
public class ResetDragNestContentEvent
{
    public string PanelName;
}
