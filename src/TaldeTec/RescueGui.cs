/*
 * Rescue page: Init creates the header and wires four buttons looked up by name. Two of them only
 * log, and the "110" and "120" buttons ask the platform to open a tel: URL for that number.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;

namespace TaldeTec
{
    public class RescueGui : BaseGui
    {
        public override void Init()
        {
            base.Init();
            GameObjectRef refs = GetComponent<GameObjectRef>();
            OpenHeader(refs);
            EventTriggerListener.Get(refs["Safety"]).OnClick += Safety_OnClick;
            EventTriggerListener.Get(refs["FirstAid"]).OnClick += FirstAid_OnClick;
            EventTriggerListener.Get(refs["110"]).OnClick += Btn110_OnClick;
            EventTriggerListener.Get(refs["120"]).OnClick += Btn120_OnClick;
        }

        /// <summary>
        /// The header is created asynchronously, so Init returns before it exists and header.Init
        /// runs only once creation completes.
        /// </summary>
        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "一键救助");
        }

        private void Safety_OnClick(GameObject obj)
        {
            print("安全");
        }

        private void FirstAid_OnClick(GameObject obj)
        {
            print("急救");
        }

        void Btn110_OnClick(GameObject obj)
        {
            print("110");
            // The int is concatenated onto the string, giving "tel:110", which Application.OpenURL
            // passes to the operating system.
            Application.OpenURL("tel:" + 110);
        }

        void Btn120_OnClick(GameObject obj)
        {
            print("120");
            Application.OpenURL("tel:" + 120);
        }
    }
}
