/*
 * Theme detail screen for one route. Init binds a ViewModel created by ThemeGuiController and
 * starts the header. SetArgs parses the route id, refreshes the theme and, on its first run,
 * creates the public comment panel, wires the comment-count and comment-button callbacks and
 * subscribes to comment refresh and like events. Each SetArgs then loads comment data for the
 * route. A refresh event clears the items and reruns SetArgs, and a like event updates the
 * matching comment in place.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ThemeGui : BaseGui
    {
        public ThemeView View;
        private int _routeId;
        private Text _commentSumText; // 留言板数量

        private PublicCommentPanel _commentView;

        private const string CommentStr =
            "这里有<color=#C96522>{0}</color>个便签"; // 留言板一行文本模板

        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrameKernel.Container.Resolve<ThemeGuiController>().Create("Theme");
            var refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            _commentSumText = refs["CommentText"].GetComponent<Text>();
        }

        public override async void SetArgs()
        {
            base.SetArgs();
            // args[0] goes through ToString and int.Parse, so a non-numeric value throws here.
            _routeId = int.Parse(args[0].ToString());
            View.ThemeGui.RouteId = _routeId;
            View.ThemeGui.ExecuteRefresh();
            // Creation and subscriptions happen only while the panel is null; later calls reuse
            // the same panel.
            if (_commentView == null)
            {
                var refs = GetComponent<GameObjectRef>();
                var rootRect = refs["CommentView"].transform.rectTransform();
                _commentView = await GuiManager.Instance.CreateUIGameObject<PublicCommentPanel>(rootRect.transform);
                _commentView.SetRect(rootRect);
                _commentView.HasPosBtn = false;
                _commentView.HasCommentBtn = true;

                _commentView.View.UpdateCommentNum = UpdateCommentSum; //获取留言数量；
                _commentView.CommentBtnCallback = OpenComment; //打开留言评论板；

                OnEvent<RefreshThemeCommentEvent>().Subscribe(RefreshCommentPanel).DisposeWith(this);
                OnEvent<RefreshCommentLikeEvent>().Subscribe(RefreshCommentLike).DisposeWith(this);
            }

            _commentView.SetData(1, 1, _routeId);
        }

        public override void Close()
        {
            base.Close();
            _commentView?.Close();
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "主题详情");
        }

        private void UpdateCommentSum(string num)
        {
            // For example, num "3" puts 3 into the coloured placeholder of the template.
            _commentSumText.text = string.Format(CommentStr, num);
        }

        private void OpenComment()
        {
            GuiManager.Instance.Open<CommentsGui>(CommentType.Route, PointStateType.Route, _routeId);
        }

        private void RefreshCommentPanel(RefreshThemeCommentEvent p)
        {
            _commentView.View.PublicComment.CommentItems.Clear();
            // _commentView is already set, so rerunning SetArgs reloads the data without adding
            // subscriptions.
            SetArgs();
        }

        private void RefreshCommentLike(RefreshCommentLikeEvent p)
        {
            // Only route comments are matched; the first item with the same CommentId is updated
            // and the loop stops.
            if (p.CommentItem.CommentType == (int) CommentType.Route)
            {
                for (var i = 0; i < _commentView.View.PublicComment.CommentItems.Count; i++)
                {
                    if (_commentView.View.PublicComment.CommentItems[i].CommentId ==
                        p.CommentItem.CommentId)
                    {
                        _commentView.View.PublicComment.CommentItems[i].IsLove = p.CommentItem.IsLove;
                        _commentView.View.PublicComment.CommentItems[i].LoveNum = p.CommentItem.LoveNum;
                        break;
                    }
                }
            }
        }
    }
}
