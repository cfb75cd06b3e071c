namespace TaldeTec
{
    /// <summary>
    /// Background music clips; the name is the clip name.
    /// </summary>
    public enum Music
    {
        Mapbackground
    }
}
