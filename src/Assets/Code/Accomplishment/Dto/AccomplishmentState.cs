namespace Assets.Code.Accomplishment.Dto
{
    /// <summary>
    /// State of an accomplishment (AccomplishmentDto.State), read from the server as a number; no code names a state.
    /// </summary>
    public enum AccomplishmentState
    {
    }
}
