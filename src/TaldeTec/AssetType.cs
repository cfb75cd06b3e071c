namespace TaldeTec
{
    /// <summary>
    /// What AssetCacheService downloads a URL as; the name also prefixes its cache key.
    /// </summary>
    public enum AssetType
    {
        Byte,
        Texture2D,
        Text,
        AudioClip,
        AssetBundle
    }
}
