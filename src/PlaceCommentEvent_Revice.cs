using TaldeTec;

/// <summary>
/// Defines the <see cref="PlaceCommentEvent_Revice" />
/// </summary>
public class PlaceCommentEvent_Revice
{
    /// <summary>
    /// Holds one comment by reference. The value is null until it is set.
    /// </summary>
    private CommentData placeCommentData;

    /// <summary>
    /// Gets or sets the PlaceCommentData
    /// </summary>
    public CommentData PlaceCommentData
    {
        get
        {
            return placeCommentData;
        }
        set
        {
            placeCommentData = value;
        }
    }
}
