/*
 * Weather panel view that redraws its icon and forecast rows when IsRefreshView turns true.
 */
namespace TaldeTec
{
    using FensaBex.Common;
    using UnityEngine;
    using UnityEngine.UI;

    public class WeatherView : WeatherViewBase
    {
        [SerializeField]
        private Texture2D[] _weatherTexs;          //天气UI贴图
        [SerializeField]
        private WeatherItemView[] _weatherItemViews;     //天气子组件
        [SerializeField]
        private Image _weatherIcon;     //天气小图片



        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // WeatherType indexes _weatherTexs, so each type value must be below that array's
                // length, e.g. type 3 needs at least four textures.
                _weatherIcon.ChangeImageSprite(_weatherTexs[Weather.WeatherType]);

                // Row i takes forecast i, so _weatherItemViews needs at least as many entries as
                // Forecasts.
                for (int i = 0; i < Weather?.Forecasts.Count; i++)
                {
                    _weatherItemViews[i].SetViewMode(Weather.Forecasts[i]);
                    _weatherItemViews[i].SetWeatherIcon(_weatherTexs[Weather.Forecasts[i].WeatherType ]);
                }
            }
        }
    }
}
