namespace TaldeTec
{
    /// <summary>
    /// Third-party sign-in platforms, sent as the number.
    /// </summary>
    public enum ThirdLoginType
    {
        WeChat = 1,
        QQ = 2,
        SinaWeibo = 3
    }
}
