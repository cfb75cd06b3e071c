/// <summary>
/// Event carrying a search name and a callback told whether it matched.
/// </summary>
public class SearchPlaceEvent
{
    public string SearchName;
    public System.Action<bool> SearchCallback;
}
