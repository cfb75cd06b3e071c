/// <summary>
/// Plain message object that carries one explore point id and has no behaviour.
/// </summary>
public class CompleteTapEvent
{
    public int ExploreId;
}
