/// <summary>
/// Carries a single integer, RouteId, as its only payload.
/// </summary>
public class MainPageRouteProcessRefresEvent
{
    public int RouteId;
}
