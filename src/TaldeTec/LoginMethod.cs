namespace TaldeTec
{
    /// <summary>
    /// How the user signed in (LoginEvent.Method).
    /// </summary>
    public enum LoginMethod
    {
        None,
        Password,
        VerifyCode,
        WeChat,
        OneLogin
    }
}
