/*
 * Converts between GPS coordinates and positions on the scene map by linear interpolation between
 * two reference points per map level. AddLocationInfos appends one RefLocInfos per level, so the
 * list index equals the level passed to the lookups, and ResetLocationInfos must run before
 * references are added again. GetUnityMapPos and GetLatitudeAndLongitude convert in each
 * direction, while GetUnityMapPosByGps parses a text pair and caches the text result per level
 * until reset. Every lookup returns zero or empty while no references are loaded.
 */
using FensaBex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FensaBex.TaldeTec
{
    /// <summary>
    /// 主场景坐标和GPS位置信息互转
    /// </summary>
    public class UnityMapPosService
    {
        public static UnityMapPosService Instance { get; } = new UnityMapPosService();
        private UnityMapPosService()
        {
            this.referenceLocationInfos = new List<RefLocInfos>();
            this.unityMapsByGps = new Dictionary<string, string>();
        }
        /// <summary>
        /// Indexed by map level; the lookups index it directly, so a level at or beyond the count
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public List<RefLocInfos> referenceLocationInfos;
        /// <summary>
        /// Cache from a level|text key to the formatted map position, filled by
        /// GetUnityMapPosByGps.
        /// </summary>
        public Dictionary<string, string> unityMapsByGps;

        /// <summary>
        /// 地图层级切换时添加对应层级的地图参考参量
        /// </summary>
        /// <param name="infos">对应层级的参考参量</param>
        public void AddLocationInfos(RefLocInfos infos)
        {
            this.referenceLocationInfos.Add(infos);
        }

        /// <summary>
        /// 根据GPS信息 获取场景坐标
        /// </summary>
        /// <param name="curMaplevel">当前地图层级</param>
        /// <param name="latitude">GPS 纬度</param>
        /// <param name="longitude">GPS 经度</param>
        public Vector2 GetUnityMapPos(int curMaplevel, double latitude, double longitude)
        {
            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return Vector2.zero;
            }
            RefLoc refLocation1 = referenceLocationInfos[curMaplevel].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[curMaplevel].mLocationInfo2;
            // Each axis becomes a fraction along the reference span, e.g. references at longitude
            // 100 and 101 with map x 0 and 200: longitude 100.25 gives 0.25 and x 50; values
            // outside the span extrapolate.
            double posptu_x = (longitude - refLocation1.Longitude) / (refLocation2.Longitude - refLocation1.Longitude);
            double posX, posY = 0;
            // The span keeps its sign, so the map axis runs from reference 1 toward reference 2.
            posX = refLocation1.PosXInMap + (refLocation2.PosXInMap - refLocation1.PosXInMap) * posptu_x;
            double posppu_y = (latitude - refLocation1.Latitude) / (refLocation2.Latitude - refLocation1.Latitude);
            posY = refLocation1.PosYInMap + (refLocation2.PosYInMap - refLocation1.PosYInMap) * posppu_y;
            return new Vector2((float)posX, (float)posY);
        }

        /// <summary>
        /// 根据地图坐标 获取经纬度
        /// </summary>
        /// <param name="curMaplevel">当前地图层级</param>
        /// <param name="unityMapPos">地图坐标</param>
        public Vector2 GetLatitudeAndLongitude(int curMaplevel, Vector2 unityMapPos)
        {
            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return Vector2.zero;
            }
            RefLoc refLocation1 = referenceLocationInfos[curMaplevel].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[curMaplevel].mLocationInfo2;
            float longitude, latitude = 0;

            // The inverse of GetUnityMapPos in float: with the references above, map x 50 gives
            // 0.25 and longitude 100.25; LerpUnclamped lets points beyond the references
            // extrapolate.
            float valueX = (unityMapPos.x - refLocation1.PosXInMap) / (refLocation2.PosXInMap - refLocation1.PosXInMap);
            longitude = Mathf.LerpUnclamped((float)refLocation1.Longitude, (float)refLocation2.Longitude, valueX);
            float valueY = (unityMapPos.y - refLocation1.PosYInMap) / (refLocation2.PosYInMap - refLocation1.PosYInMap);
            latitude = Mathf.LerpUnclamped((float)refLocation1.Latitude, (float)refLocation2.Latitude, valueY);
            // x carries longitude and y latitude.
            return new Vector2(longitude, latitude);
        }

        /// <summary>
        /// 根据GPS地理位置 转 主场景位置
        /// </summary>
        public string GetUnityMapPosByGps(int level, string gpsInfo)
        {
            if (string.IsNullOrEmpty(gpsInfo))
            {
                return string.Empty;
            }
            // Parsing runs before the empty-list check, so text without a comma or with
            // non-numeric parts throws even when no references are loaded; double.Parse follows
            // the current culture.
            double tempLatitude = double.Parse(gpsInfo.Split(new char[] { ',' })[0]);
            double tempLongitude = double.Parse(gpsInfo.Split(new char[] { ',' })[1]);
            if (referenceLocationInfos == null || referenceLocationInfos.Count <= 0)
            {
                return string.Empty;
            }
            // The cache key combines level and text, so each level keeps its own result.
            string cacheKey = level + "|" + gpsInfo;
            if (unityMapsByGps.ContainsKey(cacheKey))
            {
                return unityMapsByGps[cacheKey];
            }
            RefLoc refLocation1 = referenceLocationInfos[level].mLocationInfo1;
            RefLoc refLocation2 = referenceLocationInfos[level].mLocationInfo2;
            // The first number is set against the references' Longitude and gives x; the second is
            // set against Latitude and gives y.
            double posptu_x = (tempLatitude - refLocation1.Longitude) / (refLocation2.Longitude - refLocation1.Longitude);
            double posX, posY = 0;
            // The span keeps its sign, as in GetUnityMapPos, so markers and the user's dot agree.
            posX = refLocation1.PosXInMap + (refLocation2.PosXInMap - refLocation1.PosXInMap) * posptu_x;

            double posppu_y = (tempLongitude - refLocation1.Latitude) / (refLocation2.Latitude - refLocation1.Latitude);
            posY = refLocation1.PosYInMap + (refLocation2.PosYInMap - refLocation1.PosYInMap) * posppu_y;
            string result = $"{posX},{posY}";
            // Only computed results are cached, since the early returns add nothing; the
            // ContainsKey check above keeps Add from meeting a duplicate key.
            unityMapsByGps.Add(cacheKey, result);
            return result;
        }

        /// <summary>
        /// 每次重新加载主场景时需要重置列表
        /// </summary>
        public void ResetLocationInfos()
        {
            // Clearing the cache along with the references keeps old text results from outliving
            // the references they were built from.
            referenceLocationInfos.Clear();
            unityMapsByGps.Clear();
        }
    }

    /// <summary>
    /// Holds the two reference points for one map level; they must differ in both coordinates, or
    /// the conversions divide by zero and yield infinity or NaN instead of throwing.
    /// </summary>
    public class RefLocInfos
    {
        public RefLoc mLocationInfo1;
        public RefLoc mLocationInfo2;

        public RefLocInfos() { }
        public RefLocInfos(RefLoc mLocationInfo1, RefLoc mLocationInfo2)
        {
            this.mLocationInfo1 = mLocationInfo1;
            this.mLocationInfo2 = mLocationInfo2;
        }

        public RefLocInfos(float Latitude1, float Longitude1, float PosXInMap1, float PosYInMap1,
            float Latitude2, float Longitude2, float PosXInMap2, float PosYInMap2)
        {
            // The first value of each group lands in the RefLoc's Longitude and the second in its
            // Latitude, following RefLoc's parameter order.
            mLocationInfo1 = new RefLoc(Latitude1, Longitude1, PosXInMap1, PosYInMap1);
            mLocationInfo2 = new RefLoc(Latitude2, Longitude2, PosXInMap2, PosYInMap2);
        }
    }
}
