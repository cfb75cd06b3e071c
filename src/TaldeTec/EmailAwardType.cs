namespace TaldeTec
{
    /// <summary>
    /// Kinds of award attached to a mail (EmailItemDto.Type), read from the server as numbers; no code names a kind.
    /// </summary>
    public enum EmailAwardType
    {
    }
}
