/// <summary>
/// Pairs a place id with comment text; both properties store and return values unchanged, so
/// comment may be null and placeId starts at zero.
/// </summary>
public class SendPlaceCommentEvent_Send
{
    private int placeId;
    private string comment;
    /// <summary>
    /// Gets or sets the Comment
    /// </summary>
    public string Comment
    {
        get
        {
            return comment;
        }
        set
        {
            comment = value;
        }
    }
    public int PlaceId
    {
        get
        {
            return placeId;
        }
        set
        {
            placeId = value;
        }
    }
}
