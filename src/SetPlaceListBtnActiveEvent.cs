/// <summary>
/// Carries one bool, IsHide, which defaults to false when unset.
/// </summary>
public class SetPlaceListBtnActiveEvent
{
    public bool IsHide;
}
