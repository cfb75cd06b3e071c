namespace TaldeTec
{
    /// <summary>
    /// Fixed points of the map, in map units (the units of PosInUnityMapUI).
    /// </summary>
    public static class NewMapService
    {
        /// <summary>
        /// Where the map is centred by default: its origin, the middle of the map picture (the map
        /// layers turn around a pivot of 0.5, 0.5).
        /// </summary>
        public const float DefaultCenterX = 0f;
        public const float DefaultCenterY = 0f;
    }
}
