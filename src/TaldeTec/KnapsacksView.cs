/*
 * Lays out figure items three to a row. When IsRefresh turns true, it sizes a TableView to
 * ceil(count / 3) rows and lets the table's callback fill each row's CardItemGroup. When IsCheck
 * turns true, it calls RefreshView.
 */
namespace TaldeTec {
    using System;
    using FensaBex.Common;
    using static FensaBex.Common.Delegates;
    using UnityEngine;

    public class KnapsacksView : KnapsacksViewBase
    {
        [SerializeField]
        private GameObject _tableViewGo;

        private TableView _tableView;

        public Action RefreshView;
        public Action RefreshItemView;

        public override void IsRefreshChanged(bool arg1)
        {
            base.IsRefreshChanged(arg1);
            if (arg1)
            {
                // For example, 7 figures give ceil(7 / 3f) = 3 rows, and 0 figures give 0 rows.
                var count = Mathf.CeilToInt(Knapsacks.FigureItems.Count/3f);
                
                // The callback is set and InitList called only on the first refresh; later
                // refreshes go through ReLoad. The callback reads Knapsacks.FigureItems when it
                // runs, so it always sees the current list.
                if (_tableView == null)
                {
                    _tableView = _tableViewGo.GetComponent<TableView>();
                    _tableView.SetItemCallBack = (o, i) =>
                    {
                        var cardItemGroup = o.GetComponent<CardItemGroup>();
                        for (int j = 0; j < cardItemGroup.Items.Count; j++)
                        {
                            // Row i covers indices i*3 to i*3+2. In the last row of 7 items, slot
                            // 0 gets index 6, and slots 1 and 2 are hidden with zero scale.
                            if (i * 3 + j < Knapsacks.FigureItems.Count)
                            {
                                // Each filled slot gets this view, so its click can send the
                                // figure check here.
                                cardItemGroup.Items[j].KnapsacksView = this;
                                cardItemGroup.Items[j].SetViewModel(Knapsacks.FigureItems[i*3 + j]);
                                cardItemGroup.Items[j].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                cardItemGroup.Items[j].transform.localScale = Vector3.zero;
                            }

                        }                        
                    };
                    _tableView.InitList(count);
                }
                else
                {
                    _tableView.ReLoad(count,true,true);
                }
                
            }
        }

        public override void IsCheckChanged(bool arg1)
        {
            base.IsCheckChanged(arg1);
            if (arg1)
            {
                RefreshView?.Invoke();
            }
        }
    }
}
