/*
 * Runs an AR exploration screen. SetArgs takes an UpdateExploreEvent and starts a timed sequence:
 * CreateModels attaches a camera effect under the effect camera, DoDisplayAction rolls four date
 * digits in, and PrepareModel plays the effect before RecognitionModel hands the role data to a
 * spawned ExploreRoleItemGui. OnAppearStart enables Vuforia and the camera device and registers a
 * pause callback. Close undoes both, destroys the role item and the model, and publishes
 * ExitArScanMode to pair with the EnterArScanMode sent by Open. While the screen is open, Update
 * pulses the message banner and turns an on-screen arrow toward exploreModel.
 */
using UnityEngine;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using Assets.Code.Common.SimpleClasses;
using FensaBex.TaldeTec;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace TaldeTec
{
    public class ExploreARGui : BaseArScanGui
    {

        [HideInInspector]
        public Camera arCamera;

        [HideInInspector]
        public GameObject startEventPlane;

        [HideInInspector]
        public GameObject exploringEventPlane;
        private DisplayDate displayDate;

        [HideInInspector]
        public GameObject exploreEventRoot;

        [HideInInspector]
        public GameObject exploreModel;

        [HideInInspector]
        public GameObject close;

        private GameObject _prepareEventPlane;
        private GameObject _endEventPlane;
        private GameObject _brithday;
        private GameObject _boll;
        private Text _bgText;
        private Text _messageText;
        private GameObject _arraw;

        [HideInInspector]
        public bool isArraw;

        [HideInInspector]
        public bool isDarg;

        private int _routeId;
        private int _exploreId;

        private GameObject GuiRoot;

        private GameObject _exploreRoleItemGuiObj;
        private ExploreRoleItemGui _exploreRoleItemGui;
        private ExploreRoleDto _roleItem;

        private Animator _cameraEffect;

        private float _messageTime;

        private const int PicDiameter = 477;

        public override void Init()
        {
            base.Init();

            var view = GetComponent<GameObjectRef>();

            arCamera = CameraHelper.Instance.ArCamera;
            startEventPlane = view["StartEvent"].gameObject;
            exploringEventPlane = view["ExploringEvent"].gameObject;
            GuiRoot = view["GuiRoot"].gameObject;
            _exploreRoleItemGuiObj = view["ExploreRoleItemGui"].gameObject;
            _arraw = view["Arraw"].gameObject;

            // The arrow starts hidden; Update sets its visibility each frame once exploreModel
            // exists and isArraw is set.
            _arraw.SetActive(false);

            _brithday = view["Brithday"].gameObject;
            _boll = view["shijianqiu_jm"].gameObject;
            displayDate = startEventPlane.GetComponent<DisplayDate>();

            close = view["Close"].gameObject;
            // The close button first turns off dragging on the role item, if one exists, and then
            // asks for confirmation; confirming runs OnClose, and cancelling runs OnCancleClose,
            // which calls SetDragValue(true) on the role item.
            EventTriggerListener.Get(close).OnClick += o =>
            {
                if (_exploreRoleItemGui != null)
                {
                    _exploreRoleItemGui.SetObjDrag(false);
                }
                TipManager.Instance.ShowPop("好不容易探索到能量波动，就这么快走了?", "确定", "取消", OnClose, OnCancleClose);
            };

            _bgText = view["BGText"].GetComponent<Text>();
            _messageText = view["MessageText"].GetComponent<Text>();

            // GameObject.Find searches the whole scene by name and returns only active objects, so
            // this is null if no active object with that name exists when Init runs.
            exploreEventRoot = GameObject.Find("ExploreEventRoot");
        }

        public override void Open()
        {
            base.Open();
            Publish(new EnterArScanMode { BaseGui = this });
        }

        public override void Close()
        {
            base.Close();
            // The role item and the model are both destroyed here, so a reopened screen builds
            // fresh ones in RoleModelDoing.
            if (_exploreRoleItemGui != null)
            {
                _exploreRoleItemGui.Close();
                DestroyObj(_exploreRoleItemGui.gameObject);
                _exploreRoleItemGui = null;
            }

            DestroyObj(exploreModel);

            // Shuts down the camera device and Vuforia and removes the pause callback, reversing
            // the setup done in OnAppearStart.
            CloseCameraDevice();
            _exploreRoleItemGui = null;

            Vuforia.VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
            Publish(new ExitArScanMode { BaseGui = this });
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // args[0] must be an UpdateExploreEvent, as ExploreEvenSelect sends; StartModel runs
            // at once, so the role and ids must be stored before it.
            UpdateExploreEvent evt = args[0] as UpdateExploreEvent;
            _roleItem = evt.ExploreRoleDto;
            _routeId = evt.RouteId;
            _exploreId = evt.ExploreId;

            StartModel();
        }

        public override void OnAppearStart()
        {
            base.OnAppearStart();
            exploringEventPlane.SetActive(false);
            close.SetActive(false);

            // Vuforia is enabled before the camera device is opened; CloseCameraDevice tears them
            // down in the reverse order.
            OpenCameraDevice();
            Vuforia.VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
        }

        private void Update()
        {
            // While the banner is visible the timer accumulates, and every 5 seconds it triggers a
            // 0.8 s scale shake; while the banner is hidden the timer pauses but does not reset.
            if (_bgText != null && _bgText.gameObject.activeSelf)
            {
                _messageTime += Time.deltaTime;
                if (_messageTime >= 5.0f)
                {
                    _messageTime = 0;
                    _bgText.transform.DOShakeScale(0.8f, 1, 10, 90, true);
                }
            }

            if (exploreModel != null && isArraw)
            {
                // Projects the model into screen space and measures its offset from the screen
                // centre; a z below zero means the model is behind the camera.
                Vector3 vector3 = arCamera.WorldToScreenPoint(exploreModel.transform.position);
                Vector2 vector2=new Vector2(vector3.x-Screen.width/2f,vector3.y-Screen.height/2f);
                // The arrow hides only when the model is in front of the camera and inside a
                // central box half the screen wide and half the screen high. For example, on a
                // 1920x1080 screen a model at screen x 1500, y 540 gives an offset of (540, 0);
                // 540 is not under 480, so the arrow shows at angle 0.
                if (Mathf.Abs(vector2.x) < Screen.width / 4f && Mathf.Abs(vector2.y) < Screen.height / 4f && vector3.z>=0)
                {
                    _arraw.SetActive(false);
                }
                else
                {
                    _arraw.SetActive(true);
                    float speed = Mathf.Atan2(vector2.y, vector2.x) * Mathf.Rad2Deg;
                    // Behind the camera the projected position is mirrored, so the angle is turned
                    // by 180 degrees to point the arrow the other way.
                    if (vector3.z < 0)
                    {
                        speed = speed - 180;
                    }
                    Vector3 arraw = _arraw.transform.localEulerAngles;
                    arraw.z = speed;
                    _arraw.transform.localEulerAngles = arraw;
                }
            }
            else
            {
                // The arrow is hidden whenever there is no model or the arrow mode is off.
                _arraw.SetActive(false);
            }
        }

        //开始动画
        public virtual void StartModel()
        {
            AudioManager.Instance.PlayAudio("start3");
            SetMessageText(string.Empty);
            close.SetActive(true);
            // CreateModels must run before StartExplore, because PrepareModel uses the
            // _cameraEffect animator that CreateModels assigns.
            CreateModels();
            StartExplore();
        }
        public virtual void CreateModels()
        {
            
            CameraHelper.Instance.LoginEffectCamera.gameObject.SetActive(true);
            // Depth 2 makes this camera render after cameras with a lower depth, so the effect
            // parented to it draws over their output.
            CameraHelper.Instance.LoginEffectCamera.depth = 2;
            _cameraEffect = GetComponent<GameObjectRef>()["bj_fen"].transform.GetChild(0).GetComponent<Animator>();

            // Moves the effect's parent under the effect camera with worldPositionStays set to
            // false, so it keeps its local offset relative to that camera; the effect stays hidden
            // until PrepareModel.
            _cameraEffect.transform.parent.SetParent(CameraHelper.Instance.LoginEffectCamera.transform, false);

            _cameraEffect.gameObject.SetActive(false);
        }

        private void StartExplore()
        {
            // Resets the panel positions, because each run of PrepareModel moves _brithday up by
            // one screen height.
            _boll.transform.localPosition = Vector3.zero;
            _brithday.transform.localPosition = new Vector3(0, 120, 0);
            startEventPlane.gameObject.SetActive(true);
            DoDisplayAction();
            PrepareModel();
        }


        public void DoDisplayAction()
        {
            displayDate.Reset();
            // BriDate is read one character at a time and needs at least four digit characters; an
            // empty value falls back to "2019", which shows 2, 0, 1, 9. All four digits are parsed
            // before any delay, so a bad character fails at once.
            if (string.IsNullOrEmpty(_roleItem.BriDate))
            {
                _roleItem.BriDate ="2019";
            }
            int oneNum = int.Parse(_roleItem.BriDate[0].ToString());
            // The digits appear from left to right at 2, 2.5, 3 and 3.5 seconds, and the sound
            // plays once, with the first digit.
            Tools.Delay(2, () =>
            {
                displayDate.OnDisplayNum(0, oneNum,1);
                AudioManager.Instance.PlayAudio("timetable");
            }, gameObject);
            int twoNum = int.Parse(_roleItem.BriDate[1].ToString());
            Tools.Delay(2.5f, () =>
            {
                displayDate.OnDisplayNum(1, twoNum,1);
            }, gameObject);
            int threeNum = int.Parse(_roleItem.BriDate[2].ToString());
            Tools.Delay(3, () =>
            {
                displayDate.OnDisplayNum(2, threeNum,1);
            }, gameObject);
            int fourNum = int.Parse(_roleItem.BriDate[3].ToString());
            Tools.Delay(3.5f, () =>
            {
                displayDate.OnDisplayNum(3, fourNum,1);
            }, gameObject);
        }

        //准备探索动画
        public virtual void PrepareModel()
        {
            _cameraEffect.gameObject.SetActive(true);
            float cameraEffectLength=0;
            // The length of the "xj_kq" clip drives the timing; if no clip has that name, the
            // length stays 0 and both delayed steps fire without waiting.
            AnimationClip[] clips = _cameraEffect.runtimeAnimatorController.animationClips;
            for (int i = 0; i < clips.Length; i++)
            {
                if (clips[i].name == "xj_kq")
                {
                    cameraEffectLength = clips[i].length;
                }
            }
            SetMessageText(string.Empty);
            // With a clip length L, after L seconds the date panel slides up one screen height
            // over L/2 and recognition starts, and after 2L the start panel hides. For L = 1.2,
            // the slide starts at 1.2 s and lasts 0.6 s, and the panel hides at 2.4 s.
            Tools.Delay(cameraEffectLength, () =>
            {
                _brithday.transform.DOLocalMoveY(_brithday.transform.localPosition.y + Screen.height, cameraEffectLength / 2, false);

                RecognitionModel();
            }, gameObject);
            Tools.Delay(cameraEffectLength * 2,  () =>
            {
                startEventPlane.SetActive(false);
            }, gameObject);

        }

        //探索识别物动画
        public virtual void RecognitionModel()
        {
            _cameraEffect.gameObject.SetActive(false);
            exploringEventPlane.SetActive(true);
            RoleModelDoing();
        }

        public virtual void RoleModelDoing()
        {
            // The role item is created once and reused on later calls; Close destroys it, so a new
            // one is instantiated after the screen reopens.
            if (_exploreRoleItemGui == null)
            {
                _exploreRoleItemGui = Instantiate(_exploreRoleItemGuiObj).GetComponent<ExploreRoleItemGui>();
            }
            _exploreRoleItemGui.transform.SetParent(GuiRoot.transform, false);
            // StartInit receives this GUI together with the role, route id and explore id stored
            // by SetArgs.
            _exploreRoleItemGui.StartInit(this, _roleItem, _routeId, _exploreId);
        }

        //结束动画效果
        public virtual void EndModelEffect()
        {
            // Closes the role item's UI first; EndModel then closes the whole GUI through
            // GuiManager.
            _exploreRoleItemGui.CloseUI();
            EndModel();
        }

        public virtual void EndModel()
        {
            OnClose();
        }

        public virtual float GetRandomValue(float min, float max, float outMin, float outMax)
        {
            // Redraws until the value falls outside [outMin, outMax]. For example, Range(0, 10)
            // with 3 to 7 excluded returns only values under 3 or over 7.
            float value = UnityEngine.Random.Range(min, max);

            if (value >= outMin && value <= outMax)
            {
                value = GetRandomValue(min, max, outMin, outMax);
            }
            return value;
        }

        public virtual void CloseCameraDevice()
        {
            CameraDeviceHelper.Instance.CloseCameraDevice();
            VuforiaInit.Instance.DisableVuforia();
        }
        public virtual void OpenCameraDevice()
        {
            VuforiaInit.Instance.EnableVuforia();
            CameraDeviceHelper.Instance.OpenCameraDevice();
        }

        public virtual void OnVuforiaPaused(bool paused)
        {
            // The GUI closes only when the callback reports false, that is, when Vuforia resumes.
            if (!paused)
            {
                GuiManager.Instance.Close(this);
            }
        }

        public virtual void OnClose()
        {
            GuiManager.Instance.Close(this);
        }

        public virtual void OnCancleClose()
        {
            if (_exploreRoleItemGui != null)
            {
                _exploreRoleItemGui.SetDragValue(true);
            }
        }


        public virtual void SetMessageText(string text)
        {
            // A null or empty text hides the banner background; both text fields always receive
            // the same value.
            var _fogColor = string.IsNullOrEmpty(text);
            _bgText.gameObject.SetActive(!_fogColor);
            _bgText.text = text;
            _messageText.text = text;
        }

        public virtual void DestroyObj(GameObject obj)
        {
            if (obj != null)
            {
                // The object is deactivated first because Destroy takes effect only at the end of
                // the frame, so this makes it disappear immediately.
                obj.SetActive(false);
                GameObject.Destroy(obj);
                obj = null;
            }
        }

        public virtual void SetEffect(GameObject obj, Vector3 point)
        {
            // point is a viewport position, with x and y from 0 to 1 and z as the distance in
            // front of the camera; it is converted to world space and then into the AR camera's
            // local space before being set as obj's localPosition.
            Vector3 worldPoint = arCamera.ViewportToWorldPoint(point);
            obj.transform.localPosition = arCamera.transform.InverseTransformPoint(worldPoint);
        }
    }
}
