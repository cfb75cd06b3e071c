namespace TaldeTec
{
    /// <summary>
    /// Kinds of message. The message centre's kinds (NewsDto.Type, numbered by the server from 1) and
    /// the kinds of uFrame message that the Message and ServiceMessage attributes name share this
    /// one enum, because both are written as MessageType inside namespace TaldeTec.
    /// </summary>
    public enum MessageType
    {
        // message centre
        Award = 1,
        Path = 2,
        Signet = 3,
        System = 4,
        // uFrame messages
        Command = 101,
        Event = 102,
        Service = 103
    }
}
