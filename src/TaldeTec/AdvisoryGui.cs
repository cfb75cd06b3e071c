/*
 * Builds the consult-and-complain screen. Init runs the base setup, starts creating a header, and
 * wires two buttons; each button logs a label and passes a tel: URI to Application.OpenURL.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UniRx;

namespace TaldeTec
{
    public class AdvisoryGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            
            var refs = GetComponent<GameObjectRef>();

            // OpenHeader is async void, so Init returns before the header exists. The header is
            // created under the Header reference and initialised with this screen.
            OpenHeader(refs);
            
            EventTriggerListener.Get(refs["Consult"]).OnClick += Consult_OnClick;
            EventTriggerListener.Get(refs["Complain"]).OnClick += Complain_OnClick;
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var headerGui = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            headerGui.Init(this, "咨询投诉", GuiHeader.BackType.Normal);
        }
        

        private void Complain_OnClick(GameObject obj)
        {
            print("投诉");
            Application.OpenURL("tel:059212345");
        }

        private void Consult_OnClick(GameObject obj)
        {
            print("咨询");
            Application.OpenURL("tel:0000000000");
        }
    }
}
