using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 相关游记Gui
    /// </summary>
    public class TravelNotesGui : BaseGui
    {
        /// <summary>
        /// 消息标签
        /// </summary>
        public ImageTextView NoteView;

        /// <summary>
        /// 头部
        /// </summary>
        private GuiHeader _header;

        /// <summary>
        /// 标题
        /// </summary>
        private string _title;

        /// <summary>
        /// content
        /// </summary>
        private RectTransform _content;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            base.Init();
            GameObjectRef gameObjectRef = base.GetComponent<GameObjectRef>();
            _content = gameObjectRef["Content"].GetComponent<RectTransform>();
            NoteView.ResetCallback = size => { _content.sizeDelta = size; };
            OpenHeader(gameObjectRef);
            
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            // 定义游记ID
            this.Publish(new OpenTravelNoteEvent()
            {
                NoteId = int.Parse(args[2].ToString())
            });
            //当美食==null 控制游记标题
            NoteView.StartSpacing = 210 - (args[3] == null ? 176.7f : 0);
            _content.anchoredPosition = Vector2.zero;
            _title = args[0].ToString();
            if (_header != null) _header.SetTitle(_title);
            NoteView.Load(args[1].ToString());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            _header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _header.Init(this, _title ?? "相关游记", GuiHeader.BackType.Normal);
        }
    }
}
