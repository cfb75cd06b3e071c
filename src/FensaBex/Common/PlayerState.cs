namespace FensaBex.Common
{
    /// <summary>
    /// State of QtVideoPlayer: UserDefine is a pause the user asked for while playing.
    /// </summary>
    public enum PlayerState
    {
        Playing,
        Pause,
        UserDefine,
        PlayEnd
    }
}
