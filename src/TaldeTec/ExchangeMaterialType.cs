namespace TaldeTec
{
    /// <summary>
    /// Whether a collection entry is exchanged for figure materials.
    /// </summary>
    public enum ExchangeMaterialType
    {
        NotMaterial,
        IsMaterial
    }
}
