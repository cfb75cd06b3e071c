namespace TaldeTec
{
    /// <summary>
    /// How AtlasDetailGui reads its id: 1 is a place id, anything else (0 from the atlas list) an atlas id.
    /// </summary>
    public enum AtlasType
    {
        Atlas = 0,
        Place = 1
    }
}
