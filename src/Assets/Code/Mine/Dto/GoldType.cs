namespace Assets.Code.Mine.Dto
{
    /// <summary>
    /// Currencies; Miracle is the one the grade screen shows.
    /// </summary>
    public enum GoldType
    {
        Miracle = 1
    }
}
