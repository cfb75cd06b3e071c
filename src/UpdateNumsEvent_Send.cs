/// <summary>
/// Carries one CommentType value in an auto-property with no checks.
/// </summary>
public class UpdateNumsEvent_Send
{
    public TaldeTec.CommentType CommentType { get; set; }
}
