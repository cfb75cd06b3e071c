/*
 * Drives the weather decorations on the tour map. After the kernel loads it resolves
 * WeatherService. GetWeatherInfo awaits the current weather and keeps the first live report;
 * through InitWeather it then computes the day flag from the local clock and shows light rain,
 * heavy rain or neither by looking up the weather text in a fixed table. A missing or empty report
 * hides every effect object instead, and the effect object fields must be assigned before any of
 * these methods run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DG.Tweening;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace TaldeTec
{
    /// <summary>
    /// 游览界面 天气效果
    /// </summary>
    public class MapWeatherEffect : uFrameComponent
    {
        /// <summary>
        /// Other is returned for any weather text not in the table, and it turns both rain objects
        /// off.
        /// </summary>
        private enum RainWeatherType
        {
            Light = 0,
            Heavy,
            Other
        }

        private Live live;

        private GameObject sun;
        private GameObject moon;
        private GameObject lightRain;
        private GameObject heavyRain;

        private GameObject bird;
        private GameObject boat;
        private GameObject fish;
        /// <summary>
        /// Candidate local positions for the fish; SetFishPos picks one at random.
        /// </summary>
        private List<Vector3> fishPoss = new List<Vector3>
        {
            new Vector3(0, 417, -1),
            new Vector3(-203, -336, -1),
            new Vector3(299, 62, -1)
        };
        private bool isDay;
        private bool isFull = true;

        private WeatherService WeatherService { get; set; }
        /// <summary>
        /// Maps the exact weather text to a rain strength. A text not listed counts as Other,
        /// including a combined form that is not spelled exactly as a key. Keys must stay distinct
        /// because Dictionary.Add throws on a duplicate.
        /// </summary>
        private readonly Dictionary<string, RainWeatherType> rainWeathers;

        public MapWeatherEffect()
        {
            rainWeathers = new Dictionary<string, RainWeatherType>();

            rainWeathers.Add("雨", RainWeatherType.Light);
            rainWeathers.Add("阵雨", RainWeatherType.Light);
            rainWeathers.Add("小雨", RainWeatherType.Light);
            rainWeathers.Add("中雨", RainWeatherType.Light);

            rainWeathers.Add("大雨", RainWeatherType.Heavy);
            rainWeathers.Add("暴雨", RainWeatherType.Heavy);
            rainWeathers.Add("大暴雨", RainWeatherType.Heavy);
            rainWeathers.Add("强阵雨", RainWeatherType.Heavy);
            rainWeathers.Add("雷阵雨", RainWeatherType.Heavy);
            rainWeathers.Add("强雷阵雨", RainWeatherType.Heavy);
            rainWeathers.Add("极端降雨", RainWeatherType.Heavy);
            rainWeathers.Add("特大暴雨", RainWeatherType.Heavy);

            rainWeathers.Add("小雨-中雨", RainWeatherType.Light);
            rainWeathers.Add("中雨-大雨", RainWeatherType.Heavy);
            rainWeathers.Add("大雨-暴雨", RainWeatherType.Heavy);
            rainWeathers.Add("暴雨-大暴雨", RainWeatherType.Heavy);
            rainWeathers.Add("毛毛雨/细雨", RainWeatherType.Light);
            rainWeathers.Add("大暴雨-特大暴雨", RainWeatherType.Heavy);
            rainWeathers.Add("雷阵雨并伴有冰雹", RainWeatherType.Heavy);
        }


        public override void KernelLoaded()
        {
            base.KernelLoaded();

            // Services 服务
            WeatherService = uFrameKernel.Container.Resolve<WeatherService>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void Update()
        {
            
        }

        private void InitEffect()
        {
        }

        /// <summary>
        /// Being async void, this cannot be awaited by the caller, and the rain objects change only
        /// after the service replies. Only Lives[0] is used; a null first entry leaves the current
        /// state as it is.
        /// </summary>
        public async void GetWeatherInfo()
        {
            WeatherDto dto = await WeatherService.GetWeather();
            if (dto == null || dto.Lives.Count <= 0)
            {
                Reset();
                return;
            }
            live = dto.Lives[0];
            if (live != null)
            {
                InitWeather();
            }
        }

        /// <summary>
        /// Sets the day flag first, then the rain, then the full-map effects.
        /// </summary>
        public void InitWeather()
        {
            SetTimeIcon();
            SetRainWeather();
            SetFullMapEffectEnable();
        }

        public void SetRainWeather()
        {
            if (GetRainType(live) == RainWeatherType.Light)
            {
                lightRain.SetActive(true);
                heavyRain.SetActive(false);
            }
            else if (GetRainType(live) == RainWeatherType.Heavy)
            {
                lightRain.SetActive(false);
                heavyRain.SetActive(true);
            }
            else
            {
                lightRain.SetActive(false);
                heavyRain.SetActive(false);
            }
        }

        private void SetTimeIcon()
        {
            this.isDay = IsDay();
        }

        public bool IsFull
        {
            get
            {
                return isFull;
            }
            set
            {
                isFull = value;
                if (value == true)
                {
                    // Integer Random.Range excludes its upper bound, so the delay is 3 or 4, never
                    // 5.
                    Tools.Delay(UnityEngine.Random.Range(3, 5), SetFullMapEffectEnable, this.gameObject);
                }
                else
                {
                    SetFullMapEffectDisEnable();
                }
            }

        }

        private void SetFullMapEffectEnable()
        {
            if (bird == null || boat == null || fish == null)
            {
                return;
            }
        }

        private void SetBoatPos()
        {
            if (boat != null && boat.activeSelf == true)
            {
                boat.transform.localPosition = new Vector3(169f, 300f, -1f);
                // Starts the boat at a fixed point and tweens it to another over 3 seconds with
                // DOTween, only when the boat is active.
                boat.transform.DOLocalMove(new Vector3(196f, 45f, -1f),3);
            }
        }

        private void SetFishPos()
        {
            if (fish != null && fish.activeSelf == true)
            {
                // The index is 0 to 2, since integer Random.Range excludes 3, matching the three
                // stored positions.
                fish.transform.localPosition = fishPoss[UnityEngine.Random.Range(0, 3)];
                // Deactivating then reactivating reruns the object's enable handling, so anything
                // it starts on enable starts again from the new position.
                fish.SetActive(false);
                fish.SetActive(true);
            }
        }

        private void SetFullMapEffectDisEnable()
        {
            if (bird == null || boat == null || fish == null)
            {
                return;
            }
        }

        private bool IsDay()
        {
            var time = DateTime.Now;
            // Minutes since local midnight. 06:00 to 18:00 inclusive is day, so 18:00 (1080) is
            // day and 18:01 (1081) is night.
            int sum = time.Hour * 60 + time.Minute;
            int start = 6*60;//360;
            int end = 18*60;//1080;
            if (sum < start || sum > end)
                return false;
            return true;
        }

        private RainWeatherType GetRainType(Live live)
        {
            // Lookup is by the exact string.
            if (rainWeathers.ContainsKey(live.Weather))
            {
                return rainWeathers[live.Weather];
            }

            return RainWeatherType.Other;
        }

        private GameObject InstantiateObj(GameObject go)
        {
            GameObject obj = Instantiate(go);
            // Passing false keeps the clone's local position, rotation and scale relative to this
            // object rather than its world placement.
            obj.transform.SetParent(this.transform, false);
            return obj;
        }

        private void Reset()
        {
            // Hides every effect object; each field must be assigned first.
            sun.SetActive(false);
            moon.SetActive(false);
            lightRain.SetActive(false);
            heavyRain.SetActive(false);

            bird.SetActive(false);
            boat.SetActive(false);
            fish.SetActive(false);
        }

    }
}
