namespace TaldeTec
{
    /// <summary>
    /// Actions that count for the common tasks; sent to GoldTaskWork/TriggerCommonTask as the number.
    /// </summary>
    public enum CommonTask
    {
        ArPhoto = 1,
        Share = 2,
        Place = 3,
        GetCoupon = 4,
        Bead = 5
    }
}
