using FensaBex.Common;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// The feedback page (意见反馈) opened from the personal settings' problem entry: a page with
    /// its header and back button. The app sends no feedback to the server (no call in the source
    /// does), so the page holds only what its prefab shows.
    /// </summary>
    public class OpinionGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            OpenHeader(GetComponent<GameObjectRef>());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "意见反馈");
        }
    }
}
