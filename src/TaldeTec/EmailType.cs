namespace TaldeTec
{
    /// <summary>
    /// Kinds of mail (EmailDto.Type), read from the server as numbers; no code names a kind.
    /// </summary>
    public enum EmailType
    {
    }
}
