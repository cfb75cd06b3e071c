/*
 * Watches for a left mouse press, casts a ray from the login-effect camera through the cursor, and
 * calls ClickDownCallBack with dragName when the first collider hit belongs to a GameObject of
 * that name.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class ClickObject : MonoBehaviour
    {
        private Camera cam;
        private GameObject obj;
        public string dragName;

        public Delegates.NotifierString ClickDownCallBack;
        void Start()
        {
            cam = CameraHelper.Instance.LoginEffectCamera;
        }
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit _objHit;
                if (Physics.Raycast(ray, out _objHit))
                {
                    //点击3dUi事件
                    obj = _objHit.collider.gameObject;
                    // Matching is by name only, so any object with that name triggers the
                    // callback, while a different collider in front of it blocks it.
                    if (dragName == obj.name)
                    {
                        if (ClickDownCallBack != null)
                        {
                            ClickDownCallBack(dragName);
                        }
                    }
                }
            }
        }
    }
}
