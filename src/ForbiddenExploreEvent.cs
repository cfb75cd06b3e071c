/// <summary>
/// Plain message object that carries one Forbidden flag and has no behaviour.
/// </summary>
public class ForbiddenExploreEvent
{
    public bool Forbidden;
}
