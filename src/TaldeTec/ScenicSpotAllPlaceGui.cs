/*
 * Lists scenic spot places in a TableView and keeps their like state current. SetAllPlace stores
 * the collection, binding the table on its first call and reloading it on later calls.
 * RefreshSinglePlaceEvent updates IsLove and LoveCount on the matching places and then redraws
 * through SetAllPlace.
 */
using System;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class ScenicSpotAllPlaceGui : BaseGui
    {
        TableView _tableView;
        GameObject _tableViewGo;
        ModelCollection<ScenicSpotPlaceViewModel> _places;

        public ScenicSpotAllPlaceGui()
        {
        }

        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            _tableViewGo = refs["TableView"];
            OpenUiGameobject(refs);
            // Every place carrying the event's PlaceId is updated, not only the first one.
            this.OnEvent<RefreshSinglePlaceEvent>().Subscribe(e =>
            {
                foreach (var p in _places)
                {
                    if (p.PlaceId == e.PlaceId)
                    {
                        p.IsLove = e.IsLove;
                        // For example, a place with LoveCount 5 becomes 6 when liked and 4 when
                        // unliked.
                        p.LoveCount += (e.IsLove ? 1 : -1);
                    }
                }
                
                SetAllPlace(_places);
            }).DisposeWith(this);
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "所有景点", GuiHeader.BackType.Normal);
        }

        public void SetAllPlace(ModelCollection<ScenicSpotPlaceViewModel> places)
        {
            _places = places;
            if (_tableView == null)
            {
                _tableView = _tableViewGo.GetComponent<TableView>();
                // The callback reads the _places field rather than the parameter, so a later call
                // that swaps the collection is picked up without rebinding.
                _tableView.SetItemCallBack = (o, i) =>
                {
                    var item = o.GetComponent<ScenicSpotPlaceItemView>();
                    item.SetViewModle(_places[i]);
                };
                _tableView.InitList(places.Count);
            }
            else
            {
                _tableView.ReLoad(places.Count);
            }
        }
    }
}
