/*
 * Component for one entry of the explore history list. StartInit takes an AR GUI, a role, a route
 * id and an explore id, and runs Init.
 */
using FensaBex.Common;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 探索历史对话框
    /// </summary>
    public class ExploreHistoryItemGui : uFrameComponent
    {
        /// <summary>
        /// 历史事件表
        /// </summary>
        private ExploreHistoryDto _historyItem;

        public void StartInit(ExploreARGui ExploreARGui, ExploreRoleDto roleItem, int routeId, int exploreId)
        {
            Init();
        }

        /// <summary>
        /// 初始化数据或对象
        /// </summary>
        private void Init()
        {
        }
    }
}
