namespace AltaRa.DTO
{
    /// <summary>
    /// Kinds of figure set (FigureSetMealDto.Type), read from the server as numbers; no code names a kind.
    /// </summary>
    public enum FigureSetMealType
    {
    }
}
