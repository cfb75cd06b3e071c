/*
 * Fills one forecast row of the weather panel: SetViewMode copies the day, date, temperatures and
 * weather text from a WeatherItemViewModel into Text fields, and SetWeatherIcon swaps the row's
 * icon.
 */
using uFrame.MVVM;

namespace TaldeTec
{
    using UnityEngine;
    using UnityEngine.UI;
    using Debug = UnityEngine.Debug;
    using FensaBex.Common;

    public class WeatherItemView : WeatherItemViewBase
    {
        [SerializeField]
        private Color _color;           //高亮颜色
        [SerializeField]
        private Color _noColor;
        [SerializeField]
        private Text _dayText;          //星期
        [SerializeField]
        private Text _dateText;         //日期
        [SerializeField]
        private Text _lowTemText;       //最低温度
        [SerializeField]
        private Text _weatherText;      //天气状况
        [SerializeField]
        private Text _highTemText;      //最高温度
        [SerializeField]
        private Image _weatherIcon;     //天气图片

        public void SetViewMode(WeatherItemViewModel vm)
        {
            _dayText.text = vm.Day;
            _dateText.text = vm.Date;
            _lowTemText.text = vm.LowTem;
            _weatherText.text = vm.Weather;
            _highTemText.text = vm.HighTem;
            // Today's row gets the highlight colour; every other row gets _noColor.
            _dayText.color = vm.IsToday?_color:_noColor;
        }

        public void SetWeatherIcon(Texture2D tex)
        {
            _weatherIcon.ChangeImageSprite(tex);
            // Runs after the sprite change so the image resizes to the new sprite's size.
            _weatherIcon.SetNativeSize();
        }
    }
}
