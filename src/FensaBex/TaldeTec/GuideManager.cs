/*
 * Single shared instance holding guide state as public fields: flags for which hints have shown
 * and which mode is active, a table of recommended routes, and the chosen main path id. Other code
 * reads and changes these fields directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using FensaBex.Common;
using UnityEngine.Playables;

namespace FensaBex.TaldeTec
{
    /// <summary>
    /// 指引的管理器
    /// </summary>
    public class GuideManager
    {
        public static GuideManager Instance { get; } = new GuideManager();

        #region 主题指引是否已显示
        public bool IsShowMainGuiHint = true;
        #endregion

        #region 是否已经进入地点查看模式
        public bool IsArAction = false;
        #endregion

        /// <summary>
        /// 进入地点选择界面 选择一个地点
        /// </summary>
        public bool FirstRecommend = true;

        #region 推荐路线 路线Id ：对应的地点顺序 Id
        /// <summary>
        /// Maps a route id to its place ids in visiting order; route 4 visits 4, 6, 3, 1, 2 and
        /// route 2 visits the same five places reversed.
        /// </summary>
        public Dictionary<int, int[]> RecommendPathDic = new Dictionary<int, int[]>()
        {
            {4, new int[] { 4, 6, 3, 1, 2 } },
            {2, new int[] { 2, 1, 3, 6, 4 } }
        };
        #endregion
        #region 进入主路线指引的情况
        /// <summary>
        /// 是否已显示
        /// </summary>
        public bool IsShowPathLocationiHint = true;
        /// <summary>
        /// 是否已显示
        /// </summary>
        public bool IsShowPathSceneiHint = true;

        /// <summary>
        /// 主路线ID 
        /// </summary>
        public int MainPathId = -1;
        #endregion
    }
}
