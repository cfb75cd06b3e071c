/// <summary>
/// Map categories. The header buttons of GuideHeaderList map to their index (Find 0, Place 1)
/// and the guide buttons to index + 1 (Place, Tenancy, Toilet, Traffic, Photo, Online), the
/// order SearchGui lists them.
/// </summary>
public enum PlaceType
{
    Find = 0,
    Place = 1,
    Tenancy = 2,
    Toilet = 3,
    Traffic = 4,
    Photo = 5,
    Online = 6,
    UGC = 7
}
