namespace FensaBex.Common
{
    /// <summary>
    /// How BaseGui shows and hides a screen. Random picks one of the values between the first and
    /// the last, so NoEffect stays first and Random stays last.
    /// </summary>
    public enum ShowStyle
    {
        NoEffect,
        PopMiddle,
        MoveUp,
        MoveDown,
        MoveLeft,
        MoveRight,
        MoveUp_EASE_OUT,
        MoveDown_EASE_OUT,
        MoveLeft_EASE_OUT,
        MoveRight_EASE_OUT,
        Random
    }
}
