using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;

namespace TaldeTec
{
    /// <summary>
    /// 景区导览
    /// </summary>
    public class ScenicNarrateGui : BaseGui
    {
        /// <summary>
        /// 内容标签
        /// </summary>
        private Text _contentText;

        /// <summary>
        /// 提示
        /// </summary>
        private string _head;

        /// <summary>
        /// 头部
        /// </summary>
        private GuiHeader _guiHeader;


        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            base.Init();
            GameObjectRef gameObjectRef = base.GetComponent<GameObjectRef>();
            OpenHeader(gameObjectRef);
            _contentText = gameObjectRef["ContentText"].GetComponent<Text>();
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            _contentText.text = args[0].ToString();
            _head = args[1].ToString();
            if (_guiHeader != null)
            {
                _guiHeader.SetTitle(_head);
            }
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            _guiHeader = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            _guiHeader.Init(this, _head ?? string.Empty, GuiHeader.BackType.Normal);
        }
    }
}
