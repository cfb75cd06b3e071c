/*
 * Route-side data shapes: route summaries and details, route-to-explore links, grouped explore
 * points with a next position, completion counts, share settings and records, and per-route atlas
 * names. The map position properties turn stored GPS text into a map position through
 * UnityMapPosService on every read.
 */
using System.Collections.Generic;
using TaldeTec;
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public class RouteDetailDto
    {
        public int RouteId;
        public string RouteName;
        public string Introduction;
        public string RecommendTime;
        public string ImageName;
        public List<PlaceDto> Places;
    }

    public class RouteDto
    {
        public int Id;
        public string Name { get; set; }
        public string Introduction { get; set; }
        /// <summary>
        /// Kept as text and inserted directly into display strings by ExploreListController and
        /// RouteElementController.
        /// </summary>
        public string RecommendTime { get; set; }
        public string ImageName { get; set; }
        public string PictureName { get; set; }
        public string FirstPosInUnityMap { get; set; }
        public bool IsDefault { get; set; }
        public string BackgroundName { get; set; }
        public RouteType RouteType { get; set; }
        public int Order { get; set; }

        public string FirstPosInUnityMapUI
        {
            get
            {
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, FirstPosInUnityMap);
            }
        }

        /// <summary>
        /// IsAround and IsBox each compare RouteType to a single value, so a route of any other
        /// type reports false for both.
        /// </summary>
        public bool IsAround
        {
            get
            {
                return RouteType == RouteType.Around;
            }
        }
        public bool IsBox
        {
            get
            {
                return RouteType == RouteType.Box;
            }
        }
    }


    /// <summary>
    /// Each record links one explore to one route, along with an Order and an EventId.
    /// </summary>
    public class RouteExploreDto
    {
        public int Id;
        public int RouteId { get; set; }
        public int ExploreId { get; set; }
        public string EventId { get; set; }
        public int Order { get; set; }
    }

    public class RouteExploreTogetherDto
    {
        public int Id;
        public string Name { get; set; }
        public int Layer { get; set; }
        public string PosInUnityMap { get; set; }
        public int nextScaleLvl { get; set; }
        public string nextPosInUnityMap { get; set; }

        /// <summary>
        /// Both UI positions are recomputed on every access from their stored text, passing 0 as
        /// the first argument.
        /// </summary>
        public string PosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);

        public string nextPosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, nextPosInUnityMap);
    }

    public class RouteExploreStatesDto
    {
        public int Complete { get; set; }
        /// <summary>
        /// Complete and ExploreCount are raw counts; no ratio is stored.
        /// </summary>
        public int ExploreCount { get; set; }
    }

    public class RouteFigureShareDto
    {
        public int Id { get; set; }
        public int DayNums { get; set; }
        public string ResetTime { get; set; }
        public string Rewards { get; set; }
    }

    public class RouteFigureShareCompleteDto
    {
        public int Id { get; set; }
        public long UserId { get; set; }
        public int ShareTotalNums { get; set; }
        public System.DateTime LastTime { get; set; }
    }

    public class ThemeAtlaDto
    {
        public int RouteId { get; set; }
        public string Atlas { get; set; }
    }
}
