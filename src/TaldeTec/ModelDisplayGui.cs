/*
 * Runs an AR screen that shows one character model in front of the camera, plays its animations
 * and takes photos of it. SetArgs creates a gyro-driven front camera and publishes the explore id.
 * A RefreshModelAniListEvent supplies the role list, which fills the prefab-name table and a table
 * view. Picking a row loads that model under a parent placed at the active camera, caches it by
 * explore id and rebuilds a pool of animation buttons. Each FixedUpdate turns the model to the
 * active camera's angles, and photos go through a share panel that can save once or open ShareGui.
 * Close destroys the cached models, the gyro camera and the parent, and stops the camera device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using TaldeTec.SimpleClasses;
using uFrame.Kernel;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Vuforia;
using Sequence = DG.Tweening.Sequence;

namespace TaldeTec
{
    public class ModelDisplayGui : BaseGui
    {
        /// <summary>
        /// Init maps entries 0, 1 and 2 to three AniNameDefine values in a fixed order, so the
        /// array needs at least three textures in that order.
        /// </summary>
        [SerializeField] private Texture2D[] _aniTexs;

        /// <summary>
        /// Button pool reused across models; PlayAni_OnClick indexes it with the clicked item's
        /// Index, so that Index has to match the item's position in this list.
        /// </summary>
        private readonly List<ModelAniPlayItem> _aniBtns = new List<ModelAniPlayItem>();
        private ModelDisplay _modleDisplay;
        /// <summary>
        /// -1 means no animation button is selected yet; RefreshAniUiList sets it to 0 before
        /// rebuilding the pool.
        /// </summary>
        private int _curPlayAniIndex = -1;

        private string _modelDefaultPrefab = "linqiaozhi";
        /// <summary>
        /// Maps explore id to prefab name; LoadModelPrefab fills it when the role table is first
        /// built, and Close does not clear it.
        /// </summary>
        private readonly Dictionary<int, string> _modelPrefabs = new Dictionary<int, string>();
        /// <summary>
        /// Cache of loaded models by explore id, so reselecting a role reactivates the existing
        /// object instead of loading it again; Close destroys and clears it.
        /// </summary>
        private readonly Dictionary<int, GameObject> _modelGos = new Dictionary<int, GameObject>();
        private readonly Dictionary<AniNameDefine, Texture2D> _aniTexDics = new Dictionary<AniNameDefine, Texture2D>();

        private GameObject _aniChooseBtnPrefab;
        private RectTransform _tableViewRect;
        private Transform _aniBtnsParent;
        /// <summary>
        /// Selected row of the role table, -1 for none; it is used both to skip reselecting the
        /// same row and to clear the old row's highlight.
        /// </summary>
        private int _lastChooseItemIndex = -1;
        private GameObject _modelParentGo;
        private GameObject _curModelDisplayGo;

        private GameObject _helpViewGo;

        private Camera _arCamera;
        /// <summary>
        /// Chooses between the Vuforia AR camera and the gyro camera for placement, rotation, move
        /// gestures and photo capture.
        /// </summary>
        private bool _isFrontCamera;
        private Vector2 _screenShotSize;
        private Texture2D _cameraTexture;
        private Texture2D _shareTexture;
        private GameObject _shareView;
        private GyroCamera _gyroCamera;
        private Image _screenShot;
        private Transform _extraCanvasParent;

        private Text _saveText;
        /// <summary>
        /// The save button's label doubles as state: Save_OnClick refuses to save while it reads
        /// SaveStr, and Cancle_OnClick puts back UnSaveStr.
        /// </summary>
        private const string SaveStr = "已保存";
        private const string UnSaveStr = "保存";
        private ScaleGesture _scaleGesture;
        private MoveGesture _moveGesture;

        /// <summary>
        /// The parent sits at the camera's position with the camera's angles, so this local offset
        /// of 26 units along its z axis puts the model in front of the camera.
        /// </summary>
        private readonly Vector3 _modelPos = new Vector3(0, 0, 26f);

        /// <summary>
        /// AniList_OnClick treats an x above 750 as hidden: from x 1334 it moves the panel in to
        /// 101.78, and from 101.78 it moves it back out.
        /// </summary>
        private readonly Vector3 _aniListInsidePos = new Vector2(101.78f, 265f);
        private readonly Vector3 _aniListOutsidePos = new Vector2(1334f, 188f);

        /// <summary>
        /// Caches scene references by name from GameObjectRef, wires each button to its handler and
        /// subscribes to the refresh events for this GUI's lifetime.
        /// </summary>
        public override void Init()
        {
            base.Init();
            // The canvas size becomes the capture size for photos and sets the preview's aspect
            // ratio.
            _screenShotSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;
            _arCamera = CameraHelper.Instance.ArCamera;
            _extraCanvasParent = GameObject.Find("_MainRoot").transform;

            var refs = GetComponent<GameObjectRef>();
            _aniBtnsParent = refs["Content"].transform;
            _aniChooseBtnPrefab = refs["AniDisplayItem"];
            _tableViewRect = refs["TableView"].GetComponent<RectTransform>();
            _helpViewGo = refs["HelpView"];
            _shareView = refs["ShareView"];
            _screenShot = refs["ScreenShot"].GetComponent<Image>();
            _roleTableViewGo = refs["RoleView"];
            _saveText = refs["SaveBtnText"].GetComponent<Text>();

            EventTriggerListener.Get(refs["BackBtn"]).OnClick += Back_OnClick;
            EventTriggerListener.Get(refs["CancleBtn"]).OnClick += Cancle_OnClick;
            EventTriggerListener.Get(refs["SaveBtn"]).OnClick += Save_OnClick;
            EventTriggerListener.Get(refs["ShareBtn"]).OnClick += Share_OnClick;
            EventTriggerListener.Get(refs["CloseAniListBtn"]).OnClick += CloseAniList_OnClick;
            EventTriggerListener.Get(refs["HelpBtn"]).OnClick += Help_OnClick;
            EventTriggerListener.Get(refs["AniBtn"]).OnClick += AniList_OnClick;
            EventTriggerListener.Get(refs["HelpViewBack"]).OnClick += CloseHelp_OnClick;
            EventTriggerListener.Get(refs["CutBtn"]).OnClick += Photo_OnClick;
            EventTriggerListener.Get(refs["ChangeCameraBtn"]).OnClick += ChangeCamera_OnClick;
            EventTriggerListener.Get(refs["EditorBtn"]).OnClick += EditorBtn_OnClick;
            
            this.OnEvent<RefreshModelDisplayViewEvent>().Subscribe(RefreshModelDisplayHandler).DisposeWith(this);
            this.OnEvent<RefreshModelAniListEvent>().Subscribe(UpdateRoleTableView).DisposeWith(this);
            // When the first-time AR photo event arrives, the help panel opens.
            this.OnEvent<IsFirstInArPhotoEvent>().Subscribe((p) =>
            {
                Help_OnClick(null);
            }).DisposeWith(this);
            
            _aniTexDics.Add(AniNameDefine.ScissorsHand, _aniTexs[0]);
            _aniTexDics.Add(AniNameDefine.Stand, _aniTexs[1]);
            _aniTexDics.Add(AniNameDefine.StandAtAttention, _aniTexs[2]);

            // Close unregisters this same callback.
            VuforiaARController.Instance.RegisterOnPauseCallback(OnVuforiaPaused);
        }
        
        /// <summary>
        /// Each appearance starts the camera device, closes the other main screens and creates a
        /// new model parent at the active camera's position.
        /// </summary>
        public override void OnAppearStart()
        {
            base.OnAppearStart();
            OpenCameraDevice();
            GuiManager.Instance.Close("MainGui");
            GuiManager.Instance.Close("AllCollectsGui");
            GuiManager.Instance.Close("ShowFigureGui");
            
            InitModelParent();
            ResetModelParentPos();
        }

        /// <summary>
        /// Sets up the capture canvas and the gyro camera, clears the row selection so the next
        /// pick is not skipped, then publishes the explore id from args[0], with 0 replaced by 19.
        /// </summary>
        public override void SetArgs()
        {
            base.SetArgs();
            CaptureScreens.InitSreenShotCanvas();
            // InitFrontCamera is async and not awaited, so _gyroCamera is set only once its
            // creation finishes.
            InitFrontCamera();
            _lastChooseItemIndex = -1;
            int id = (int) args[0];
            print("----" + id);
            if(id == 0){
                id = 19;
            }
            this.Publish(new RefreshModelDisplayEvent() {ExploreId = id});
        }

        protected override void Start()
        {
            base.Start();
            // Copies the camera's rotation onto the model parent after a one-second wait.
            StartCoroutine(RotateSceneAngle(1));
        }

        private IEnumerator RotateSceneAngle(float second)
        {
            yield return new WaitForSeconds(second);
            ResetModelParentAngle();
        }

        /// <summary>
        /// Destroys every cached model and clears the cache so the next opening loads models again,
        /// and resets _isFrontCamera so the next appearance starts on the AR camera.
        /// </summary>
        public override void Close()
        {
            base.Close();
            _curModelDisplayGo = null;
            foreach (var item in _modelGos)
            {
                Destroy(item.Value);
            }
            _modelGos.Clear();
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
            VuforiaARController.Instance.UnregisterOnPauseCallback(OnVuforiaPaused);
        }
        
        private void EditorBtn_OnClick(GameObject obj)
        {
            this.Publish(new ShowHintCommand("暂未开放"));
        }

        /// <summary>
        /// The help panel is shown and hidden through its scale, so a scale other than one means it
        /// is on screen and both gestures are turned off until it closes.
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
            // Runs every physics step, so the model keeps facing along the camera's current
            // angles.
            UpdateModelAngle();
        }

        #region EventHandler

        private void Back_OnClick(GameObject obj)
        {
        }

        

        /// <summary>
        /// Hides the share panel by scaling it to zero and resets the save label, so the next photo
        /// can be saved again.
        /// </summary>
        private void Cancle_OnClick(GameObject obj)
        {
            _shareView.transform.localScale = Vector3.zero;
            _saveText.text = UnSaveStr;
            _cameraTexture = null;
            _shareTexture = null;
        }

        private void Save_OnClick(GameObject obj)
        {
            // Saves only when a photo exists and this photo has not been saved yet, so repeated
            // taps save it once.
            if (_cameraTexture != null && _saveText.text.CompareTo(SaveStr) != 0)
            {
                CaptureScreens.SavePng(_cameraTexture);
                _saveText.text = SaveStr;
                this.Publish(new ShowHintCommand("已保存到相册"));
            }
        }

        /// <summary>
        /// Passes args[0] as received, so an id of 0 reaches ShareGui as 0 and not as the 19 that
        /// SetArgs publishes.
        /// </summary>
        private async void Share_OnClick(GameObject obj)
        {
            var shareGui = await GuiManager.Instance.OpenAsync<ShareGui>(new object[]
            {
                _shareTexture,
                (int) args[0]
            });
        }

        private void CloseAniList_OnClick(GameObject obj)
        {
            _tableViewRect.anchoredPosition = _aniListOutsidePos;
        }

        private void AniList_OnClick(GameObject obj)
        {
            _tableViewRect.anchoredPosition = _tableViewRect.anchoredPosition.x > 750
                ? _aniListInsidePos
                : _aniListOutsidePos;
        }

        private void Help_OnClick(GameObject obj)
        {
            _helpViewGo.transform.localScale = Vector3.one;
        }

        private void CloseHelp_OnClick(GameObject obj)
        {
            _helpViewGo.transform.localScale = Vector3.zero;
        }

        private void Photo_OnClick(GameObject obj)
        {
            this.Publish(new TriggerCommonTaskEvent()
            {
                CommonTask = CommonTask.ArPhoto
            });
            StartCoroutine(StartCutPhoto());
        }

        /// <summary>
        /// Captures the full canvas-sized frame from whichever camera is active and waits for the
        /// end of the frame before showing the preview.
        /// </summary>
        private IEnumerator StartCutPhoto()
        {
            var cutCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;
            _cameraTexture = _shareTexture = CaptureScreens.CaptureCamera(cutCamera,
                new Rect(0, 0, _screenShotSize.x, _screenShotSize.y), _screenShotSize, true);
            yield return new WaitForEndOfFrame();
            if (_cameraTexture != null)
            {
                _shareView.transform.localScale = Vector3.one;
                UnityUtils.ChangeImageSprite(_screenShot, _cameraTexture);
                // Keeps the preview at 504 wide with the canvas aspect ratio; for example, a 750
                // by 1334 canvas gives a height of 504 × 1334 / 750 ≈ 896.4.
                _screenShot.rectTransform.sizeDelta = new Vector2(504, 504 * _screenShotSize.y / _screenShotSize.x);
            }
        }

        /// <summary>
        /// Expects a model to have been shown already, since _moveGesture is set only in
        /// DelayCreateModel.
        /// </summary>
        private void ChangeCamera_OnClick(GameObject obj)
        {
            if (_curModelDisplayGo != null)
            {
                // The model is hidden by scaling it to zero while the camera source changes, then
                // restored once the parent has moved.
                _curModelDisplayGo.transform.localScale = Vector3.zero;
            }

            _isFrontCamera = !_isFrontCamera;
            if (_isFrontCamera)
            {
                // Only one source runs at a time: the device camera and Vuforia stop before the
                // gyro camera plays, and start again after it stops.
                CloseCameraDevice();
                _gyroCamera.Play();
            }
            else
            {
                _gyroCamera.Stop();
                OpenCameraDevice();
            }
            
           
            _moveGesture.MainCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;

            ResetModelParentPos();
            if (_curModelDisplayGo != null)
            {
                _curModelDisplayGo.transform.localScale = Vector3.one;
            }
            // The parent's rotation is copied from the new camera after a 0.8-second wait.
            StartCoroutine(RotateSceneAngle(0.8f));
        }
        
        #endregion

        #region Function

        private async void InitFrontCamera()
        {
            _gyroCamera = await GuiManager.Instance.CreateUIGameObject<GyroCamera>(_extraCanvasParent, false);
            _gyroCamera.Init(GyroCamera.GyroCameraType.Front);
        }

        /// <summary>
        /// When Vuforia reports it is no longer paused, this GUI closes back and any open ShareGui
        /// closes.
        /// </summary>
        private void OnVuforiaPaused(bool paused)
        {
            if (!paused)
            {
                GuiManager.Instance.CloseBack(this);
                GuiManager.Instance.Close("ShareGui");
            }
        }

        /// <summary>
        /// 切换显示模型
        /// </summary>
        /// <param name="evt"></param>
        private void RefreshModelDisplayHandler(RefreshModelDisplayViewEvent evt)
        {
            // Choosing the row that is already shown does nothing; SetArgs resets the index to -1
            // so the first choice always goes through.
            if (_lastChooseItemIndex == evt.ChooseDataIndex)
            {
                return;
            }
            DelayCreateModel(evt.ChooseDataIndex, evt.ExploreId);
        }

        private GameObject _roleTableViewGo;
        private TableView _roleTableView;
        private List<ModelDisplayAniViewModel> _modelAnis;

        /// <summary>
        /// Uses Add, so two entries with the same ExploreId throw; an entry without ModelName falls
        /// back to _modelDefaultPrefab.
        /// </summary>
        private async void LoadModelPrefab(GameObjectRef refs)
        {
            foreach (var item in _modelAnis)
            {
                _modelPrefabs.Add(item.ExploreId, item.ModelName ?? _modelDefaultPrefab);
            }
        }

        /// <summary>
        /// Records the row index first, hides the current model, and loads and caches the prefab
        /// only when it is not cached and its name is known.
        /// </summary>
        private async void DelayCreateModel(int dataIndex, int exploreId)
        {
            _lastChooseItemIndex = dataIndex;
            if (_curModelDisplayGo != null)
            {
                _curModelDisplayGo.SetActive(false);
            }

            if (!_modelGos.ContainsKey(exploreId) && _modelPrefabs.ContainsKey(exploreId))
            {
                print("-----加载模型 " + _modelPrefabs[exploreId]);
                var go = await ResourceService.Instance.LoadModelAsync(_modelPrefabs[exploreId]);
                if (go == null)
                {
                    print("模型为Null");
                }

                go.transform.SetParent(_modelParentGo.transform, false);
                // The components are added only when the model is first loaded, and the cached
                // object keeps them for later selections.
                go.AddComponent<ScaleGesture>();
                go.AddComponent<MoveGesture>();
                go.AddComponent<ModelDisplay>();
                _modelGos.Add(exploreId, go);
            }

            var modelDisplayGo = _modelGos[exploreId];
            modelDisplayGo.SetActive(true);
            _curModelDisplayGo = modelDisplayGo;

            // Position and scale are reset on every selection, which undoes earlier move and scale
            // gestures.
            _curModelDisplayGo.transform.localPosition = _modelPos;
            _curModelDisplayGo.transform.localScale = Vector3.one;

            _moveGesture = _curModelDisplayGo.GetComponent<MoveGesture>();
            _moveGesture.MainCamera = _isFrontCamera ? _gyroCamera.Main : _arCamera;
            // Tapping the model calls ChangeModelAni, which moves to the next animation.
            _moveGesture.OnObjClickStart = ChangeModelAni;

            _scaleGesture = _curModelDisplayGo.GetComponent<ScaleGesture>();
            _modleDisplay = _curModelDisplayGo.GetComponent<ModelDisplay>();
            RefreshAniUiList();
        }

        private void InitModelParent()
        {
            _modelParentGo = new GameObject("ARModelParent");
            _modelParentGo.transform.SetParent(_extraCanvasParent, false);
        }

        /// <summary>
        /// Matches the parent's position to the active camera; its rotation is set separately by
        /// ResetModelParentAngle.
        /// </summary>
        private void ResetModelParentPos()
        {
            _modelParentGo.transform.position = _isFrontCamera
                ? _gyroCamera.Main.transform.position
                : _arCamera.transform.position;
        }

        private void ResetModelParentAngle()
        {
            _modelParentGo.transform.eulerAngles = _isFrontCamera
                ? _gyroCamera.Main.transform.eulerAngles
                : _arCamera.transform.eulerAngles;
        }

        private void UpdateModelAngle()
        {
            if (_curModelDisplayGo == null)
            {
                return;
            }

            _curModelDisplayGo.transform.eulerAngles = _isFrontCamera
                ? _gyroCamera.Main.transform.eulerAngles
                : _arCamera.transform.eulerAngles;
        }

        /// <summary>
        /// Steps through the animations and wraps around: with 3 animations and index 2 playing, (2
        /// + 1) % 3 gives 0.
        /// </summary>
        private void ChangeModelAni()
        {
            var aniIndex = _curPlayAniIndex + 1;
            aniIndex %= _modleDisplay.AniList.Count;
            // Plays only when a pooled button exists for that index.
            if (_aniBtns != null && _aniBtns.Count > aniIndex)
            {
                PlayAni_OnClick(_aniBtns[aniIndex].gameObject);
            }
        }

        /// <summary>
        /// The first event builds the table view and its callbacks, and later events only reload it
        /// with the new count; the callbacks read _modelAnis, so they always see the newest list.
        /// </summary>
        private void UpdateRoleTableView(RefreshModelAniListEvent evt)
        {
            _modelAnis = evt.ModelAnis;
            if (_roleTableView == null)
            {
                LoadModelPrefab(GetComponent<GameObjectRef>());
                _roleTableView = _roleTableViewGo.GetComponent<TableView>();
                _roleTableView.SetItemCallBack = (o, i) =>
                {
                    var anivView = o.GetComponent<ModelDisplayAniView>();
                    anivView.SetViewModel(_modelAnis[i]);
                };
                _roleTableView.SetOnClickBack = (o, i) =>
                {
                    // Clears the old highlight in the data and, if its cell exists at the moment,
                    // in the cell as well.
                    if (_lastChooseItemIndex != -1)
                    {
                        _modelAnis[_lastChooseItemIndex].IsChoose = false;
                        var lastItem = _roleTableView.GetItem(_lastChooseItemIndex);
                        if (lastItem != null)
                        {
                            lastItem.GetComponent<ModelDisplayAniView>().IsChoose = false;
                        }
                    }

                    _modelAnis[i].IsChoose = true;
                    o.GetComponent<ModelDisplayAniView>().IsChoose = true;
                    // This runs before _lastChooseItemIndex is set again, so tapping the row
                    // already shown highlights it once more but does not reload the model.
                    RefreshModelDisplayHandler(new RefreshModelDisplayViewEvent()
                    {
                        ExploreId = _modelAnis[i].ExploreId,
                        ChooseDataIndex = i
                    });
                    // A role the user does not own is still shown, along with a hint.
                    if (!_modelAnis[i].IsHave)
                    {
                        this.Publish(new ShowHintCommand("未获得该人物"));
                    }
                    _lastChooseItemIndex = i;
                };
                _roleTableView.InitList(_modelAnis.Count);
            }
            else
            {
                _roleTableView.ReLoad(_modelAnis.Count, true, true);
            }
        }

        /// <summary>
        /// Detaches and hides every pooled button, reuses or creates one for each animation of the
        /// current model, then plays the first one.
        /// </summary>
        private void RefreshAniUiList()
        {
            // Because this is set to 0, the final PlayAni_OnClick first deselects button 0 and
            // then selects it.
            _curPlayAniIndex = 0;
            if (_modleDisplay == null || _modleDisplay.AniList == null)
            {
                return;
            }

            foreach (var item in _aniBtns)
            {
                // The handler is removed before it is added again, so each button keeps a single
                // subscription across rebuilds.
                EventTriggerListener.Get(item.gameObject).OnClick -= PlayAni_OnClick;
                item.gameObject.SetActive(false);
            }

            for (int i = 0; i < _modleDisplay.AniList.Count; i++)
            {
                ModelAniPlayItem item;
                if (_aniBtns.Count <= i)
                {
                    item = Instantiate(_aniChooseBtnPrefab).GetComponent<ModelAniPlayItem>();
                    item.gameObject.transform.SetParent(_aniBtnsParent, false);
                    _aniBtns.Add(item);
                }
                else
                {
                    item = _aniBtns[i];
                }

                item.AniDefine = _modleDisplay.AniList[i];
                // Only the three animations mapped in Init have icons; any other AniNameDefine
                // throws KeyNotFoundException here.
                UnityUtils.ChangeImageSprite(item.AniIcon, _aniTexDics[item.AniDefine]);
                EventTriggerListener.Get(item.gameObject).OnClick += PlayAni_OnClick;
                item.gameObject.SetActive(true);
            }

            PlayAni_OnClick(_aniBtns[0].gameObject);
        }

        /// <summary>
        /// Deselects the previous button, plays the clicked item's animation on the current model
        /// and marks that button as chosen.
        /// </summary>
        private void PlayAni_OnClick(GameObject obj)
        {
            if (_curPlayAniIndex != -1)
            {
                _aniBtns[_curPlayAniIndex].SetChoose(false);
            }

            var item = obj.GetComponent<ModelAniPlayItem>();
            _curPlayAniIndex = item.Index;
            _modleDisplay.PlayAni(item.AniDefine);
            _aniBtns[_curPlayAniIndex].SetChoose(true);
        }

        /// <summary>
        /// Builds a sprite from the whole texture with a centred pivot and sets it on the current
        /// model's SpriteRenderer.
        /// </summary>
        private void ChangeAniTexture(Texture2D texture2)
        {
            if (_curModelDisplayGo != null)
            {
                var spriteRenderer = _curModelDisplayGo.GetComponent<SpriteRenderer>();
                var rect = new Rect(0, 0, texture2.width, texture2.height);
                var sprite = Sprite.Create(texture2, rect, new Vector2(0.5f, 0.5f));
                spriteRenderer.sprite = sprite;
            }
        }
               
        /// <summary>
        /// Shuts down the device camera and Vuforia together, as the gyro camera needs when it
        /// takes over.
        /// </summary>
        private void CloseCameraDevice()
        {
            CameraDeviceHelper.Instance.CloseCameraDevice();
            VuforiaInit.Instance.DisableVuforia();
        }
        
        private void OpenCameraDevice()
        {
            CameraDevice.Instance.Init();
            CameraDevice.Instance.Start();
            VuforiaInit.Instance.EnableVuforia();
        }
        
        #endregion

        public ModelDisplayGui()
        {
            
        }
    }
}
