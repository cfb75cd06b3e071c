namespace TaldeTec
{
    /// <summary>
    /// What a like or a browse counts for, sent as its number (pointStateType); the route board
    /// passes 1 for routes.
    /// </summary>
    public enum PointStateType
    {
        Route = 1,
        Place = 2,
        Commnents = 3,
        Atla = 4,
        TravelFood = 5,
        TravelHotel = 6
    }
}
