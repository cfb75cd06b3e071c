/*
 * Wraps a Canvas so its world camera can be set and its object switched on or off; Init must run
 * before SetCamera, because it caches the Canvas that SetCamera writes to.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    public class ScreenShotCanvas : MonoBehaviour
    {
        private Canvas _myCanvas;

        public void Init()
        {
            _myCanvas = GetComponent<Canvas>();
        }

        public void SetCamera(Camera cam)
        {
            _myCanvas.worldCamera = cam;
        }
        public void Open()
        {
            gameObject.SetActive(true);
        }
        public void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
