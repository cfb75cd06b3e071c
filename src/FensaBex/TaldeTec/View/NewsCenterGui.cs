using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// The message centre page (消息中心). A LoadingGuiResHelper on the same object makes it need a
    /// signed-in user; a NewsTemplate item closes it by name when it leads elsewhere. The source
    /// fetches no message list, so the page holds the items its prefab gives it.
    /// </summary>
    public class NewsCenterGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            OpenHeader(GetComponent<GameObjectRef>());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "消息中心");
        }
    }
}
