/*
 * Theme-detail page: Init attaches the shared header under the "Header" reference, and SetArgs
 * takes a route id from the first argument and publishes it in an OpenPlaceThemeEvent.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class AllPlaceThemeGui : BaseGui
    {
        private int _routeId;
        
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
           
            OpenHeader(refs);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The argument is turned into text and parsed, so a non-numeric value throws here
            // before any event is published.
            _routeId = int.Parse(args[0].ToString());
            this.Publish(new OpenPlaceThemeEvent{
                RouteId = _routeId
            });
        }

        private async void OpenHeader(GameObjectRef refs)
        {//页面公共跳转头部
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "主题详情");
        }




    }
}
