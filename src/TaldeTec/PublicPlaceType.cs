namespace TaldeTec
{
    /// <summary>
    /// Kinds of public places (PublicPlaceDto.Type, sent to the server as its number), numbered as the map's
    /// markers (ItemPublicPlace) and tabs (MapControl) read them.
    /// </summary>
    public enum PublicPlaceType
    {
        Toilet = 1,
        Steamer,
        Powercar,
        PortableBattery,
        Umbrella,
        Pram,
        Bus,
        Subway,
        Photo,
        Online
    }
}
