/// <summary>
/// Has no members, so an instance carries nothing beyond its type.
/// </summary>
public class CancleGuideListChooseEvent
{

}
