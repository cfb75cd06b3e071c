/// <summary>
/// Defines the <see cref="SendPlaceDetailInfoEvent_Send" />
/// </summary>
public class SendPlaceDetailInfoEvent_Send
{
    /// <summary>
    /// Place id and comment text are stored as given. The comment may be null or empty, since
    /// nothing here checks it.
    /// </summary>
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
