/*
 * Holds a single back button whose click asks GuiManager to close this page. The handler is
 * attached in Init, so the button does nothing until Init has run.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class PlayIntroGui : BaseGui
    {
        public PlayIntroGui()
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
