namespace TaldeTec
{
    /// <summary>
    /// Which way to step through the pictures.
    /// </summary>
    public enum Direction
    {
        Left,
        Right
    }
}
