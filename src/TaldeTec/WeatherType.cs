namespace TaldeTec
{
    /// <summary>
    /// Weather kinds; the number indexes the weather icon array, so they start at 0.
    /// </summary>
    public enum WeatherType
    {
        Fine,
        Cloudy,
        Overcast,
        Fog,
        Snow,
        Wind,
        Rain,
        Unknown
    }
}
