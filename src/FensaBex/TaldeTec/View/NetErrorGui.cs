/*
 * Error panel with Retry and Cancle buttons. Retry hides the panel and runs the action given to
 * SetAction; Cancle quits the application. ShowThis makes the panel visible after half a second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using FensaBex.Common;
namespace FensaBex.TaldeTec.View
{
    public class NetErrorGui:MonoBehaviour
    {
        

        void Awake()
        {
            GameObjectRef goRef = GetComponent<GameObjectRef>();
            EventTriggerListener.Get(goRef["Retry"]).OnClick += Retry_OnClick;
            EventTriggerListener.Get(goRef["Cancle"]).OnClick += Cancle_OnClick;
        }

        public void SetAction(Action action)
        {
            _restryAction = action;
        }
        private Action _restryAction;
        void Retry_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
            if (_restryAction == null)return;
            _restryAction();
        }

        void Cancle_OnClick(GameObject obj)
        {
            Application.Quit();
        }

        public void ShowThis()
        {
            // Invoke finds SetTrue by its name string, so renaming that method would stop the
            // panel from showing.
            Invoke("SetTrue",0.5f);
        }

        void SetTrue()
        {
            gameObject.SetActive(true);
        }
    }
}
