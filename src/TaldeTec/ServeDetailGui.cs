/*
 * Service-detail page whose only behaviour is a "Back" button that asks GuiManager to close this
 * page; it builds no header and reads no arguments.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class ServeDetailGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["Back"]).OnClick += Back_OnClick;
        }

        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
