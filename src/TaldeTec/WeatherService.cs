/*
 * Maps condition text to a WeatherType category and fetches weather data through the injected
 * RestService. GetWeatherType does an exact lookup in a fixed table and falls back to
 * WeatherType.Unknown. GetWeather turns a failed request into null for callers to check. Setup
 * also publishes the running service through the static Instance field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.Kernel;
using uFrame.IOC;
using UnityEngine;

namespace TaldeTec
{
    public class WeatherService : SystemService
    {
        /// <summary>
        /// Holds whichever WeatherService last ran Setup, and stays null until one has.
        /// </summary>
        public static WeatherService Instance;
        /// <summary>
        /// Keys are matched whole and exactly. Range forms such as "小雨-中雨" and slash forms such as
        /// "强风/劲风" are separate entries and are not split into their parts. Several labels share
        /// one category; for example, "霾" and "大雾" both map to Fog.
        /// </summary>
        private readonly Dictionary<string, WeatherType> _weatherRelationship = new Dictionary<string, WeatherType>
        {
            { "晴", WeatherType.Fine},
            { "少云", WeatherType.Cloudy},
            { "多云", WeatherType.Cloudy},
            { "晴间多云", WeatherType.Cloudy},
            { "阴", WeatherType.Overcast},
            { "霾", WeatherType.Fog},
            { "雾", WeatherType.Fog},
            { "浓雾", WeatherType.Fog},
            { "轻雾", WeatherType.Fog},
            { "大雾", WeatherType.Fog},
            { "中度霾", WeatherType.Fog},
            { "强浓雾", WeatherType.Fog},
            { "重度霾", WeatherType.Fog},
            { "严重霾", WeatherType.Fog},
            { "特强浓雾", WeatherType.Fog},
            { "雪", WeatherType.Snow},
            { "阵雪", WeatherType.Snow},
            { "小雪", WeatherType.Snow},
            { "中雪", WeatherType.Snow},
            { "大雪", WeatherType.Snow},
            { "暴雪", WeatherType.Snow},
            { "雨夹雪", WeatherType.Snow},
            { "雨雪天气", WeatherType.Snow},
            { "阵雨夹雪", WeatherType.Snow},
            { "小雪-中雪", WeatherType.Snow},
            { "中雪-大雪", WeatherType.Snow},
            { "大雪-暴雪", WeatherType.Snow},
            { "有风", WeatherType.Wind},
            { "平静", WeatherType.Wind},
            { "微风", WeatherType.Wind},
            { "和风", WeatherType.Wind},
            { "清风", WeatherType.Wind},
            { "疾风", WeatherType.Wind},
            { "大风", WeatherType.Wind},
            { "烈风", WeatherType.Wind},
            { "风暴", WeatherType.Wind},
            { "飓风", WeatherType.Wind},
            { "浮尘", WeatherType.Wind},
            { "扬沙", WeatherType.Wind},
            { "沙尘暴", WeatherType.Wind},
            { "龙卷风", WeatherType.Wind},
            { "狂爆风", WeatherType.Wind},
            { "强沙尘暴", WeatherType.Wind},
            { "热带风暴", WeatherType.Wind},
            { "强风/劲风", WeatherType.Wind},
            { "雨", WeatherType.Rain},
            { "阵雨", WeatherType.Rain},
            { "小雨", WeatherType.Rain},
            { "中雨", WeatherType.Rain},
            { "大雨", WeatherType.Rain},
            { "暴雨", WeatherType.Rain},
            { "大暴雨", WeatherType.Rain},
            { "强阵雨", WeatherType.Rain},
            { "雷阵雨", WeatherType.Rain},
            { "强雷阵雨", WeatherType.Rain},
            { "极端降雨", WeatherType.Rain},
            { "特大暴雨", WeatherType.Rain},
            { "小雨-中雨", WeatherType.Rain},
            { "中雨-大雨", WeatherType.Rain},
            { "大雨-暴雨", WeatherType.Rain},
            { "暴雨-大暴雨", WeatherType.Rain},
            { "毛毛雨/细雨", WeatherType.Rain},
            { "大暴雨-特大暴雨", WeatherType.Rain},
            { "雷阵雨并伴有冰雹", WeatherType.Rain},
        };

        /// <summary>
        /// Must be injected before GetWeather is called.
        /// </summary>
        [uFrame.IOC.Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public WeatherType GetWeatherType(string weather)
        {
            // A null weather string makes ContainsKey throw ArgumentNullException. For example,
            // "多云" returns Cloudy, while any text not in the table, including a variant with extra
            // spaces, returns Unknown.
            if (_weatherRelationship.ContainsKey(weather))
                return _weatherRelationship[weather];

            return WeatherType.Unknown;
        }

        /// <summary>
        /// 获取天气信息
        /// </summary>
        /// <returns></returns>
        public async Task<WeatherDto> GetWeather()
        {
            var weatherResult = await RestService.Get<WeatherDto>("/services/app/Weather/GetWeather");
            // An unsuccessful result yields null even when Result holds data, and
            // WeatherController then leaves its view model untouched.
            return weatherResult.Success ? weatherResult.Result : null;
        }
    }
}
