/*
 * Reads the device location and rejects fixes that imply an impossible jump. CarriskAlarmVO holds
 * one sample: longitude in GpsLng, latitude in GpsLnt and a time value. LBSService starts the
 * location service in Setup. GetLastLocationInfo stamps the latest fix with the current time and
 * passes it through GetSafeGps, which compares it with the last accepted sample by haversine
 * distance and a speed limit of 60. It returns the accepted position plus Offset, or zero.
 */
using System;
using FensaBex.Common;
using uFrame.Kernel;
using UnityEngine;

public class CarriskAlarmVO
{
    public double GpsLng; //记录的Gps值
    public double GpsLnt;
    public double time;

    public CarriskAlarmVO()
    {
    }

    /// <summary>
    /// 初始化参数
    /// </summary>
    /// <param name="gpsLng"></param>
    /// <param name="gpsLnt"></param>
    /// <param name="time"></param>
    public CarriskAlarmVO(double gpsLng, double gpsLnt, double time)
    {
        GpsLng = gpsLng;
        GpsLnt = gpsLnt;
        this.time = time;
    }

    /// <summary>
    /// 更新参数
    /// </summary>
    /// <param name="gpsLng"></param>
    /// <param name="gpsLnt"></param>
    /// <param name="time"></param>
    public void Update(double gpsLng, double gpsLnt, double time)
    {
        GpsLng = gpsLng;
        GpsLnt = gpsLnt;
        this.time = time;
    }

    public Vector2 GetGps()
    {
        // x is longitude and y is latitude; both are narrowed to float, which keeps about seven
        // significant digits.
        return new Vector2((float) GpsLng, (float) GpsLnt);
    }

    /// <summary>
    /// 获取经度
    /// </summary>
    public double GetGpsLng()
    {
        return GpsLng;
    }

    /// <summary>
    /// 获取纬度
    /// </summary>
    public double GetGpsLnt()
    {
        return GpsLnt;
    }

    /// <summary>
    /// 获取当前时间
    /// </summary>
    public double GetGpsTime()
    {
        return time;
    }
}

namespace TaldeTec
{
    public class LBSService : SystemService
    {
        private const double EARTH_RADIUS = 6378.137f; //地球半径

        private CarriskAlarmVO _gpsInfoBefore = new CarriskAlarmVO();
        private CarriskAlarmVO _gpsUpdateInfo = new CarriskAlarmVO();

        public Vector2 Offset { get; set; }

        public override void Setup()
        {
            base.Setup();
            StartGps();
        }

        public Vector2 GetLastLocationInfo()
        {
            if (_gpsUpdateInfo != null)
            {
                // The same object is refilled on each call, and its time is the current clock, not
                // the fix's own timestamp.
                _gpsUpdateInfo.Update(Input.location.lastData.longitude, Input.location.lastData.latitude,
                    TimeCycle.ConvertDateTimeFullLong(DateTime.Now));
            }
            
            var safeGps = GetSafeGps(_gpsUpdateInfo);

            if (safeGps != null)
            {
                return safeGps.GetGps() + Offset;
            }

            // A rejected fix gives (0, 0), not the previous position.
            return Vector2.zero;
        }

        /// <summary>
        /// 开启GPS
        /// </summary>
        public void StartGps()
        {
            _gpsInfoBefore.Update(_gpsUpdateInfo.GpsLng, _gpsUpdateInfo.GpsLnt, _gpsUpdateInfo.time);
            // Asks for 5 m accuracy and updates after 5 m of movement; the service needs time to
            // reach Running, as checked by IsAvailable.
            Input.location.Start(5, 5);
        }

        /// <summary>
        /// 关闭GPS
        /// </summary>
        public void StopGps()
        {
            Input.location.Stop();
        }

        /// <summary>
        /// GPS是否可用
        /// </summary>
        /// <returns></returns>
        public bool IsAvailable()
        {
            return Input.location.isEnabledByUser && Input.location.status == LocationServiceStatus.Running;
        }

        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private static double rad(double d)
        {
            return d * Mathf.PI / 180.0;
        }

        /// <summary>
        /// 计算两个经纬度之间的距离
        /// </summary>
        public static double GetDistance(double lat1, double lng1, double lat2, double lng2)
        {
            var radLat1 = rad(lat1);
            var radLat2 = rad(lat2);
            var a = radLat1 - radLat2;
            var b = rad(lng1) - rad(lng2);
            // Haversine: 2·asin(√(sin²(Δlat/2) + cos lat1·cos lat2·sin²(Δlng/2))) is the central
            // angle in radians; multiplying by the radius in km gives kilometres.
            double result =
                2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) *
                                        Math.Pow(Math.Sin(b / 2), 2)));
            result = result * EARTH_RADIUS;
            // Rounded to four decimals, that is 0.1 m: 0.123456 km becomes 0.1235.
            result = Math.Round(result * 10000) / 10000;
            return result;
        }

        /// <summary>
        /// 需要通过算法对输入的GPS进行归正，防止出现跳点
        /// </summary>
        /// <param name="gps"></param>
        /// <returns></returns>
        public CarriskAlarmVO GetSafeGps(CarriskAlarmVO gps)
        {
            var gpsCur = gps;

            var distance = GetDistance(gpsCur.GetGpsLnt(), gpsCur.GetGpsLng(), _gpsInfoBefore.GetGpsLnt(),
                _gpsInfoBefore.GetGpsLng());
            // The cast truncates the gap; a gap of zero makes speed Infinity or NaN, both of which
            // fail the test and reject the fix.
            var timeUse = (long) Math.Abs(gpsCur.GetGpsTime() - _gpsInfoBefore.GetGpsTime());

            // Kilometres become metres, then are multiplied by 3600 and divided by the elapsed
            // time value: 0.01 km over a gap of 1000 gives 10 × 3600 / 1000 = 36, which passes.
            var speed = distance * 1000 * 3600 / timeUse;

            if (speed <= 60)
            {
                _gpsInfoBefore.GpsLng = gpsCur.GpsLng;
                _gpsInfoBefore.GpsLnt = gpsCur.GpsLnt;
                _gpsInfoBefore.time = gpsCur.time;

                // Returns the internal last-accepted object itself, so later accepted fixes
                // overwrite what the caller holds.
                return _gpsInfoBefore;
            }

            return null;
        }

        /// <summary>
        /// 重置Gps参数
        /// </summary>
        public void ResetGps()
        {
            // The next fix is compared with a zeroed sample at time 0.
            _gpsInfoBefore = new CarriskAlarmVO();
        }
    }
}
