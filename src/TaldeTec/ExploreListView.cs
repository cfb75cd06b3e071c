/*
 * Shows the exploration list and its progress slider. The slider follows the Complete property.
 * When IsFreshView turns true, the table view is created on first use or reloaded after that. The
 * table view then asks OnItemCallBack to fill each row from ExploreList.ExploreItems.
 */
using System;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreListView : ExploreListViewBase
    {
        [SerializeField] private Slider _slider;
        [SerializeField] private GameObject _tableViewGo;

        private TableView _tableView;

        public override void CompleteChanged(float arg1)
        {
            base.CompleteChanged(arg1);
            // Unity's Slider clamps the value to its own min and max, so progress outside that
            // range shows as an end position.
            _slider.value = arg1;
        }

        public override void IsFreshViewChanged(bool arg1)
        {
            base.IsFreshViewChanged(arg1);
            if (arg1)
            {
                // The first time, the callback is subscribed once and the list is initialised.
                // Later refreshes only reload with the current count, so no handler is added
                // twice.
                if (_tableView==null)
                {
                    _tableView = _tableViewGo.GetComponent<TableView>();
                    _tableView.SetItemCallBack += OnItemCallBack;
                    _tableView.InitList(ExploreList.ExploreItems.Count);
                }
                else
                {
                    _tableView.ReLoad(ExploreList.ExploreItems.Count, true, true);
                }
            }
        }

        /// <summary>
        /// The table view calls this for each row it fills. The index must lie within ExploreItems.
        /// </summary>
        private void OnItemCallBack(GameObject obj,int index)
        {
            var view = obj.GetComponent<ExploreItemView>();
            view.SetData(ExploreList.ExploreItems[index]);
        }
    }
}
