/*
 * VR scene page whose only wiring is a back button; its click asks GuiManager to close the page.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class VrSceneGui : BaseGui
    {
        public VrSceneGui()
        {
        }

        public override void Init()
        {
            base.Init();
            var refs = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
        }



        private void Back_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }
    }
}
