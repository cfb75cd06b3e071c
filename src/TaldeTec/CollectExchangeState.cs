namespace TaldeTec
{
    /// <summary>
    /// State of a collection entry: materials missing, can be taken, already taken.
    /// </summary>
    public enum CollectExchangeState
    {
        NotGet,
        CanGet,
        IsGot
    }
}
