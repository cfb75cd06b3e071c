/*
 * Theme-atlas page: Init adds the shared header, and SetArgs parses a route id from the first
 * argument and publishes it in an OpenThemeAtlasEvent.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class ThemeAtlasGui : BaseGui
    {
        private int _routeId;
        
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
           
            OpenUiGameobject(refs);
        }
        public override void SetArgs()
        {
            base.SetArgs();
            _routeId = int.Parse(args[0].ToString());
            this.Publish(new OpenThemeAtlasEvent{
                RouteId = _routeId
            });
        }
        /// <summary>
        /// Runs asynchronously, so the header is attached only after Init has returned.
        /// </summary>
        private async void OpenUiGameobject(GameObjectRef refs)
        {//页面公共跳转头部
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "主题图集");
        }
    }
}
