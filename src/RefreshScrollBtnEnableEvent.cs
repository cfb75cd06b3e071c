/// <summary>
/// A plain payload type that carries one integer, DataIndex, and has no behavior.
/// </summary>
public class RefreshScrollBtnEnableEvent
{
    public int DataIndex;
}
