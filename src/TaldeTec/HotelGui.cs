/*
 * Shows one hotel's details and comments. Init finds the comment list, bottom bar and
 * empty-comments placeholder among the named references, builds the header and listens for
 * comment-count refreshes. SetArgs then reads the hotel id, publishes OpenHotelEvent and loads
 * both comment widgets for that id. Close clears the comment list before the base close runs.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class HotelGui : BaseGui
    {
        /// <summary>
        /// Stays 0 when the first argument does not parse, and 0 means nothing is loaded.
        /// </summary>
        private int _hotelId;
        private RDComments _commentsItem;
        private RDBottom _bottomItem;
        private RouteService _routeService;
        private GameObjectRef _ref;
        private GameObject _nullComments;

        public override void Init()
        {
            base.Init();
            _routeService = uFrame.Kernel.uFrameKernel.Container.Resolve<RouteService>();
            _ref = GetComponent<GameObjectRef>();
            _nullComments = _ref["NullComments"];
            _commentsItem = _ref["Comments"].GetComponent<RDComments>();
            _bottomItem = _ref["Bottom"].GetComponent<RDBottom>();
            OpenHeader(_ref);

            this.OnEvent<RefreshCommentSumEvent>().Subscribe(CommentSumRefresh).DisposeWith(this);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // TryParse leaves 0 on failure, so a non-numeric argument takes the early return
            // below.
            Int32.TryParse(args[0].ToString(), out _hotelId);
            print("打开：" + _hotelId);
            if (_hotelId == 0)
            {
                return;
            }
            this.Publish(new OpenHotelEvent() { HotelId = _hotelId });
            
            InitComment();
        }

        public override void Close()
        {        
            ResetData();
            base.Close();
        }

        private void InitComment()
        {
            // Both widgets get the same route service and hotel id; the bottom bar also gets the
            // point-state type.
            _commentsItem.InitData(_routeService, _hotelId, CommentType.TravelHotel);
            _bottomItem.InitData(_routeService, _hotelId,CommentType.TravelHotel,PointStateType.TravelHotel);
        }


        private async void OpenHeader(GameObjectRef refs)
        {
            var header =
                await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "酒店详情", GuiHeader.BackType.Normal);
        }

        private void CommentSumRefresh(RefreshCommentSumEvent evt)
        {
            // Events for other comment types or other hotels are ignored; a sum of 0 hides the
            // list and shows the placeholder instead.
            if (evt.CommentType == CommentType.TravelHotel && evt.TypeId == _hotelId)
            {
                _commentsItem.gameObject.SetActive(evt.Sum != 0);
                _nullComments.SetActive(evt.Sum == 0);
            }
        }

        private void ResetData()
        {
            _commentsItem.ResetData();
        }
    }
}
