/*
 * Failure panel whose refresh button runs one callback from SetRefreshCallback. Each call replaces
 * the previous callback, clicks with none set are ignored, and mRefreshBtn must be assigned before
 * Awake.
 */
using System;
using FensaBex.Common;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class LoadingResGui : MonoBehaviour
    {
        private Action mCallback;
        [SerializeField]private GameObject mRefreshBtn;
        
        [HideInInspector]
        public GameObject RefreshGuiGo;

        private void Awake()
        {
            EventTriggerListener.Get(mRefreshBtn).OnClick += Refresh_Onclick;
        }
        

        public void SetRefreshCallback(Action action)
        {
            mCallback = action;
        }

        private void Refresh_Onclick(GameObject obj)
        {
            if (mCallback == null) return;
            mCallback();
        }
    }
}
