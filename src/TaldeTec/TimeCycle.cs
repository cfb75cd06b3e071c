/*
 * Converts between DateTime and counts since the Unix epoch taken through the current time zone,
 * either as 100-nanosecond ticks or as milliseconds. It also formats the time since a moment as a
 * short relative label.
 */
using System;
using UnityEngine;

namespace TaldeTec
{
    public class TimeCycle
    {
        //将System.DateTime时间赚化成秒（精度：100纳秒）
        public static long ConvertDateTimeFullLong(DateTime dt)
        {
            // Ticks since the local epoch; a moment one second after it gives 10000000.
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.TimeSpan span = dt.Subtract(time);
            long curCount = span.Ticks;
            return curCount;
        }
        /// <summary>
        /// 将System.DateTime时间赚化成秒（精度：100纳秒）
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string ConvertDateTimeFullStr(DateTime dt)
        {
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.TimeSpan span = dt.Subtract(time);
            return span.Ticks.ToString();
        }

        //将System.DateTime时间赚化成秒（精度：毫秒）
        public static long ConvertDateTimeToLong(DateTime dt)
        {
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            System.TimeSpan span = dt.Subtract(time);
            long curCount = span.Ticks;
            // Dropping the last four decimal digits divides ticks by 10000, giving milliseconds:
            // 10000000 ticks become 1000.
            curCount = long.Parse(curCount.ToString().Substring(0, curCount.ToString().Length - 4));
            return curCount;
        }
        //将自1970年1月1日 0时0分0秒（精度：毫秒）
        public static DateTime ConvertLongToDateTime(long d)
        {
            System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // Appending four zeros multiplies milliseconds by 10000 to get ticks: 1000 becomes
            // 10000000, one second after the epoch.
            long real = long.Parse(d + "0000");
            System.TimeSpan toNow = new System.TimeSpan(real);
            System.DateTime targetDt = time.Add(toNow);
            return targetDt;
        }

        public static string SetTimeText(DateTime time)
        {
            // Thresholds are checked in order, and each label uses the floored unit. Under a
            // minute gives the just-now label and 90 minutes the hours label with 1. 10 days gives
            // the weeks label with 1, 200 days the half-year label, and 800 days the years label
            // with 2.
            TimeSpan span = DateTime.Now - time;

            if (span.TotalMinutes < 1)
            {
                return "刚刚";
            }
            if (span.TotalMinutes < 60)
            {
                return string.Format("{0}分钟前", Mathf.Floor((float)span.TotalMinutes));
            }
            if (span.TotalMinutes < 1440)
            {
                return string.Format("{0}小时前", Mathf.Floor((float)span.TotalHours));
            }
            if (span.TotalDays < 7)
            {
                return string.Format("{0}天前", Mathf.Floor((float)span.TotalDays));
            }
            if (span.TotalDays < 30)
            {
                return string.Format("{0}周前", Mathf.Floor((float)span.TotalDays / 7));
            }
            if (span.TotalDays < 180)
            {
                return string.Format("{0}月前", Mathf.Floor((float)span.TotalDays / 30));
            }
            if (span.TotalDays < 365)
            {
                return string.Format("半年前");
            }
            return string.Format("{0}年前", Mathf.Floor((float)span.TotalDays / 365));
        }


    }
}
