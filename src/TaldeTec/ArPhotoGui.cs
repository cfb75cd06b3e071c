/*
 * Runs an AR photo screen. It shows a sprite character in front of either the Vuforia AR camera or
 * a gyro-driven front camera, lets the user move and scale it and pick a character from a list,
 * and captures a screenshot for sharing. The GUI manager drives the lifecycle: Init wires UI
 * references and handlers, OnAppearStart opens the camera and builds the model parent, SetArgs
 * reads the explore id and starts the async loads, and Close tears it all down. GetData builds
 * _roleDatas, then DelayCreateModel creates the model and UpdateRoleTableView fills the list and
 * loads the chosen picture. _isFrontCamera decides which camera every placement, rotation and
 * capture step uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Common.SimpleClasses;
using DG.Tweening;
using FensaBex.Common;
using static FensaBex.Common.Delegates;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using UnityEngine;
using UnityEngine.UI;

//*AR拍照界面*

namespace TaldeTec
{
    /// <summary>
    /// AR拍照界面.拍摄.
    /// </summary>
    public class ArPhotoGui : BaseArScanGui
    {
        [SerializeField]
        private Texture2D[] _aniTexs;

        private const string SaveStr = "已保存";
        private const string UnSaveStr = "保存";
#pragma warning disable 414
        /// <summary>
        /// Prefab name that DelayCreateModel loads for every character; only the sprite on it
        /// changes when a different role is chosen.
        /// </summary>
        private string _modelDefaultPrefab = "linqiaozhi";

        /// <summary>
        /// Local offset of the model under the camera-aligned parent, so it sits 26 units along the
        /// camera's forward axis.
        /// </summary>
        private readonly Vector3 _modelPos = new Vector3(0, 0, 26);
        /// <summary>
        /// Anchored positions of the animation list when shown and when pushed off-screen;
        /// AniList_OnClick tells them apart by x being above 750.
        /// </summary>
        private readonly Vector3 _aniListInsidePos = new Vector2(101.78f, 265f);
        private readonly Vector3 _aniListOutsidePos = new Vector2(1334f, 188f);

        private ModelDisplay _modleDisplay;
        private GameObject _aniChooseBtnPrefab;
        private ScaleGesture _scaleGesture;
        private MoveGesture _moveGesture;

        private RectTransform _tableViewRect;
        private int _hightValue = 880;
        private Transform _aniBtnsParent;
        private GameObject _modelParentGo;
        private GameObject _curModelDisplayGo;
        private GameObject _helpViewGo;
        private Camera _arCamera;
        /// <summary>
        /// True while the gyro front camera is in use; every camera choice in capture, gestures and
        /// model placement branches on it, and Close resets it to false.
        /// </summary>
        private bool _isFrontCamera;
        /// <summary>
        /// Filled by GetData with owned roles first; the table view indexes it directly, so it must
        /// be set before UpdateRoleTableView runs.
        /// </summary>
        private List<RoleData> _roleDatas;

        private Vector2 _screenShotSize;
        private Texture2D _cameraTexture;
        private Texture2D _shareTexture;
        private GyroCamera _gyroCamera;
        /// <summary>
        /// Explore id of the selected role, starting from the opened id and updated on each
        /// accepted list click.
        /// </summary>
        private int _chooseExploreId;
        private RoleItem _curRoleItem;
        private SpriteRenderer _spriteRenderer;
        private Transform _extraCanvasParent;
        private GameObject _roleTableViewGo;
        private TableView _roleTableView;
        /// <summary>
        /// Item whose bound data matched the selected id when it was filled in, kept so its
        /// highlight can be updated once the user picks another role.
        /// </summary>
        private RoleItem _firstRoleItem;
        private Dir _dir;
        private Image _shareImage;
        private GameObject _shareView;
        private RectTransform _frameTransform;
        private SharePanel _sharePanel;
        private GameObject _button;
        private Text _time;
        private Image _userIcon;
        private Text _userName;
        private Text _address;

        public override void Init()
        {
            base.Init();
            // The root canvas size is reused as the capture rectangle, the output texture size and
            // the aspect ratio of the share frame.
            _screenShotSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
            _arCamera = CameraHelper.Instance.ArCamera;
            _extraCanvasParent = GameObject.Find("_MainRoot").transform;

            // Child objects are looked up by name through GameObjectRef, so renaming one in the
            // prefab breaks the matching lookup here.
            var helper = GetComponent<GameObjectRef>();
            _aniBtnsParent = helper["Content"].transform;
            _aniChooseBtnPrefab = helper["AniDisplayItem"];
            _tableViewRect = helper["TableView"].GetComponent<RectTransform>();
            _helpViewGo = helper["HelpView"];
            _shareView = helper["ShareView"];
            _button = helper["Bottom"];
            _frameTransform = helper["ShareFrame"].GetComponent<RectTransform>();
            _roleTableViewGo = helper["RoleView"];
            _dir = helper["Dir"].GetComponent<Dir>();
            _shareImage = helper["ShareImage"].GetComponent<Image>();
            _userName = helper["RoleName"].GetComponent<Text>();
            _time = helper["Time"].GetComponent<Text>();
            _address = helper["Address"].GetComponent<Text>();
            _userIcon = helper["RoleIcon"].GetComponent<Image>();

            EventTriggerListener.Get(helper["BackBtn"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(helper["CloseAniListBtn"]).OnClick += CloseAniList_OnClick;
            EventTriggerListener.Get(helper["HelpBtn"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(helper["AniBtn"]).OnClick += AniList_OnClick;
            EventTriggerListener.Get(helper["HelpViewBack"]).OnClick += CloseHelp_OnClick;
            EventTriggerListener.Get(helper["CutBtn"]).OnClick += Photo_OnClick;
            EventTriggerListener.Get(helper["ChangeCameraBtn"]).OnClick += ChangeCamera_OnClick;
            EventTriggerListener.Get(helper["EditorBtn"]).OnClick += EditorBtn_OnClick;

            // Registered here and removed in Close, so OnVuforiaPaused only reacts while this
            // screen is alive.
            Vuforia.VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);

            helper["AndroidIcon"].SetActive(true);
            helper["IosIcon"].SetActive(false);
        }
        /// <summary>
        /// Fills the share card: nickname, today's date as month and day, the user icon, and the
        /// place name only if the explore record is found; as an async void method its errors are
        /// not seen by the caller.
        /// </summary>
        private async void GetUserInfo(int exploreId)
        {
            var personalInfo = await PersonalInfoService.Instance.GetPersonalInfoNow();
            var explore = await RouteService.Instance.GetLocalExploreById(exploreId);
            _userName.text = personalInfo.Nickname;
            _time.text = DateTime.Now.Month + "月" + DateTime.Now.Day + "日";
            var icon = await ImageCacheService.Instance.GetUserIcon();
            UnityUtils.ChangeImageSprite(_userIcon, icon);
            if (explore != null)
                _address.text = explore.Name;

        }
        /// <summary>
        /// Writes the same flag into Unable on whichever gestures exist; FixedUpdate overwrites
        /// both values on every physics step from the help view's scale.
        /// </summary>
        private void MoveAndScale(bool isCan)
        {
            if (_scaleGesture != null)
            {
                _scaleGesture.Unable = isCan;
            }
            if (_moveGesture != null)
            {
                _moveGesture.Unable = isCan;
            }
        }

        #region 打开AR相机
        /// <summary>
        /// 打开AR相机.
        /// </summary>
        public override void OnAppearStart()
        {
            base.OnAppearStart();
            // The camera device and Vuforia are opened before InitModelParent and
            // ResetModelParentPos, and the parent must exist before ResetModelParentPos reads its
            // transform.
            OpenCameraDevice();
            GuiManager.Instance.Close("MainGui");
            GuiManager.Instance.Close("AllCollectsGui");
            GuiManager.Instance.Close("ShowFigureGui");
            InitModelParent();
            ResetModelParentPos();
        }

        #endregion

        public override void Open()
        {
            base.Open();
            this.Publish(new EnterArScanMode { BaseGui = this });
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // InitFrontCamera is async and not awaited, so _gyroCamera may still be null right
            // after this; code that touches it with _isFrontCamera true depends on it having
            // finished.
            CaptureScreens.InitSreenShotCanvas();
            InitFrontCamera();
            // args[0] must be a boxed int; an id of 0 is replaced with 19 before it is stored,
            // while Share_OnClick still passes the raw args[0].
            var expId = (int)args[0];
            if (expId == 0)
            {
                //默认屈原祠
                expId = 19;
            }
            _chooseExploreId = expId;
            GetData();
            GetUserInfo(expId);
        }

        /// <summary>
        /// Builds the role list: roles without ModelPictures are dropped, then an inner join on
        /// ExploreId keeps only roles that also appear in the ownership list, so a role missing
        /// there is not shown and an ExploreId listed twice gives two entries.
        /// </summary>
        private async void GetData()
        {
            //设置都可以显示的场景
            var canReset = await FigureService.Instance.GetRoles();
            var ableReset = canReset.Where(p => p.ModelPictures != null);
            var list = await FigureService.Instance.GetExploreHave();
            //设置当前已拥有的
            var haveModels = list;
            var results = ableReset.Join(haveModels, role => role.ExploreId, roleId => roleId.ExploreId,
                (role, roleId) =>
                {
                    var data = new RoleData
                    {
                        Pictures = role.ModelPictures.Split(',').ToList(),
                        ExploreId = role.ExploreId,
                        ModelIcon = role.ImageName,
                        IsHave = roleId.IsHave
                    };
                    return data;
                });
            //已经拥有的放在前面
            _roleDatas =
                (results.OrderBy(p => !p.IsHave)).ToList();

            // Model creation waits until the list is ready because DelayCreateModel ends by
            // filling the table from _roleDatas.
            DelayCreateModel();
        }

        protected override void Start()
        {
            base.Start();
            // The help view opens by itself only the first time, since the stored setting is set
            // to true before it is shown.
            FirstInArPhoto();
            // The one-second delay gives the camera time to settle before its rotation is copied
            // onto the model parent.
            StartCoroutine(RotateSceneAngle(1f));
        }
       
        private void FirstInArPhoto()
        {
            if (!SettingService.Instance.IsFirtInArPhoto)
            {
                SettingService.Instance.IsFirtInArPhoto = true;
                Help_OnClick(null);
            }
        }
        
        
        /// <summary>
        /// 旋转场景一定的角度
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        private IEnumerator RotateSceneAngle(float second)
        {
            yield return new WaitForSeconds(second);
            ResetModelParentAngle();
        }

        /// <summary>
        /// Destroys the model, the gyro camera object and the model parent, then closes the camera
        /// and Vuforia and drops the pause callback, so a later OnAppearStart and SetArgs start
        /// from fresh objects.
        /// </summary>
        public override void Close()
        {
            base.Close();
            if (_curModelDisplayGo != null)
            {
                Destroy(_curModelDisplayGo);
            }

            if (_gyroCamera != null)
            {
                Destroy(_gyroCamera.gameObject);
            }
            if (_modelParentGo != null)
            {
                Destroy(_modelParentGo);
            }
            _isFrontCamera = false;
            CaptureScreens.ReleaseScreenShotFrame();
            CloseCameraDevice();
            Vuforia.VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
            this.Publish(new ExitArScanMode { BaseGui = this });
        }

        #region 转发

        private void Cancle_OnClick(GameObject obj)
        {
            // Dropping both references lets the next capture start without a stale texture.
            _cameraTexture = null;
            _shareTexture = null;
        }

        private async void Share_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // ShareGui gets the captured texture and the unadjusted explore argument; its back
            // callback clears the textures through Cancle_OnClick.
            ShareGui gui = await GuiManager.Instance.OpenAsync<ShareGui>(_shareTexture, (int)args[0]);
            gui.BackCallback = () => Cancle_OnClick(null);
        }

        #endregion

        /// <summary>
        /// 关闭动画列表
        /// </summary>
        /// <param name="obj"></param>
        private void CloseAniList_OnClick(GameObject obj)
        {
            _tableViewRect.anchoredPosition = _aniListOutsidePos;
        }
        /// <summary>
        /// 打开动画列表
        /// </summary>
        /// <param name="obj"></param>
        private void AniList_OnClick(GameObject obj)
        {
            // Toggles by position: from outside at x 1334, which is above 750, the list moves
            // inside to x 101.78; from there, below 750, it moves back outside.
            _tableViewRect.anchoredPosition = _tableViewRect.anchoredPosition.x > 750f
                ? _aniListInsidePos
                : _aniListOutsidePos;
        }



        private void Help_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // The help view is shown and hidden by scale, not by activation; FixedUpdate reads
            // this scale to set the gestures' Unable flag.
            _helpViewGo.transform.localScale = Vector3.one;
        }

        private void CloseHelp_OnClick(GameObject obj)
        {
            _helpViewGo.transform.localScale = Vector3.zero;
        }

        private void Photo_OnClick(GameObject obj)
        {
            this.Publish(new TriggerCommonTaskEvent() { CommonTask = CommonTask.ArPhoto });
            StartCoroutine(StartCutPhoto());
        }

        /// <summary>
        /// Stops the Dir display, captures the active camera at canvas size, then after the end of
        /// the frame sizes the share frame to the capture's aspect ratio. For example, a 750 by
        /// 1334 canvas and a 600-wide frame give a ratio of about 1.779 and a height of about
        /// 1067.2, before the image is shown with the share panel.
        /// </summary>
        private IEnumerator StartCutPhoto()
        {
            AudioManager.Instance.PlayAudio("click");
            _dir.IsPlay = false;
            // The capture must use the camera that is live, since only one of the AR and gyro
            // cameras runs at a time.
            var cutCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;
            _shareTexture = CaptureScreens.CaptureCamera(cutCamera,
                new Rect(0, 0, _screenShotSize.x, _screenShotSize.y),
                new Vector2(_screenShotSize.x, _screenShotSize.y), false);
            yield return new WaitForEndOfFrame();
            if (_shareTexture != null)
            {
                var frameWidth = _frameTransform.sizeDelta.x;
                var ratio = (_screenShotSize.y / _screenShotSize.x);
                var frameHeight = frameWidth * ratio;
                _frameTransform.sizeDelta = new Vector2(frameWidth, frameHeight); ;
                UnityUtils.ChangeImageSprite(_shareImage, _shareTexture);
                CreateSharePanel();
                _shareView.SetActive(true);
            }
        }

        /// <summary>
        /// Switching to the front camera closes the AR device and Vuforia before starting the gyro
        /// camera, and the reverse order is used going back. The move gesture, Dir and model parent
        /// are then pointed at the new camera, and its rotation is copied after 0.8 seconds. This
        /// needs _gyroCamera to exist already.
        /// </summary>
        private void ChangeCamera_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            if (_curModelDisplayGo != null)
            {
                // Each camera switch puts the model back to its default 1.3 scale.
                _curModelDisplayGo.transform.localScale = new Vector3(1.3f, 1.3f, 1);
            }
            _isFrontCamera = !_isFrontCamera;
            if (_isFrontCamera)
            {
                CloseCameraDevice();
                _gyroCamera.Play();
            }
            else
            {
                _gyroCamera.Stop();
                OpenCameraDevice();
            }
            _moveGesture.MainCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;
            _dir.IsFrontCamera = _isFrontCamera;
            ResetModelParentPos();
            StartCoroutine(RotateSceneAngle(0.8f));
        }

        private async void InitFrontCamera()
        {
            // Created under _MainRoot without being shown; it only renders once ChangeCamera calls
            // Play.
            _gyroCamera = await GuiManager.Instance.CreateUIGameObject<GyroCamera>(_extraCanvasParent, false);
            _gyroCamera.Init(GyroCamera.GyroCameraType.Front);
            _dir.CarCamera = _gyroCamera.Main;
        }

        /// <summary>
        /// The first call builds the table's callbacks and list, and later calls only reload it
        /// with the current count; both paths then load the selected role's picture through
        /// FirstSetModel.
        /// </summary>
        private void UpdateRoleTableView()
        {
            if (_roleTableView == null)
            {
                _roleTableView = _roleTableViewGo.GetComponent<TableView>();
                _roleTableView.SetItemCallBack =
                    (o, i) =>
                    {
                        var item = o.GetComponent<RoleItem>();
                        item.SetData(_roleDatas[i], _chooseExploreId, _spriteRenderer);
                        // Item callbacks run as rows are bound, so _firstRoleItem ends up as the
                        // last bound row whose data matches the current selection.
                        if (_chooseExploreId == _roleDatas[i].ExploreId)
                        {
                            _firstRoleItem = item;
                        }
                    };
                _roleTableView.SetOnClickBack = (o, i) =>
                {
                    var item = o.GetComponent<RoleItem>();
                    // Click decides whether the pick is accepted; if it returns false the
                    // selection, highlights, scale and place name stay as they were.
                    if (!item.Click(item.ExpolreId)) return;
                    //取消之前的选中
                    _chooseExploreId = item.ExpolreId;
                    ResetFirstRoleItem(_chooseExploreId);

                    // Unity's bool conversion is false for a destroyed item, so a recycled or
                    // removed row is skipped.
                    if (_curRoleItem)
                    {
                        _curRoleItem.Choose(_chooseExploreId);
                    }
                    _curRoleItem = item;
                    // A new role always starts from the default gesture scale, and the share
                    // card's place name follows the new explore id.
                    _scaleGesture.ResetScale();
                    ChangeExploreName(_chooseExploreId);
                };

                _roleTableView.InitList(_roleDatas.Count);
            }
            else
            {
                _roleTableView.ReLoad(_roleDatas.Count, true, true);
            }
            FirstSetModel();
        }
        private async void ChangeExploreName(int exploreId)
        {
            var explore = await RouteService.Instance.GetLocalExploreById(exploreId);
            if (explore != null)
                _address.text = explore.Name;
        }
        /// <summary>
        /// Updates the row bound at setup to the new selection, then clears the reference so this
        /// happens only until the next matching bind sets it again.
        /// </summary>
        private void ResetFirstRoleItem(int exploreId)
        {
            if (_firstRoleItem != null)
            {
                _firstRoleItem.Choose(exploreId);
                _firstRoleItem = null;
            }
        }

        /// <summary>
        /// 初始化列表数据
        /// </summary>
        private async void FirstSetModel()
        {
            // A missing role or one without pictures only logs and leaves the current sprite
            // unchanged.
            var data = _roleDatas.Find(p => p.ExploreId == _chooseExploreId);
            if(data == null || data.Pictures==null)
            {
                print("chooseExploreId: "+_chooseExploreId+"  没有图");
                return;
            }
            // Only the first picture is shown; the sprite covers the whole texture with a centred
            // pivot and replaces the model's sprite.
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(data.Pictures[0]);
            var rect = new Rect(0, 0, texture.width, texture.height);
            var sp = Sprite.Create(texture, rect, new Vector2(.5f, .5f));
            _spriteRenderer.sprite = sp;
        }

        /// <summary>
        /// 刷新动画列表UI
        /// </summary>
        private void RefreshAniUiList()
        {
        }


        private void PlayAni_OnClick(GameObject obj)
        {
        }

        /// <summary>
        /// Both camera helpers are always switched together, so AR tracking runs only while the
        /// device camera is open.
        /// </summary>
        private void CloseCameraDevice()
        {
            CameraDeviceHelper.Instance.CloseCameraDevice();
            VuforiaInit.Instance.DisableVuforia();
        }
        private void OpenCameraDevice()
        {
            CameraDeviceHelper.Instance.OpenCameraDevice();
            VuforiaInit.Instance.EnableVuforia();
        }

        #region Vuforia

        /// <summary>
		/// Vuforia恢复时,关闭界面
		/// </summary>
		private void OnVuforiaPaused(bool paused)
        {
            // Only a resume, paused false, closes this screen and any open ShareGui; pausing does
            // nothing here.
            if (!paused)
            {
                GuiManager.Instance.Close(this);
                GuiManager.Instance.Close("ShareGui");
            }
        }


        #endregion

        private async void CreateSharePanel()
        {
            // The panel is built once and reused; its callbacks and shot rectangle are fixed at
            // first creation.
            if (_sharePanel == null)
            {
                _sharePanel = await GuiManager.Instance.CreateUIGameObject<SharePanel>(_button.transform, true);
                _sharePanel.HasReward = false;
                _sharePanel.OnShare = async () => true;
                _sharePanel.ShareCallback = () =>
                {
                };
                // Going back hides the share view and restarts the Dir display that StartCutPhoto
                // stopped.
                _sharePanel.BackAcion = () =>
                {
                    _shareView.SetActive(false);
                    _dir.IsPlay = true;
                };
                _sharePanel.HasWeiBo = false;
                // Centres the shot rectangle on the main canvas and lifts it 95 units; with a 750
                // by 1334 canvas and a 600 by 1067 frame this gives x 75 and y 228.5.
                var posX = ScreenUtils.MainCanvasSize.x * 0.5f - _frameTransform.sizeDelta.x * 0.5f;
                var posY = ScreenUtils.MainCanvasSize.y * 0.5f - _frameTransform.sizeDelta.y * 0.5f + 95f; //95是留给分享板的
                _sharePanel.ShotRect = new Rect(posX, posY, _frameTransform.rect.width,
                    _frameTransform.rect.height);
            }
        }
        #region 实现拖拽

        private void RefreshModelDisplayHandler()
        {
        }

        /// <summary>
        /// 要创建的模型
        /// </summary>
        private async void DelayCreateModel()
        {
            // The previous model is only hidden, not destroyed, before a new one is loaded; Close
            // destroys the current one.
            if (_curModelDisplayGo != null)
            {
                _curModelDisplayGo.SetActive(false);
            }

            var go = await ResourceService.Instance.LoadModelAsync(_modelDefaultPrefab);
            _curModelDisplayGo = go;
            // Needs _modelParentGo from OnAppearStart; parenting with worldPositionStays false
            // keeps the model relative to the camera-aligned parent.
            _curModelDisplayGo.transform.SetParent(_modelParentGo.transform, false);
            // The gestures act on this object and the BoxCollider gives it something to be hit on;
            // because they are added to each new model, the gesture fields always point at the
            // current one.
            _scaleGesture = _curModelDisplayGo.AddComponent<ScaleGesture>();
            _moveGesture = _curModelDisplayGo.AddComponent<MoveGesture>();
            _curModelDisplayGo.AddComponent<BoxCollider>();
            _curModelDisplayGo.transform.localPosition = _modelPos;
            _curModelDisplayGo.transform.localScale = Vector3.one;
            _spriteRenderer = _curModelDisplayGo.GetComponent<SpriteRenderer>();
            //刚进来时用的两个相机都可以，随便选择一个
            _moveGesture.MainCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;
            // The 1.3 scale set here is the same default that ChangeCamera restores.
            _curModelDisplayGo.transform.localScale = new Vector3(1.3f, 1.3f, 1);
            _dir.IsFrontCamera = _isFrontCamera;
            _dir.SetTarget(_curModelDisplayGo.transform);
            _dir.IsPlay = true;
            _curModelDisplayGo.SetActive(true);
            MoveAndScale(true);
            UpdateRoleTableView();
        }

        private void InitModelParent()
        {
            _modelParentGo = new GameObject("ARModelParent");
            _modelParentGo.transform.SetParent(_extraCanvasParent, false);
        }

        private void ResetModelParentPos()
        {
            // Moves the parent to the active camera's position, so the model's local offset places
            // it in front of that camera.
            _modelParentGo.transform.position = _isFrontCamera ? _gyroCamera.Main.transform.position : _arCamera.transform.position;
        }
        private void ResetModelParentAngle()
        {
            _modelParentGo.transform.eulerAngles = _isFrontCamera ? _gyroCamera.Main.transform.eulerAngles : _arCamera.transform.eulerAngles;
        }
        /// <summary>
        /// Runs every fixed step from FixedUpdate and copies the active camera's world rotation
        /// onto the model, so the sprite keeps facing that camera.
        /// </summary>
        private void UpdateModelAngle()
        {
            if (_curModelDisplayGo == null)
                return;

            _curModelDisplayGo.transform.eulerAngles = _isFrontCamera ? _gyroCamera.Main.transform.eulerAngles : _arCamera.transform.eulerAngles;
        }
      
        
        #region 编辑测试
        private void EditorBtn_OnClick(GameObject obj)
        {
            AudioManager.Instance.PlayAudio("click");
            // The editor button only plays a click and shows a hint message.
            this.Publish(new ShowHintCommand("暂未开放"));
        }
        #endregion
        #endregion
        /// <summary>
        /// On each physics step both gestures get Unable true whenever the help view is not at
        /// exactly unit scale, replacing what MoveAndScale set, and then the model is turned to
        /// face the camera.
        /// </summary>
        private void FixedUpdate()
        {
            if (_scaleGesture != null)
            {
                _scaleGesture.Unable = _helpViewGo.transform.localScale != Vector3.one;
            }

            if (_moveGesture != null)
            {
                _moveGesture.Unable = _helpViewGo.transform.localScale != Vector3.one;
            }
            UpdateModelAngle();
        }

        private void Back_OnClick(GameObject obj)
        {
            // Closing goes through the GUI manager, which leads to Close and its teardown.
            GuiManager.Instance.Close(this);
            AudioManager.Instance.PlayAudio("click");
        }
    }
}
