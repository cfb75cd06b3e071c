/*
 * Explore point data and a wrapper that pairs an explore with its figures; the computed properties
 * turn stored GPS text into a map position through UnityMapPosService and classify the point as a
 * box icon.
 */
using System.Collections.Generic;
using TaldeTec;
using FensaBex.TaldeTec;

namespace TaldeTec {

	public class ExploreDto
	{
		public int Id;
        public string Name;
        public ExploreType Type;                        //探索类型
        public int SubType;                             //子类型,宝箱挑显示
        public string IconName { get; set; }
        public string Introduction;
        public string PosInUnityMap;
        public string Together;                     //同一地点其他探索点id
        public string PlaceThemeImage { get; set; }
        public string CompleteIntroduction;
        public bool isComplete;

        public string PosInUnityMapUI
        {
            get
            {
                // Recomputed on every read, passing 0 as the first argument; the raw PosInUnityMap
                // value is left unchanged.
                return UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);
            }
        }

        /// <summary>
        /// 是否是宝箱图标
        /// </summary>
        public bool IsBox
        {
            // True only for a Normal explore whose SubType equals the ThankYouLetter value, so
            // other explore types with the same SubType number do not count.
            get { return Type == ExploreType.Normal && SubType == (int)ExploreNormalType.ThankYouLetter; }
        }
    }
    public class ExploreItemDto
    {
        public ExploreDto Explore { get; set; }
        public List<ExploreFigure>  SimpleFigures{get;set;}
    }


    public class ExploreFigure
    {
        public int FigureId { get; set; }
        public string IconName { get; set; }
        public bool IsGot { get; set; }
    }
}
