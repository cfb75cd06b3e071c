/// <summary>
/// Defines the <see cref="RefreshCommentEvent_Send" />
/// </summary>
public class RefreshCommentEvent_Send
{
}
