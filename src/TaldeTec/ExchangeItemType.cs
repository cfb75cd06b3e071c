namespace TaldeTec
{
    /// <summary>
    /// Kinds of exchange item (ExchangeItemDto.Type); a DiscountCoupon shows the coupon instead of the icon.
    /// </summary>
    public enum ExchangeItemType
    {
        Normal,
        DiscountCoupon
    }
}
