namespace TaldeTec
{
    /// <summary>
    /// Kinds of public places (PublicPlaceDto.Type, sent to the server as its number).
    /// </summary>
    public enum PublicPlaceType
    {
        PortableBattery = 1,
        Umbrella,
        Pram,
        Toilet,
        Powercar,
        Steamer,
        Bus,
        Subway,
        Photo,
        Online
    }
}
