/// <summary>
/// Which screen edge a SafeAreaMask pads.
/// </summary>
public enum SafeAreaMaskType
{
    Top,
    Bottom,
    Left,
    Right
}
