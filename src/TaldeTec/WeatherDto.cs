/*
 * Plain data classes for a weather response. WeatherDto carries status fields, a list of Live
 * current readings and a list of Forecast entries, and each Forecast holds per-day Cast records.
 * Every value, including counts, temperatures and weekday numbers, is held as a string.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    /// <summary>
    /// 天气实体类
    /// </summary>
    public class WeatherDto
    {
        /// <summary>
        /// "status": "1",
        /// </summary>
        public string Status { get; set; }
        public string Count { get; set; }
        public string Info { get; set; }
        public string Infocode { get; set; }
        /// <summary>
        /// WeatherController reads only the first entry of this list.
        /// </summary>
        public List<Live> Lives { get; set; }
        public List<Forecast> Forecasts { get; set; }
    }

    // 天气实时图展示
    public class Live
    {
        public string Province { get; set; }
        public string City { get; set; }
        public string Adcode { get; set; }
        public string Weather { get; set; }
        public string Temperature { get; set; }
        public string Winddirection { get; set; }
        public string Windpower { get; set; }
        public string Humidity { get; set; }
        public string Reporttime { get; set; }
    }

    // 天气预报
    public class Forecast
    {
        public string City { get; set; }
        public string Adcode { get; set; }
        public string Province { get; set; }
        public string Reporttime { get; set; }
        public List<Cast> Casts { get; set; }
    }

    // 每日预报
    public class Cast
    {
        /// <summary>
        /// WeatherController slices this by fixed character positions to get the month and the day.
        /// </summary>
        public string Date { get; set; }
        /// <summary>
        /// WeatherController reads this as a number from 1 (Monday) to 7 (Sunday).
        /// </summary>
        public string Week { get; set; }
        public string Dayweather { get; set; }
        public string Nightweather { get; set; }
        public string Daytemp { get; set; }
        public string Nighttemp { get; set; }
        public string Daywind { get; set; }
        public string Nightwind { get; set; }
        public string Daypower { get; set; }
        public string Nightpower { get; set; }
    }
}
