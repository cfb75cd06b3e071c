/*
 * Exposes the most recently awakened instance through the static Instance, so other code, such as
 * SafeAreaPanel, can reach the main canvas and its UI objects.
 */
using FensaBex.Common;
using UnityEngine;

namespace FensaBex.Common
{
    public class MainCanvasHelper : MonoBehaviour
    {
        public static MainCanvasHelper Instance { get; private set; }

        public Canvas MainCanvas;

        public GameObject UIRoot;

        public GameObject UIMark;

        void Awake()
        {
            Init();
        }

        public void Init()
        {
            Instance = this;
        }

    }
}
