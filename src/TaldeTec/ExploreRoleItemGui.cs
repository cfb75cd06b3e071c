/*
 * Runs one AR "wake the role" encounter: a barrier and role model spawn in front of the AR camera,
 * the player flicks a ball at them, and a hit leads to a success screen, a screenshot, a result
 * panel and an optional scripted dialogue. StartInit is the entry point; it resolves UI
 * references, then OnStart loads the models asynchronously and InitData resets state and starts
 * the PickUpModel timeline. DragObject and CollisionObject callbacks drive the throw loop
 * (StartPressCallBack, PressCallBack, OnEndPressCallBack, HitSphere, ExitCallBack), which repeats
 * through WakeUpModel until the role is hit. Dialogue data arrives through an event published in
 * InitData, and each tap on the dialogue box advances one line via DialogDisplay until
 * EndModelEffect is called on the owning ExploreARGui.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using Random = UnityEngine.Random;

namespace TaldeTec
{
    public class ExploreRoleItemGui:uFrameComponent
    {
        /// <summary>
        /// Master drag switch set by SetDragValue; SetObjDrag can only enable dragging while this
        /// is true, so the exit popup keeps the ball locked regardless of the throw flow.
        /// </summary>
        private bool isDrag = true;

        #region Private Field

        /// <summary>
        /// Player info cached between dialogue lines so it is fetched at most once per result
        /// display; RoleInfo clears it.
        /// </summary>
        private PersonalInfoDto user;
        protected ExploreRoleView exploreRoleView;
        private GameObject _models;
        private GameObject _collectEventPlane;
        private GameObject _wakeUpEventPlane;
        private GameObject _successPlane;
        private GameObject _rolePlane;
        private GameObject _rolePlaneScale;
        private GameObject _dialogPlane;
        private GameObject _dialogRoles;
        private GameObject _dialogEffects;
        private GameObject _wakeUpEventBG;
        private GameObject _personModel;
        private GameObject _personCircleModel;
        private GameObject _personCircleXSModel;
        private GameObject _sphereModelARUI;
        private GameObject _sphereModelUI;
        private GameObject _sphereModel;
        private Animator _sphereModelUIAni;
        private Animator _sphereModelAni;
        private GameObject successRoleName;
        private Image _roleIcon;
        private Image _buildIcon;
        private Text _exploreTime;
        private GameObject _roleOkBtn;
        private Image _capture;
        private Text _roleName;
        private Text _roleContent;
        private Image _dialogBG;
        private Image _dialogContextBG;
        private GameObject _dialog;
        private Text _tagText;
        private GameObject _tag;
        private GameObject _dialogNameBG;
        private GameObject _dialogComeon;
        private GameObject _tip;

        private GameObject _roleModel;
        private GameObject _dialogRoleModel;

        /// <summary>
        /// Route and explore ids are forwarded in ExploreCompleteEvent_Send; the explore id also
        /// keys the dialogue request, the figure lookup and the explore event lookup.
        /// </summary>
        private int _routeId;
        private int _exploreId;
        /// <summary>
        /// Index of the next dialogue line to show; reset to 0 when the OK button is pressed and
        /// advanced by DialogDisplay.
        /// </summary>
        private int _curDialogNums;

        private ExploreRoleDto _roleItem;
        private List<ExploreRoleDialogDto> _roleDialogItems;

        private ExploreARGui _exploreARGui;
        /// <summary>
        /// Set by the map-refresh event and read by Close to decide whether to open the figure
        /// detail screen.
        /// </summary>
        private bool isComplete = false;
        /// <summary>
        /// Seconds counted by the ExploreTime interval while pause is false; shown on the result
        /// panel.
        /// </summary>
        private int exploreTime;
        private bool pause = false;

        public List<GameObject> RoleDialogs;

        private DragObject dragObject;

        private CollisionObject collisionObject;

        /// <summary>
        /// Timers borrowed for delayed background effects, kept so RemoveTimers can hand them back
        /// to TimerService.
        /// </summary>
        private List<Timer> timers;
        private FigureService _figureService;

        /// <summary>
        /// Ball positions in AR camera local space: startDragPosition is the resting spot the ball
        /// returns to, startLocalPosition is where the current throw is measured from, and
        /// prePosition is the position seen on the previous press callback.
        /// </summary>
        private Vector3 prePosition;
        private Vector3 startLocalPosition;
        private Vector3 startDragPosition;
        #endregion

        /// <summary>
        /// Entry point; Init must run before the ExploreRoleView field is used, because InitUI is
        /// what assigns exploreRoleView from the GameObjectRef.
        /// </summary>
        public void StartInit(ExploreARGui ExploreARGui,ExploreRoleDto roleItem,int routeId,int exploreId)
        {
            if (_figureService == null)
                _figureService = uFrameKernel.Container.Resolve<FigureService>();
            Init();
            _roleItem = roleItem;
            _routeId = routeId;
            _exploreId = exploreId;
            exploreRoleView._ExploreId = "" + _exploreId;
            _exploreARGui = ExploreARGui;
            OnStart();
        }

        /// <summary>
        /// Clears previously loaded resource objects, then wires UI references and event
        /// subscriptions; must precede OnStart since both read the fields set here.
        /// </summary>
        private  void Init()
        {
            GameOjbectTools.RemoveAllReourseGameObject();
            InitUI();
            InitEvent();
        }

        /// <summary>
        /// Looks up child objects by key from the GameObjectRef; the tip, the OK button and the
        /// dialogue context background all share OnClick, which tells them apart by identity.
        /// </summary>
        private void InitUI()
        {

            GameObjectRef goref = GetComponent<GameObjectRef>();
            _collectEventPlane = goref["CollectEvent"].gameObject;
            _wakeUpEventPlane = goref["WakeUpEvent"].gameObject;
            _successPlane = goref["SuccessPlane"].gameObject;
            _rolePlane = goref["RolePlane"].gameObject;
            _rolePlaneScale = goref["RolePlaneScale"].gameObject;
            _dialogPlane = goref["RoleDialogPlane"].gameObject;
            _dialogRoles = goref["DialogRoles"].gameObject;
            // The first child of DialogRoles is the speaker portrait reused for every dialogue
            // line, hidden until a line is shown.
            _dialogRoles.transform.GetChild(0).gameObject.SetActive(false);
            _dialogEffects = goref["RoleDialogEffect"].gameObject;
            exploreRoleView = goref["View"].GetComponent<ExploreRoleView>();
            _tip = goref["Tip"].gameObject;
            _tip.SetActive(false);
            EventTriggerListener.Get(_tip).OnClick += OnClick;
            _wakeUpEventBG = goref["WakeUpEventBG"].gameObject;
            _capture = goref["Capture"].GetComponent<Image>();
            _roleIcon = goref["RoleIcon"].GetComponent<Image>();
            _buildIcon = goref["BuildIcon"].GetComponent<Image>();
            _exploreTime = goref["Time"].GetComponent<Text>();
            _roleOkBtn = goref["OKBtn"];
            EventTriggerListener.Get(_roleOkBtn).OnClick += OnClick;
            _dialogBG = goref["DialogBG"].GetComponent<Image>();
            _dialogContextBG = goref["ContextBG"].GetComponent<Image>();
            _dialogContextBG.gameObject.SetActive(false);
            _dialog = goref["Dialog"].gameObject;
            _roleName = goref["RoleName"].GetComponent<Text>();
            _roleContent = goref["Content"].GetComponent<Text>();
            _tagText = goref["TagText"].GetComponent<Text>();
            _tag = goref["Tag"].gameObject;
            _dialogNameBG = goref["DialogNameBG"].gameObject;
            _dialogComeon = goref["RoleDialogComeon"].gameObject;

            EventTriggerListener.Get(_dialogContextBG.gameObject).OnClick += OnClick;

            _roleDialogItems = new List<ExploreRoleDialogDto>();
        }

        private void InitEvent()
        {
            // The receive event answers the request published in InitData and replaces the
            // dialogue list; DisposeWith ties both subscriptions to this component's lifetime.
            this.OnEvent<ExploreRoleDialogItemsEvent_Receive>().Subscribe(p =>
            {
                _roleDialogItems = p.RoleDialogItems;
            }).DisposeWith(this);
            this.OnEvent<RreshMapPointInfoEvent_Receive>().Subscribe(p =>
            {
                isComplete = true;
            }).DisposeWith(this);
        }

        /// <summary>
        /// Removes click handlers and the AR objects; when the encounter completed it looks up
        /// figures for this explore and opens FigureDetailGui with the first figure's id, or id 0
        /// when the lookup returns null.
        /// </summary>
        public async void Close()
        {
            EventTriggerListener.Get(_roleOkBtn).OnClick -= OnClick;
            EventTriggerListener.Get(_dialogComeon).OnClick -= OnClick;
            _exploreARGui.DestroyObj(_models);
            _exploreARGui.DestroyObj(_sphereModelARUI);

            if (isComplete)
            {
                int id = 0;
                var figures = await _figureService.GetFigureByExploreId(_exploreId);
                if (figures!=null)
                {
                    id = figures[0].Id;
                }
                var detailGui = await GuiManager.Instance.OpenAsync<FigureDetailGui>(id,_exploreId);
                detailGui.IsReadyToPlayEffect = true;
            }
        }

        /// <summary>
        /// Hides the dialogue and any role models without destroying them.
        /// </summary>
        public void CloseUI()
        {
            _dialog.gameObject.SetActive(false);
            if (_roleModel!=null)
            {
                _roleModel.gameObject.SetActive(false);
            }
            if (_dialogRoleModel!=null)
            {
                _dialogRoleModel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Timer starts before the models load, but InitData afterwards zeroes exploreTime, so the
        /// count effectively starts when the barrier timeline begins.
        /// </summary>
        async void OnStart()
        {
            ExploreTime();
            if (_roleItem != null)
            {
                // Awaited so InitData and PickUpModel only run once the role, barrier and ball
                // objects exist.
                await CreateModels();
            }
            InitData();
        }

        /// <summary>
        /// Resets counters and panels, hands back leftover effect timers, requests dialogue items
        /// for this explore, and starts the appearance timeline.
        /// </summary>
        private void InitData()
        {
            exploreTime = 0;
            pause = false;
            isComplete = false;
            RemoveTimers();
            timers = new List<Timer>();
            _collectEventPlane.SetActive(false);
            _wakeUpEventPlane.SetActive(false);
            _rolePlane.SetActive(false);
            _successPlane.SetActive(false);
            _dialogPlane.SetActive(false);
            _dialogEffects.SetActive(false);
            _dialog.gameObject.SetActive(true);
            _tip.SetActive(false);
            Publish(new ExploreRoleDialogItemsEvent_Send() { ExploreId = _exploreId });
            PickUpModel();
        }

        /// <summary>
        /// Tapping the dialogue box advances one line; the OK button on the result panel either
        /// ends straight away when the role has no introduction text or starts the introduction;
        /// the tip asks to confirm leaving.
        /// </summary>
        private void OnClick(GameObject obj)
        {
            if (obj==_dialogContextBG.gameObject)
            {
                StartDialogDisplay();
                DialogDisplay();
            }
            else if (obj == _roleOkBtn)
            {
                _rolePlane.SetActive(false);
                _curDialogNums = 0; 
                // A null, empty or whitespace-only introduction skips both the introduction and
                // the dialogue.
                if (_roleItem.Introduction == null || _roleItem.Introduction.Trim() == string.Empty)
                {
                    _exploreARGui.EndModelEffect();
                }
                else
                {
                    RoleDisplay();
                }
            }
            else if (obj == _tip)
            {
                // Drag is locked while the popup is up; OnCancleClose unlocks it and OnClose hands
                // control to ExploreARGui.
                SetDragValue(false);
                TipManager.Instance.ShowPop("好不容易探索到能量波动，就这么快走了?", "确定", "取消", OnClose, OnCancleClose);
            }
        }

        private void OnClose()
        {
            _exploreARGui.OnClose();
        }
        private void OnCancleClose()
        {
            SetDragValue(true);
        }

        /// <summary>
        /// Sets the master switch and applies it directly; does nothing before CreateModels has
        /// assigned dragObject.
        /// </summary>
        public void SetDragValue(bool isDrag)
        {
            if (dragObject!=null)
            {
                this.isDrag = isDrag;
                dragObject.EnableDrag = isDrag;
            }
        }

        /// <summary>
        /// Requests drag on or off for the throw flow, gated by the master switch: SetObjDrag(true)
        /// after SetDragValue(false) still leaves drag disabled.
        /// </summary>
        public void SetObjDrag(bool isDrag)
        {
            if (dragObject!=null)
            {
                dragObject.EnableDrag = isDrag && this.isDrag;
            }
        }

        /// <summary>
        /// Tells ExploreARGui whether to guide the player toward the role model; clearing it also
        /// clears the target model.
        /// </summary>
        private void OpenArraw(bool isOpen)
        {
            if (_exploreARGui==null)
            {
                return;
            }
            _exploreARGui.isArraw = isOpen;
            _exploreARGui.exploreModel = isOpen?_roleModel:null;
        }

        private void OpenTip(bool isOpen)
        {
            _tip.SetActive(isOpen);
        }

        /// <summary>
        /// Adds one to exploreTime each second while pause is false; the interval is bound to this
        /// gameObject.
        /// </summary>
        private void ExploreTime()
        {
            exploreTime = 0;
            pause = false;
            Tools.Interval(1, () =>
            {
                if (!pause)
                {
                    exploreTime++;
                }
            },gameObject);
        } 
        /// <summary>
        /// Converts a viewport point (x, y in 0..1, z as distance) into AR camera local space;
        /// because the AR ball is parented to the camera, the result can be used directly as its
        /// localPosition.
        /// </summary>
        public Vector3 ViewPointToLoaclPos(Vector3 viewPoint)
        {
            Vector3 vpOnWorld = _exploreARGui.arCamera.ViewportToWorldPoint(viewPoint);
            return _exploreARGui.arCamera.transform.InverseTransformPoint(vpOnWorld);
        }

        /// <summary>
        /// Maps an AR world point through the shared viewport onto the UI camera so the UI ball
        /// overlays the AR ball; it moves _sphereModelUI as a side effect and returns the new
        /// position.
        /// </summary>
        public Vector3 ARUIToLoaclUIPos(Vector3 worldPoint)
        {
            Vector3 viewPoint= _exploreARGui.arCamera.WorldToViewportPoint(worldPoint);
            Vector3 vpOnUIWorld = CameraHelper.Instance.UiCamera.ViewportToWorldPoint(viewPoint);
            return  _sphereModelUI.transform.position = vpOnUIWorld;
        }

        /// <summary>
        /// Sets only the alpha of every Anima2D sprite mesh under the object, keeping RGB; a null
        /// object is ignored.
        /// </summary>
        void ChangeObjAphla(GameObject ob,float aphla)
        {
            if (ob==null)
            {
                return;
            }
            Anima2D.SpriteMeshInstance[] sps = ob.transform.GetComponentsInChildren<Anima2D.SpriteMeshInstance>();

            for (int i = 0; i < sps.Length; i++)
            {
                Color co = sps[i].color;
                sps[i].color = new Vector4(co.r,co.g,co.b,aphla);
            }
        }

        /// <summary>
        /// Builds the scene once per encounter: the model root under exploreEventRoot, the role
        /// under a randomly placed person anchor, two barrier rings, and three linked balls
        /// (physics, AR-dragged, UI overlay).
        /// </summary>
        private async Task CreateModels()
        {
            if (_models ==null)
            {
                _models = Instantiate(GetComponent<GameObjectRef>()["ExploreRoleModels"]).gameObject;
                _models.transform.SetParent(_exploreARGui.exploreEventRoot.transform,false);
                // Root sits 13 units ahead and 6 down in the explore root's space; HitSphere's
                // z-force window is computed from this z.
                _models.transform.localPosition = new Vector3(0,-6,13);
            }

            _personModel = _models.transform.Find("person").gameObject;
            // Integer Random.Range excludes the upper bound, so the person's x is one of -5
            // through 4.
            _personModel.transform.localPosition= new Vector3(Random.Range(-5,5),2,0);
            _roleModel = await GameOjbectTools.RourseGameObjectLocal(_roleItem.ModelName, _personModel.transform, Vector3.zero, false);
            UIDepth u = _roleModel.GetComponent<UIDepth>();
            if (u == null)
            {
                u = _roleModel.AddComponent<UIDepth>();
                // Added only when the model lacks one, giving it order 10 as a non-UI object.
                u.order = 10;
                u.isUI = false;
            }

            _personCircleModel = await GameOjbectTools.RourseGameObject("pingzhang",
                _personModel.transform, _roleModel.transform.position - Vector3.forward * 0.1f, true);
            _personCircleXSModel = await GameOjbectTools.RourseGameObject("pingzhang_xs",
                _personModel.transform, _roleModel.transform.position - Vector3.forward * 0.1f, false);
            // The ball objects are looked up and reparented only on the first build, since
            // reparenting moves them out from under _models.
            if (_sphereModel==null)
            {
                _sphereModel = _models.transform.Find("Sphere").gameObject;
                _sphereModelAni = _sphereModel.transform.Find("shijianqiu/shijianqiu").GetComponent<Animator>();
            }
            if (_sphereModelARUI==null)
            {
                _sphereModelARUI = _models.transform.Find("SphereARUI").gameObject;
                // Parented to the AR camera so the draggable ball stays fixed on screen as the
                // device moves.
                _sphereModelARUI.transform.SetParent(_exploreARGui.arCamera.transform,false);
            }
            if (_sphereModelUI==null)
            {
                _sphereModelUI = _models.transform.Find("SphereUI").gameObject;
                _sphereModelUI.transform.SetParent(transform.GetChild(1).transform, false);
                _sphereModelUI.transform.localRotation = Quaternion.identity;
                _sphereModelUIAni = _sphereModelUI.transform.Find("shijianqiu/shijianqiu").GetComponent<Animator>();
                // Placed under this component's second child as its first sibling so it renders
                // behind sibling UI.
                _sphereModelUI.transform.SetAsFirstSibling();
            }
            // Viewport (0.5, 0.1, 5.5) means horizontally centred, 10% up from the bottom, 5.5
            // units in front of the camera; this becomes the ball's resting position.
            _sphereModelARUI.transform.localPosition = ViewPointToLoaclPos(new Vector3(0.5f, 0.1f, 5.5f));
            startDragPosition = ViewPointToLoaclPos(new Vector3(0.5f, 0.1f, 5.5f));
            dragObject = _sphereModelARUI.GetComponent<DragObject>();
            if (dragObject==null)
            {
                dragObject = _sphereModelARUI.AddComponent<DragObject>();
            }
            dragObject.StartPressCallBack += StartPressCallBack;
            dragObject.PressCallBack += PressCallBack;
            dragObject.EndPressCallBack += OnEndPressCallBack;
            collisionObject = _sphereModel.GetComponent<CollisionObject>();
            if (collisionObject == null)
            {
                collisionObject = _sphereModel.AddComponent<CollisionObject>();
            }
            collisionObject.ExitCallBack += ExitCallBack;
        }

        /// <summary>
        /// Appearance timeline: barrier sound at 0.3 s, barrier ring at 1 s, and the role plus
        /// throwable ball at 2 s.
        /// </summary>
        private void PickUpModel()
        {
            Tools.Delay(0.3f,()=> { AudioManager.Instance.PlayAudio("barrier_appear"); },gameObject);
            Tools.Delay(1f, () =>
            {
                _personCircleModel.SetActive(true);
            }, gameObject);
            Tools.Delay(2f, WakeUpModel, gameObject);
        }

        /// <summary>
        /// Prepares for a throw: shows the role, tip and guidance, parks the physics ball kinematic
        /// at y -10000 so it cannot collide, resets the AR ball to its rest spot and enables drag
        /// and collision. Also used to re-arm after a missed throw.
        /// </summary>
        private void WakeUpModel()
        {
            var au = AudioManager.Instance.PlayAudio("barrier_standby");
            au.SetLoop(true);
            _roleModel.SetActive(true);
            OpenTip(true);
            OpenArraw(true);
            _sphereModelUIAni.Play("sjq");
            _sphereModelAni.Play("sjq");
            _sphereModel.GetComponent<Rigidbody>().isKinematic = true;
            _sphereModel.transform.localPosition= new Vector3(0,-10000,0);      
            _sphereModelARUI.transform.localPosition = startDragPosition;
            _sphereModelARUI.SetActive(true);
            _wakeUpEventPlane.SetActive(true);
            _wakeUpEventBG.SetActive(true);
            SetObjDrag(true);
            collisionObject.EnableCollsion = true;
        }

        /// <summary>
        /// Starting a drag records both the rest spot and the throw origin at the ball's current
        /// position, and shows the selection effect.
        /// </summary>
        private void StartPressCallBack(string name)
        {
            if (name == _sphereModelARUI.name)
            {
                AudioManager.Instance.PlayAudio("ball_sellection");
                startDragPosition = startLocalPosition = _sphereModelARUI.transform.localPosition;
                _wakeUpEventBG.SetActive(false);
                _sphereModelUIAni.Play("sjq_xz");
                _sphereModelARUI.transform.Find("shijianqiu/shijianqiu/shijianqiu/shijianqiu1/shijianqiu_xz").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// When two consecutive press callbacks report the same position the ball is resting, so
        /// the throw origin moves there; the throw is then measured from the last pause rather than
        /// from where the drag began.
        /// </summary>
        private void PressCallBack(string name)
        {
            if (name == _sphereModelARUI.name)
            {
                Vector3 v3 = _sphereModelARUI.transform.localPosition;
                if (prePosition==v3)
                {
                    startLocalPosition = v3;
                }
                prePosition = v3;
            }
        }

        /// <summary>
        /// Decides between throwing and snapping back; releasing exactly at the rest spot is
        /// treated as a tap and leaves the ball where it is with drag still enabled.
        /// </summary>
        private void OnEndPressCallBack(string name)
        {
            _sphereModelAni.Play("sjq");
            _sphereModelUIAni.Play("sjq");
            _sphereModelARUI.transform.Find("shijianqiu/shijianqiu/shijianqiu/shijianqiu1/shijianqiu_xz").gameObject.SetActive(false);
            if (name == _sphereModelARUI.name)
            {
                var endLocaPosition = _sphereModelARUI.transform.localPosition;
                var distance = Vector3.Distance(startLocalPosition, endLocaPosition);
                if (endLocaPosition ==startDragPosition)
                {
                    return;
                }
                SetObjDrag(false);
                // A throw needs a distance over 0.252 (distance / 2.52 > 0.1) and an upward move.
                // Example: origin y 0, end y 0.3 gives 0.119 and throws with rate 0.075; end y 0.2
                // gives 0.079 and snaps back.
                if (distance/2.52f > 0.1f && endLocaPosition.y>startLocalPosition.y)
                {
                    // Clearing isCollision lets ExitCallBack handle the first contact of this
                    // throw; the physics ball takes over at the AR ball's world position.
                    isCollision = false;
                    collisionObject.EnableCollsion = true;
                    _sphereModelARUI.SetActive(false);
                    _sphereModel.SetActive(true);
                    _sphereModel.transform.position = _sphereModelARUI.transform.position;
                    HitSphere(endLocaPosition, distance / 4);
                }
                else
                {
                    _sphereModelARUI.transform.localPosition = startDragPosition;

                    _sphereModelUIAni.Play("sjq_th");
                    AudioManager.Instance.PlayAudio("ball_back");
                    // After a rejected throw the rest spot is restored and WakeUpModel re-enables
                    // drag 0.5 s later.
                    Tools.Delay(0.5f,()=> {WakeUpModel();},gameObject);
                }

            }
        }

        /// <summary>
        /// Turns the drag into an impulse on the physics ball: direction from the change in
        /// normalized positions, rotated into world space by the AR camera, scaled by forceCoef.
        /// </summary>
        private void HitSphere(Vector3 endLoaclPosition,float rate=0.1f)
        {
            AudioManager.Instance.StopAudio("barrier_standby");
            AudioManager.Instance.PlayAudio("ball_throw");
            Rigidbody g = _sphereModel.GetComponent<Rigidbody>();
            g.isKinematic = false;
            var _v2 = endLoaclPosition.normalized-startLocalPosition.normalized;
           
            var a = Mathf.Clamp(60,75,60*(1+rate));
            var arcs = Mathf.Deg2Rad * a;
            Vector3 direction = new Vector3(_v2.x, _v2.y/arcs, _v2.y);
           
            Vector3 s1 = _exploreARGui.arCamera.transform.rotation *direction;
            Vector3 force = s1 * forceCoef;
            // The force z is kept within ±3 of the gap between the model root's z and the ball's z
            // by scaling the whole vector, so direction is kept. Example: gap 13 - 5.5 = 7.5 gives
            // 4.5..10.5; a force.z of 50 is scaled by 0.21.
            const float maxZ = 3;
            float minZForce = _models.transform.localPosition.z-_sphereModelARUI.transform.localPosition.z-maxZ;
            float maxZForce = _models.transform.localPosition.z - _sphereModelARUI.transform.localPosition.z + maxZ;
            if (force.z>maxZForce)
            {
                force*= maxZForce/ force.z;
            }
            if (force.z < minZForce)
            {
                force *= minZForce / force.z;
            }
            // Vertical force uses gravityCoef, matching the strengthened gravity in Update;
            // horizontal and depth parts are further damped by 0.7.
            g.AddForce(new Vector3(force.x*gravityCoef*0.7f,force.y*gravityCoef,force.z * gravityCoef*0.7f),ForceMode.Impulse);

        }

        private float forceCoef = 50;

        private float gravity = -9.8f;
        private float gravityCoef = 3;

        /// <summary>
        /// Gravity is rewritten every frame to -9.8 × 3 = -29.4; the UI ball mirrors the AR ball's
        /// active state and screen position, and the success name label tracks 0.15 viewport units
        /// below the role.
        /// </summary>
        void Update()
        {
            Physics.gravity = new Vector3(0,gravity * gravityCoef, 0);
            if (_sphereModelARUI != null && _sphereModelUI != null)
            {
                if (_sphereModelARUI.gameObject.activeSelf != _sphereModelUI.gameObject.activeSelf)
                {
                    _sphereModelUI.gameObject.SetActive(_sphereModelARUI.gameObject.activeSelf);
                }
            
                ARUIToLoaclUIPos(_sphereModelARUI.transform.position);
            }

            if (successRoleName!=null&&successRoleName.activeSelf)
            {
                var viewPoint = _exploreARGui.arCamera.WorldToViewportPoint(_roleModel.transform.position);
                var vpOnWorld = CameraHelper.Instance.UiCamera.ViewportToWorldPoint(viewPoint+new Vector3(0,-0.15f,0));
                successRoleName.transform.position = vpOnWorld;
            }
        }





        /// <summary>
        /// Marks that the current throw has already registered a contact, so later exits are
        /// ignored until the next throw resets it.
        /// </summary>
        private bool isCollision;

        /// <summary>
        /// On the first contact of a throw, a hit on the role plays the barrier break and schedules
        /// ExploreSuccess after 2 s; any other contact freezes the ball, returns it to the rest
        /// spot after 1 s and re-arms via WakeUpModel after 2 s.
        /// </summary>
        private void ExitCallBack(string name)
        {
            if (!isCollision)
            {
                SetObjDrag(false);
                isCollision = true;
                if (_roleModel.name == name)
                {
                    _personCircleModel.gameObject.SetActive(false);
                    _personCircleXSModel.gameObject.SetActive(true);
                    AudioManager.Instance.PlayAudio("barrier_disappear");
                    _sphereModel.SetActive(false);
                    Tools.Delay(2, ExploreSuccess, gameObject);
                    collisionObject.EnableCollsion = false;
                }
                else
                {
                    Rigidbody g = _sphereModel.GetComponent<Rigidbody>();
                    g.isKinematic = true;

                    _sphereModelAni.Play("sjq_tq");

                    Tools.Delay(1, () =>
                    {
                        _sphereModelARUI.transform.localPosition = startDragPosition;
                        _sphereModelARUI.SetActive(true);
                        _sphereModelUI.SetActive(true);
                        _sphereModelUIAni.Play("sjq_th");
                        AudioManager.Instance.PlayAudio("ball_back");
                    },gameObject);
                    Tools.Delay(2, () => { WakeUpModel(); }, gameObject);
                }
            }
        }

        /// <summary>
        /// Shows the success panel, loads an effect on the role and a name label, publishes
        /// completion and task events, then starts the screenshot.
        /// </summary>
        private async void ExploreSuccess()
        {
            AudioManager.Instance.PlayAudio("wake_succeed");
            OpenArraw(false);
            _sphereModel.SetActive(false);
            _wakeUpEventPlane.SetActive(false);
            _successPlane.SetActive(true);

            GameObject gs = await GameOjbectTools.RourseGameObjectLocal(
                "hx_zi",
                _roleModel.transform, new Vector3(0, 0, -6.5f));

            // Sets local scale to the inverse of the parent's world x scale so the effect appears
            // at world scale 1; a parent lossy scale of 0.5 gives a local scale of 2.
            float scale = 1;
            float localScale = gs.transform.parent.lossyScale.x;
            var finalScale = scale / localScale;
            gs.transform.localScale = Vector3.one * finalScale;

           var rnY =  await GameOjbectTools.RourseGameObjectLocal(
                "RoleName",
                _successPlane.transform, new Vector3(0, 0, 0));

            successRoleName = rnY;
            successRoleName.transform.localScale = Vector3.one;

            // The role name is written into two Text components in the label prefab, the direct
            // child and a nested one.
            successRoleName.transform.GetChild(0).GetComponent<Text>().text = _roleItem.Name;
            successRoleName.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = _roleItem.Name;
            
            Publish(new ExploreCompleteEvent_Send() { ExploreId = _exploreId,RouteId = _routeId});
            Publish(new TriggerCommonTaskEvent() { CommonTask = CommonTask.Bead });
            StartShot();
        }

        /// <summary>
        /// Captures the full screen across cameras; FinishShot receives the texture.
        /// </summary>
        private void StartShot()
        {
            Rect _maengeRt = new Rect {x = 0, y = 0, width = Screen.width, height = Screen.height};
            CaptureScreenService.Instance.SetScreenShotMultiCamera(_maengeRt, FinishShot);
        }

        /// <summary>
        /// Shows the screenshot and opens the result panel 2 s later.
        /// </summary>
        private void FinishShot(Texture2D t2d)
        {
            _capture.ChangeImageSprite(t2d);
            Tools.Delay(2, RoleInfo, gameObject);
        }

        /// <summary>
        /// Tears down the AR scene and camera, pops the result panel in from scale zero over 0.5 s,
        /// loads building and role icons, then freezes the timer and shows the elapsed seconds.
        /// </summary>
        private async void RoleInfo()
        {
            this.user = null;
            _exploreARGui.DestroyObj(this.successRoleName);
            this.successRoleName = null;
            _exploreARGui.DestroyObj(_roleModel);
            _exploreARGui.DestroyObj(_sphereModelARUI);
            _exploreARGui.DestroyObj(_models);
            _exploreARGui.CloseCameraDevice();
            _successPlane.SetActive(false);
            _rolePlaneScale.transform.localScale=Vector3.zero;
            _rolePlane.SetActive(true);
            AudioManager.Instance.PlayAudio("explore_succeed");
            _rolePlaneScale.transform.DOScale(Vector3.one, 0.5f);

            var exploreEvent = await ExploreEventService.Instance.GetExploreEventByExploreId(_exploreId);
            await ServiceTools.ShowIcon(_buildIcon, exploreEvent.BuildImage);
            await ServiceTools.ShowIcon(_roleIcon, _roleItem.ImageName);

            // Setting pause stops further increments, so the shown time also covers the icon
            // loading above.
            pause = true;
            _exploreTime.text = exploreTime.ToString();
            _buildIcon.transform.GetChild(0).GetComponent<Text>().SetTextomit(exploreEvent.Name,6);
            _roleIcon.transform.GetChild(0).GetComponent<Text>().SetTextomit(_roleItem.Name, 6);
        }

        /// <summary>
        /// Introduction sequence. Each PrependInterval adds to the leading delay rather than
        /// spacing the callbacks, so there is 1.9 s of delay, the 2 s fade and 0.3 s slide, then
        /// the text and role callbacks together, a 0.3 s name shrink from scale 2, then the tag and
        /// "come on" callbacks together.
        /// </summary>
        private async void RoleDisplay()
        {
            _dialogComeon.SetActive(false);
            _dialogNameBG.SetActive(false);
            _dialogBG.gameObject.SetActive(false);
            _tag.SetActive(false);
            _tagText.text = string.Empty;
            _roleName.text = string.Empty;
            _roleContent.text = string.Empty;

            if (!string.IsNullOrEmpty(_roleItem.DialogBG))
            {
                await ServiceTools.ShowIcon(_dialogBG, _roleItem.DialogBG);
            }

            // Alpha starts at 0 so DOFade can take it to 1.
            _dialogBG.color = new Vector4(_dialogBG.color.r, _dialogBG.color.g, _dialogBG.color.b, 0);

            Sequence sq = DOTween.Sequence();

            sq.Append(_dialogBG.DOFade(1, 2f)).Append(_dialog.transform.DOLocalMoveY(0, 0.3f));
            sq.PrependInterval(0.3f).AppendCallback(() =>
            {
                _dialogBG.gameObject.SetActive(true);
                _dialogContextBG.gameObject.SetActive(true);
                _roleContent.text = _roleItem.Introduction;
            });
            sq.PrependInterval(0.8f).AppendCallback(() =>
            {
                CreateRole();
                _roleName.transform.localScale = Vector3.one * 2;
                _roleName.text = _roleItem.Name;
            });
            sq.Append(_roleName.transform.DOScale(1, 0.3f));
            sq.PrependInterval(0.3f).AppendCallback(() =>
            {
                _tag.SetActive(true);
                _tagText.text = _roleItem.Tag;
            });
            sq.PrependInterval(0.5f).AppendCallback(() =>
            {
                _dialogComeon.SetActive(true);
            });
        }

        /// <summary>
        /// Reloads the role model as a UI-layer object (layer 5) next to the dialogue portraits,
        /// scaled up 60 times, and plays its introduction animation when one is set.
        /// </summary>
        private async void CreateRole()
        {
            _roleModel = await GameOjbectTools.RourseGameObjectLocal(_roleItem.ModelName, _dialogRoles.transform.parent,Vector3.zero);
            _roleModel.name = "Role";
            _roleModel.SetLayer(5);
            _roleModel.transform.localScale = new Vector3(60,60,60);
            if (!string.IsNullOrEmpty(_roleItem.IntroductionAnination))
            {
                _roleModel.transform.GetChild(0).GetComponent<Animator>().Play(_roleItem.IntroductionAnination);
            }
        }

        /// <summary>
        /// Switches from the introduction to dialogue mode: hides the role model and tag and shows
        /// the name plate and effect layer.
        /// </summary>
        private void StartDialogDisplay()
        {
            _roleName.text = string.Empty;
            _tag.SetActive(false);
            _roleModel.SetActive(false);
            _dialogNameBG.SetActive(true);
            _dialogEffects.SetActive(true);
            _dialogRoles.transform.GetChild(0).gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the line at _curDialogNums and advances it; once past the last index, or straight
        /// away for an empty list, the dialogue ends through EndModelEffect.
        /// </summary>
        private void DialogDisplay()
        {
            if (_curDialogNums > _roleDialogItems.Count-1)
            {
                _exploreARGui.EndModelEffect();
                return;
            }
            _dialogRoles.transform.GetChild(0).gameObject.SetActive(false);
            DialogInitBack(_roleDialogItems[_curDialogNums]);
            _curDialogNums++;
        }

        /// <summary>
        /// Lays out one line: RoleId 0 is the role speaking on the left with its own name; any
        /// other id is the player side on the right with the player's nickname.
        /// </summary>
        private async void DialogInitBack(ExploreRoleDialogDto data)
        {
           Image _roleImage = _dialogRoles.transform.GetChild(0).GetComponent<Image>();
            // Captured before any await, because DialogDisplay increments _curDialogNums as soon
            // as this method first yields.
            int dialogIndex = _curDialogNums;
            SetDialogAffects(_roleDialogItems[_curDialogNums].Content,_roleDialogItems[_curDialogNums].ContextAffects);
            if (data.RoleId == 0)
            {
                _dialogNameBG.transform.localPosition = new Vector3(-210, -307, 0);
                _dialogNameBG.transform.Find("DialogName").GetComponent<Text>().text = _roleItem.Name;
                _roleImage.transform.localPosition = new Vector3(-60, -270, 0);
                await ServiceTools.ShowIcon(_roleImage, _roleDialogItems[_curDialogNums].RoleImageName);
            }
            else
            {
                // The portrait name gets the id inserted before the extension, so an image
                // "face.png" with id 3 becomes "face_3.png"; RoleId -1 uses the player's own role
                // id.
                string[] s = _roleDialogItems[_curDialogNums].RoleImageName.Split('.');
                if (user == null)
                {
                    user = await PersonalInfoService.Instance.GetPersonalInfo();
                }
                // If player info cannot be loaded the line is left without portrait or background
                // effects.
                if (user == null)
                {
                    return;
                }
                if (data.RoleId == -1)
                {
                    await ServiceTools.ShowIcon(_roleImage, s[0] + "_" + user.RoleId + "." + s[1]);
                }
                else
                {
                    await ServiceTools.ShowIcon(_roleImage, s[0] + "_" + data.RoleId + "." + s[1]);
                }
                _dialogNameBG.transform.localPosition = new Vector3(210, -307, 0);
                _dialogNameBG.transform.Find("DialogName").GetComponent<Text>().text = user.Nickname;
                _roleImage.transform.localPosition = new Vector3(360, -270, 0);
            }
            _roleImage.gameObject.SetActive(true);
            if (_roleDialogItems!=null)
            {
                if (_roleDialogItems.Count> dialogIndex)
                {
                    ChangeBGEffect(data.Effects);
                }
                else
                {
                    Debug.LogWarningFormat("_roleDialogItems.Coun={0},_curDialogNums={1}",_roleDialogItems.Count, _curDialogNums);
                }

            }
            else
            {
                Debug.LogWarning("_roleDialogItems is null!!");
            }
        }

        private string[] dialogs;
        private string[] dialogContexts;
        private int indexDialog;
        private int dialogLength;
        /// <summary>
        /// With no effect string the whole text is shown at once; otherwise the text and effect are
        /// both split on '|', and each effect segment "a,b" drives a reveal timer for the text
        /// segment with the same index.
        /// </summary>
        private void SetDialogAffects(string context,string affects)
        {
            if (string.IsNullOrEmpty(affects))
            {
                _roleContent.text = context;
            }
            else
            {
                dialogs = affects.Split('|');
                dialogContexts = context.Split('|');
                indexDialog = 0;
                UpdateDialogAffect();
            }
        }
        /// <summary>
        /// Parses the segment's two numbers and borrows a timer from them; each tick and its
        /// completion are routed to the handlers below.
        /// </summary>
        private void UpdateDialogAffect()
        {
            var s = dialogs[indexDialog].Split(',');
            int intervalValue= int.Parse(s[0]);
            float frequncy= float.Parse(s[1]);
            roleContextTimer= TimerService.Instance.BorrowTimer(frequncy, intervalValue);
            roleContextTimer.Play();
            roleContextTimer.onTimer = OnRoleContextTimer;
            roleContextTimer.onTimerComplete = OnRoleContextTimerComplete;
        }

        /// <summary>
        /// Shows the previous segment in full followed by the first count characters of the current
        /// one. Example: text "Hello|World" on segment 1 with count 3 shows "HelloWor".
        /// </summary>
        private void OnRoleContextTimer()
        {
            string s = string.Empty;
            if (indexDialog>=1)
            {
                s = dialogContexts[indexDialog - 1];
            }
            _roleContent.text = s + dialogContexts[indexDialog].Substring(0, roleContextTimer.count);

        }
        /// <summary>
        /// Chains to the next segment until the last effect segment has run.
        /// </summary>
        private void OnRoleContextTimerComplete()
        {
            if (indexDialog+1<dialogs.Length)
            {
                indexDialog++;
                UpdateDialogAffect();
            }
        }

        private Timer roleContextTimer;

       /// <summary>
       /// Spawns background effects from '|'-separated entries "name,animation,wait,x,y": a wait of
       /// 0 or less spawns at once, otherwise a one-shot timer of that length spawns it. Example:
       /// "fx,play,0.5,100,-50" spawns fx at (100, -50) after 0.5 s and plays "play".
       /// </summary>
       private async void ChangeBGEffect(string info)
        {
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            List<string> list = new List<string>(info.Split('|'));
            for (int i = 0; i < list.Count; i++)
            {
               
                List<string> effs = new List<string>(list[i].Split(','));
                string name = effs[0];
                string animation = effs[1]; 
                float wait = float.Parse(effs[2]);
                int posX = int.Parse(effs[3]);
                int posY = int.Parse(effs[4]);
                if (wait<=0)
                {
                 var go= await GameOjbectTools.RourseGameObjectLocal(name, _dialogEffects.transform, new Vector3(posX, posY, 0));
                    go.transform.localScale = Vector3.one * 100* ScreenUtils.screenLocalScale;
                    go.GetComponent<Animator>().Play(animation);
                }
                else
                {
                    // Each delayed timer is kept in timers so InitData's RemoveTimers can return
                    // it.
                    Timer timer= TimerService.Instance.BorrowTimer(wait, 1);
                    timers.Add(timer);
                    timers[timers.Count - 1].onTimer += async () =>
                    {
                        var go = await GameOjbectTools.RourseGameObjectLocal(name, _dialogEffects.transform, new Vector3(posX, posY, 0));
                        go.transform.localScale = Vector3.one * 100 * ScreenUtils.screenLocalScale; go.GetComponent<Animator>().Play(animation);
                    };
                    timer.Play();
                }
       
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift entries still to be visited; null entries are
        /// skipped and stay in the list.
        /// </summary>
        void RemoveTimers()
        {
            if (timers==null)
            {
                return;
            }
            for (int i = timers.Count - 1; i>=0; i--)
            {
                if (timers[i]!=null)
                {
                    TimerService.Instance.ReturnTimer(timers[i]);
                    timers[i] = null;
                    timers.RemoveAt(i);
                }
            }
        }
    }
}
