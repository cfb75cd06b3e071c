// Stand-in for cn.sharesdk.unity3d.PlatformType and ResponseState (Mob ShareSDK for Unity): the platforms this app signs in with or shares to, and how a request ended.
namespace cn.sharesdk.unity3d
{
    public enum PlatformType
    {
        Unknown = 0,
        SinaWeibo = 1,
        QZone = 6,
        WeChat = 22,
        WeChatMoments = 23,
        QQ = 24
    }

    public enum ResponseState
    {
        Begin = 0,
        Success = 1,
        Fail = 2,
        Cancel = 3
    }
}
