using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UniRx;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// 驿站美食Gui
    /// </summary>
    public class StoreFoodGui : BaseGui
    {
        /// <summary>
        /// 美食Id
        /// </summary>
        private int _storeFoodId;

        /// <summary>
        /// 评论item 
        /// </summary>
        private RDComments _commentsItem;

        /// <summary>
        /// 底层点赞评论
        /// </summary>
        private RDBottom _bottomItem;

        /// <summary>
        /// 路书服务
        /// </summary>
        private RouteService _routeService;

        /// <summary>
        /// 引用组件
        /// </summary>
        private GameObjectRef _ref;

        /// <summary>
        /// 没有评论
        /// </summary>
        private GameObject _nullComments;

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            _routeService = uFrameKernel.Container.Resolve<RouteService>();
            _ref = base.GetComponent<GameObjectRef>();
            _nullComments = _ref["NullComments"];
            _commentsItem = _ref["Comments"].GetComponent<RDComments>();
            _bottomItem = _ref["Bottom"].GetComponent<RDBottom>();
            OpenHeader(_ref);
            this.OnEvent<RefreshCommentSumEvent>().Subscribe(CommentSumRefresh).DisposeWith(this);
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            int.TryParse(args[0].ToString(), out _storeFoodId);
            print("打开：" + _storeFoodId);
            //如果美食Id不为0
            if (_storeFoodId != 0)
            {
                this.Publish(new OpenStoreFoodEvent
                {
                    FoodId = _storeFoodId
                });
                InitComment();
            }
        }

        public override void Close()
        {
            ResetData();
            base.Close();
        }

        private void InitComment()
        {
            _commentsItem.InitData(_routeService, _storeFoodId, CommentType.TravelFood);
            _bottomItem.InitData(_routeService, _storeFoodId, CommentType.TravelFood, PointStateType.TravelFood);
        }
        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "美食详情", GuiHeader.BackType.Normal);
        }

        private void CommentSumRefresh(RefreshCommentSumEvent evt)
        {
            if (evt.CommentType== CommentType.TravelFood && evt.TypeId== _storeFoodId)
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
