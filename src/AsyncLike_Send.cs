/*
 * Carries one CommentData value through a property that stores and returns it unchanged, with no
 * checks.
 */
using TaldeTec;

/// <summary>
/// Defines the <see cref="AsyncLike_Send" />
/// </summary>
public class AsyncLike_Send
{
    private CommentData placeCommentData;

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
