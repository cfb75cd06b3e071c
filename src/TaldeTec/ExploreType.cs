namespace TaldeTec
{
    /// <summary>
    /// Kinds of explore point (ExploreDto.Type). 2 is Normal, whose SubType is an ExploreNormalType;
    /// the SubType of the others is read as an ExploreImportantType.
    /// </summary>
    public enum ExploreType
    {
        Important = 1,
        Normal = 2,
        Special = 3
    }
}
