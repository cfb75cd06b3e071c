/*
 * Holds the user's saved settings and progress. This covers login identity and token, shake and
 * volume choices, first-run flags, the main route position, the official AR guide and
 * recommendation state, and the search history. Both volumes default to 0.5 and the route and area
 * ids default to 1. The two lists stay null until something assigns them.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class SettingData
    {
        public string UserName;
        public long UserId;
        public long LastUserId;
        public string Token;
        public bool Shake;
        public float MusicVolume = 0.5f; //背景音乐音量
        public float VoiceVolume = 0.5f; //语音转换音量
        public bool IsNotFirstEnter; //是不是第一次进入（提示对话柜）

        #region 01摄影主线进度

        public int MainRouteId = 1; //主线路线Id
        public int MainAreaId = 1; //主线区域Id

        #endregion

        #region 02官方AR

        public bool IsGuideEnd = false; //新手指引是否已结束
        public int RecommendPath; //推荐路线
        public int RecommendPlace; //推荐拍摄地
        public int LastRecommendPlace; //最近推荐拍摄地
        public bool IsPathComplete; //官方AR摄影路线是否完成
        public List<int> IsArsGuideComplete;
        public bool IsNotFirstScan; //第一次进入官方AR

        #endregion

        #region 三期新增

        public bool IsFirstInArPhoto = false; //第一次进入AR模式拍摄
        public List<SearchData> SearchHistory;

        #endregion
    }
}
