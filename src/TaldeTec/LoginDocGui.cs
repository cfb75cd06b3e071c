/*
 * Agreement checkbox with links to the law and privacy documents. Clicking Agree toggles a flag,
 * shows or hides the Agree object's second child as the tick, and reports the new value through
 * the loginAgree delegate. The Law and Privacy objects each open their own screen.
 */
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using uFrame.Kernel;


namespace TaldeTec
{
    public class LoginDocGui : uFrameComponent
    {
        public delegate void LoginAgree(bool isAgree);
        /// <summary>
        /// Optional callback; when it is unset, toggling still updates the tick.
        /// </summary>
        public LoginAgree loginAgree;
        private GameObject agreeIcon;
        private bool isAgree = true;
        public override void KernelLoading()
        {
            base.KernelLoading();
            var refObj = GetComponent<GameObjectRef>();
            agreeIcon = refObj["Agree"];
            // Child index 1 of the Agree object serves as the tick, so that object needs at least
            // two children.
            agreeIcon.transform.GetChild(1).gameObject.SetActive(isAgree);
            EventTriggerListener.Get(refObj["Agree"]).OnClick += Agree_OnClick;
            EventTriggerListener.Get(refObj["Law"]).OnClick += Law_OnClick;
            EventTriggerListener.Get(refObj["Privacy"]).OnClick += Privacy_OnClick;
        }

        protected override void Start()
        {
            base.Start();
            isAgree = true;
        }

        private void Agree_OnClick(GameObject obj)
        {
            isAgree = !isAgree;
            agreeIcon.transform.GetChild(1).gameObject.SetActive(isAgree);
            if (loginAgree != null)
            {
                loginAgree(isAgree);
            }
        }

        private void Law_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<LawGui>();
        }

        private void Privacy_OnClick(GameObject obj)
        {
            GuiManager.Instance.Open<PrivacyContractGui>();
        }
    }
}
