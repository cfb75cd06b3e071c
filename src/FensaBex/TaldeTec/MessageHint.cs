/*
 * Singleton MonoBehaviour that listens for stay-place changes from MapService: it subscribes
 * HintManager in Start and unsubscribes in OnDestroy.
 */
using TaldeTec;
using UnityEngine;

namespace FensaBex.TaldeTec
{
    /// <summary>
    /// 消息提示 设计模式 勿删
    /// </summary>
    public class MessageHint : MonoBehaviour
    {
        /// <summary>
        /// 消息提示接口 ，维护消息
        /// </summary>
        public static MessageHint Instance { get; private set; }
        public void Awake()
        {
            // Each Awake overwrites Instance, so the most recently awakened copy is the one others
            // reach.
            Instance = this;
        }
        public void Start()
        {
            MapService.Instance.OnStayPlaceChanged += HintManager;
        }

        private void HintManager(int leaveId, int ArriveId)
        {
        }

        private void OnDestroy()
        {
            // Skips the unsubscribe when MapService.Instance is null.
            if (MapService.Instance != null)
            {
                MapService.Instance.OnStayPlaceChanged -= HintManager;
            }
        }
    }
}
