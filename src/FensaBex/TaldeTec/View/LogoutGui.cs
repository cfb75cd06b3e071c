/*
 * Logout confirmation panel. The Arrow button logs the user out, hides the panel, releases all
 * open GUIs and opens UserCenterGui in that order; Close only hides the panel.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class LogoutGui : MonoBehaviour
    {
        public void Awake()
        {
            GameObjectRef gameObjectRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(gameObjectRef["Arrow"]).OnClick += StartBtn_OnClick;
            EventTriggerListener.Get(gameObjectRef["Close"]).OnClick += CancelBtn_OnClick;
        }

        private void StartBtn_OnClick(GameObject obj)
        {
            global::TaldeTec.UserService.Instance.Logout();
            gameObject.SetActive(false);
            GuiManager.Instance.ReleaseAllGui();
            GuiManager.Instance.Open<UserCenterGui>();
        }

        private void CancelBtn_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
        }
    }
}
