namespace TaldeTec
{
    /// <summary>
    /// What a comment belongs to, sent as its number (commentType). PublicCommentPanel.SetData(1, ...)
    /// is the route board and 3 the place (hall) board; PlaceComment and PathComment are the names
    /// the comment items use for the same two.
    /// </summary>
    public enum CommentType
    {
        Route = 1,
        Place = 3,
        TravelFood = 4,
        TravelHotel = 5,
        TravelNote = 6,
        PlaceComment = Place,
        PathComment = Route
    }
}
