/// <summary>
/// define the map only event Revices
/// </summary>
public class MapOnlyPlaceEvent_Revice
{
}
