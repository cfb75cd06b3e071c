/*
 * Lists the figure items of PathKnapsacks in a TableView, three per row, each row being a
 * CardItemGroup. The first refresh passed true fetches the TableView, sets its fill callback and
 * builds the rows; later true refreshes reload it with the new row count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using FensaBex.Common;

namespace TaldeTec
{
    public class PathKnapsacksView : PathKnapsacksViewBase
    {
        [SerializeField]
        GameObject _tableViewGo;
        TableView _tableView;

        public PathKnapsacksView()
        {
        }

        public override void IsRefreshViewChanged(bool arg1)
        {
            base.IsRefreshViewChanged(arg1);
            if (arg1)
            {
                // Rounds up so a partial last row still exists: 7 items give ceil(7/3) = 3 rows.
                int groupCount = Mathf.CeilToInt(PathKnapsacks.FigureItems.Count / (3f));
                if (_tableView == null)
                {
                    _tableView = _tableViewGo.GetComponent<TableView>();
                    _tableView.SetItemCallBack = (go, i) =>
                    {
                        var o = go;
                        var item = o.GetComponent<CardItemGroup>();
                        for (int j = 0; j < item.Items.Count; j++)
                        {
                            // Slot j of row i shows item i*3+j; with 7 items, row 2 shows item 6
                            // and hides its other slots by scaling them to zero.
                            if ((i * 3 + j) < PathKnapsacks.FigureItems.Count)
                            {
                                item.Items[j].PathKnapsacksView = this;
                                item.Items[j].SetViewModel(PathKnapsacks.FigureItems[i * 3 + j]);
                                item.Items[j].transform.localScale = Vector3.one;
                            }
                            else
                            {
                                item.Items[j].transform.localScale = Vector3.zero;
                            }
                        }
                    };
                    _tableView.InitList(groupCount);
                }
                else
                {
                    _tableView.ReLoad(groupCount, true, true);
                }
            }
        }
    }
}
