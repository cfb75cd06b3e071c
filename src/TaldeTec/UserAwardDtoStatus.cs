namespace TaldeTec
{
    /// <summary>
    /// State of an award the user holds (UserAwardDto.Status), read from the server as a number; no code names a state.
    /// </summary>
    public enum UserAwardDtoStatus
    {
    }
}
