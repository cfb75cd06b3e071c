namespace TaldeTec
{
    /// <summary>
    /// Panels of the main screen that OpenMainPlaneEvent asks for.
    /// </summary>
    public enum PlaneType
    {
        Award
    }
}
