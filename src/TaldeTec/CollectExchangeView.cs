/*
 * Fills a scrolling table with one CollectItemView per collect item each time the refresh flag
 * turns true. The table is set up once, and its row callback reads the live CollectItems list by
 * index; later refreshes only reload it with the current count.
 */
using System;
using System.Linq;
using FensaBex.Common;
using UnityEngine;
using uFrame.Kernel;

namespace TaldeTec
{
    public class CollectExchangeView : CollectExchangeViewBase {
        [SerializeField]
        private GameObject _hotTableViewGo;
        private TableView _tableView;
        
        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // First refresh only, because adding the row callback on every refresh would stack
                // extra handlers.
                if (_tableView == null)
                {
                    _tableView = _hotTableViewGo.GetComponent<TableView>();
                    _tableView.SetItemCallBack += (o,i) =>
                    {
                        var view = o.GetComponent<CollectItemView>();
                        view.SetViewModel(CollectExchange.CollectItems[i]);
                    };
                    _tableView.InitList(CollectExchange.CollectItems.Count);
                }
                else
                {
                    _tableView.ReLoad(CollectExchange.CollectItems.Count);
                }
            }
        }
    }
}
