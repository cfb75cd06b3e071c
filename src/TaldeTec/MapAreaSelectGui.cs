/*
 * Shows a popup listing all map areas and lets the user pick one. Open fetches the areas from
 * MapAreaService each time and fills a TableView, which calls back to draw each row and to report
 * clicks. A click marks the chosen row, publishes events carrying the area id so other views can
 * refresh, and closes the popup. The row marked as current is the one whose id equals
 * SettingService.MainAreaId.
 */
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    public class MapAreaSelectGui : BaseGui
    {
        MapAreaService MapAreaService;
        SettingService SettingService;

        GameObjectRef _refs;
        private GameObject _closeBtn;
        private GameObject _grayImg;
        TableView _tableView;

        private List<MapAreaDto> mapAreaDtos;
        private List<ItemMapArea> itemMapAreas;

        private int _curMapAreaId;

        /// <summary>
        /// Services are resolved from the uFrame container here, so Open must not run before Init.
        /// </summary>
        public override async void Init()
        {
            base.Init();
            _refs = GetComponent<GameObjectRef>();
            _closeBtn = _refs["BackBtn"];
            _grayImg = _refs["GrayImg"];

            EventTriggerListener.Get(_closeBtn).OnClick += OnClose;
            // Both the back button and the grey backdrop close the popup.
            EventTriggerListener.Get(_grayImg).OnClick += OnClose;

            mapAreaDtos = new List<MapAreaDto>();

            MapAreaService = uFrameKernel.Container.Resolve<MapAreaService>();
            SettingService = uFrameKernel.Container.Resolve<SettingService>();
            itemMapAreas = new List<ItemMapArea>();
        }

        private void OnClose(GameObject obj)
        {
            Close();
        }

        public override async void Open()
        {
            base.Open();
            // The list is fetched again on each open; if the service returns null, the table is
            // left as it was.
            mapAreaDtos = await MapAreaService.GetAllMapArea();
            if (mapAreaDtos == null) return;
            // The table is set up and its callbacks are hooked only on the first open; later opens
            // only reload the row count, so the handlers are not added twice.
            if (_tableView == null)
            {
                _tableView = _refs["TableView"].GetComponent<TableView>();
                _tableView.SetItemCallBack += OnItemCallBack;
                _tableView.SetOnClickBack += OnClickBack;
                _tableView.InitList(mapAreaDtos.Count);
            }
            else
            {
                _tableView.ReLoad(mapAreaDtos.Count, true, true);
            }
        }

        /// <summary>
        /// Row objects are reused by the table, so ItemMapArea is added only once per object and
        /// recorded in itemMapAreas, whose order follows the order rows were first drawn.
        /// </summary>
        void OnItemCallBack(GameObject obj, int index)
        {
            ItemMapArea itemMapArea = obj.GetComponent<ItemMapArea>();
            if (itemMapArea == null)
            {
                itemMapArea = obj.AddComponent<ItemMapArea>();
                itemMapAreas.Add(itemMapArea);
            }

            // The second flag marks the current main area, the third marks the last row.
            itemMapArea.Init(mapAreaDtos[index], SettingService.MainAreaId == mapAreaDtos[index].Id, index == mapAreaDtos.Count - 1);
            itemMapArea.SetTitle(SettingService.MainAreaId == mapAreaDtos[index].Id);
        }

        private void OnClickBack(GameObject obj, int index)
        {
            // Only the clicked position gets the selected title; every other recorded item is
            // cleared.
            for (int i = 0; i < itemMapAreas.Count; i++)
            {
                if (index == i)
                {
                    _curMapAreaId = mapAreaDtos[index].Id;
                }
                itemMapAreas[i].SetTitle(index == i);
            }

            // The three events are published before Close, so listeners see the new id while the
            // popup is still open.
            this.Publish(new SetMapAreaEvent {MapAreaId = mapAreaDtos[index].Id});
            this.Publish(new RefreMapAreaEvent { });
            this.Publish(new CancleGuideListChooseEvent { });
            Close();
        }
    }
}
