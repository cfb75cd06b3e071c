namespace TaldeTec
{
    /// <summary>
    /// What an award slot shows (OneAwardViewModel.AwardType): the award lists set 1 for a box and 2
    /// for a coupon; None is the empty slot.
    /// </summary>
    public enum AwardType
    {
        None = 0,
        Box = 1,
        Coupon = 2
    }
}
