/// <summary>
/// Defines the <see cref="MapOnlyPlaceEvent_Send" />
/// </summary>
public class MapOnlyPlaceEvent_Send
{
    /// <summary>
    /// Carries only whether the map-only place view should be open.
    /// </summary>
    public bool isOpen { get; set; }
}
