/*
 * Fills a WeatherViewModel from one weather fetch: it awaits WeatherService.GetWeather, copies the
 * first live reading into the current-condition fields, then turns each daily cast of any forecast
 * whose province is "上海" into a WeatherItemViewModel in viewModel.Forecasts. Condition text is
 * mapped to an int WeatherType through the same service, both for the current reading and for each
 * day. IsRefreshView is set only after every field is filled.
 */
using System;
using UnityEngine;



namespace TaldeTec
{
    public class WeatherController : WeatherControllerBase
    {
        // 风力
        private const string WindPowerStr = @"{0}级别";
        // 时间+星期
        private const string DateStr = @"{0}.{1}";

        [uFrame.IOC.Inject]
        public WeatherService WeatherService { get; set; }

        // 星期字符数组
        private readonly String[] _weak = { "周一", "周二", "周三", "周四", "周五", "周六", "周日" };

        public async override void RefreshData(WeatherViewModel viewModel)
        {
            base.RefreshData(viewModel);
            WeatherDto weatherDto = await  WeatherService.GetWeather();
			// A failed fetch yields null, so the earlier values stay and IsRefreshView is not set.
			if (weatherDto == null)
			    return;

			// 当前行政区天气状况
            viewModel.Weather = weatherDto.Lives[0].Weather;
            viewModel.WeatherType = (int)WeatherService.GetWeatherType(viewModel.Weather);
            viewModel.Temperature = weatherDto.Lives[0].Temperature;
            viewModel.WindDirection = weatherDto.Lives[0].Winddirection;
            viewModel.Windpower = String.Format(WindPowerStr, weatherDto.Lives[0].Windpower);
            viewModel.Humidity = weatherDto.Lives[0].Humidity;
            
			if (weatherDto.Forecasts == null)
			    return;
            // DayOfWeek counts Sunday as 0, so Sunday becomes 7 to match the forecast's scale of 1
            // (Monday) to 7 (Sunday).
            DateTime dt = DateTime.Now;
            // 现实中的星期几 1周一 7周日
            int today = dt.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)dt.DayOfWeek;
            for (int i = 0; i < weatherDto.Forecasts.Count; i++)
            {
                if (weatherDto.Forecasts[i].Province.Equals("上海"))
                {
                    Forecast forecasts = weatherDto.Forecasts[i];
                    for (int j = 0; j < forecasts.Casts.Count; j++)
                    {
						WeatherItemViewModel weatherItemViewModel;

						// Items are reused by position and new ones are appended only when the
						// list is shorter; items past Casts.Count are left as they were.
						if(viewModel.Forecasts.Count > j)
							weatherItemViewModel = viewModel.Forecasts[j];
						else 
						{
						    weatherItemViewModel = this.CreateViewModel<WeatherItemViewModel>();
							viewModel.Forecasts.Add(weatherItemViewModel);
						}
							
                        // 预报中的星期几 1周一 7周日
                        int week = int.Parse(forecasts.Casts[j].Week);

                        // 是否是当前时间
                        weatherItemViewModel.IsToday = today == week;
                        // 具体星期几 周日 周一
                        weatherItemViewModel.Day = _weak[week - 1];
                        // Week must parse to a number from 1 to 7 because it indexes _weak. Date
                        // is cut by position, with the month at 5-6 and the day at 8-9, and a
                        // leading zero is dropped from each; for example, "03" and "15" give
                        // "3.15".
                        bool m0 = forecasts.Casts[j].Date.Substring(5, 1).Equals("0");
                        string m1 = forecasts.Casts[j].Date.Substring(m0 ? 6 : 5, m0 ? 1 : 2);
                        bool m2 = forecasts.Casts[j].Date.Substring(8, 1).Equals("0");
                        string d1 = forecasts.Casts[j].Date.Substring(m2 ? 9 : 8, m2 ? 1 : 2);
                        weatherItemViewModel.Date = String.Format(DateStr, m1.ToString(), d1);
                        // 白天天气情况
                        weatherItemViewModel.Weather = forecasts.Casts[j].Dayweather;
                        weatherItemViewModel.WeatherType = (int)WeatherService.GetWeatherType(weatherItemViewModel.Weather);
                        // 当天温度
                        weatherItemViewModel.HighTem = forecasts.Casts[j].Daytemp;
                        weatherItemViewModel.LowTem = forecasts.Casts[j].Nighttemp;
                    }
                }
            }

            viewModel.IsRefreshView = true;
        }
    }
}
