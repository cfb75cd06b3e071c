namespace TaldeTec
{
    /// <summary>
    /// Kinds of route (RouteDto.RouteType); RouteItemView treats 2 and 3 as the special routes and 1 as
    /// the normal one.
    /// </summary>
    public enum RouteType
    {
        Normal = 1,
        Around = 2,
        Box = 3
    }
}
