using System.Collections.Generic;
using TaldeTec;

/// <summary>
/// Defines the <see cref="RefreshCommentEvent_Receive" />
/// </summary>
public class RefreshCommentEvent_Receive
{
    /// <summary>
    /// The setter stores the given list reference directly, so later changes made through that
    /// reference show up here. The list may be null.
    /// </summary>
    private List<CommentData> placeCommentData;

    /// <summary>
    /// Gets or sets the PlaceCommentData
    /// </summary>
    public List<CommentData> PlaceCommentData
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
