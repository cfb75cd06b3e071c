/*
 * Lets the user drag this GameObject with the left mouse button through the AR camera while
 * EnableDrag is true. A press whose ray first hits an object with this GameObject's name starts a
 * drag and fires StartPressCallBack. Each later frame moves the object under the cursor at its
 * original screen depth and fires PressCallBack. Releasing ends the drag and fires
 * EndPressCallBack.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class DragObject : MonoBehaviour
    {

        private Camera cam;
        private GameObject obj;
        public string dragName;
        Vector3 screenSpace;
        Vector3 offset;
        bool isDrage;

        public Delegates.NotifierString StartPressCallBack;
        public Delegates.NotifierString PressCallBack;
        public Delegates.NotifierString EndPressCallBack;
        bool enableDrag = false;
        public bool EnableDrag { get => enableDrag; set => enableDrag = value; }

        // Start is called before the first frame update
        void Start()
        {
            cam = CameraHelper.Instance.ArCamera;
        }

        // Update is called once per frame
        void Update()
        {
            if (!enableDrag) return;
            Ray ray = cam.ScreenPointToRay(Input.mousePosition); //从摄像机发出到点击坐标的射线
            RaycastHit _objHit;
            // The move runs before the press check, so nothing moves on the frame of the press
            // itself.
            if (isDrage)
            {
                //以screenSpace深度为固定值
                Vector3 _screenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);

                //转换到物体坐标系
                Vector3 _curPos = cam.ScreenToWorldPoint(_screenSpace) + offset;
                if (dragName != null)
                {
                    obj.transform.position = _curPos;
                    if (PressCallBack != null)
                    {
                        PressCallBack(dragName);
                    }
                }
            }

            if (Input.GetMouseButtonDown(0))  //按下鼠标左键
            {
                if (Physics.Raycast(ray, out _objHit))  //如果射线碰到了带碰撞体的物体
                {
                    //点击3dUi事件
                    obj = _objHit.collider.gameObject;
                    // The object's screen-space z is kept as the depth for later cursor positions,
                    // so the object stays at a fixed distance along the view direction.
                    screenSpace = cam.WorldToScreenPoint(obj.transform.position); //世界转屏幕，获取鼠标点击物体的depth深度
                    // offset keeps the grab point: an object at (0,0,5) with the cursor's world
                    // point at (0.2,0,5) gets offset (-0.2,0,0), so when the cursor reaches
                    // (1,0,5) the object goes to (0.8,0,5) instead of snapping its centre to the
                    // cursor.
                    offset = obj.transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z)); //物体坐标和深度
                    dragName = obj.name;
                    // Only a hit on an object named like this GameObject starts a drag; obj still
                    // refers to whatever was hit.
                    if (dragName != gameObject.name)
                    {
                        dragName = null;
                    }
                    else
                    {
                        isDrage = true;
                        if (StartPressCallBack != null)
                        {
                            StartPressCallBack(dragName);
                        }
                    }
                }
                else
                {
                    dragName = null;
                }
            }
            if (Input.GetMouseButtonUp(0)) //鼠标左键松开
            {
                isDrage = false;
                // This runs on every release while enabled, even when no drag began, and dragName
                // is then null.
                if (EndPressCallBack != null)
                {
                    EndPressCallBack(dragName);
                }
            }
        }
    }
}
