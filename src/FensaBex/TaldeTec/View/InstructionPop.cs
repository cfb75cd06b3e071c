/*
 * Shows a floating map popup with details for one tapped map point, using one of four panels:
 * Item1 for sights, photo spots and online places, Item2 for facilities, Item3 for explore points
 * and Item4 for box-style explores. Callers first store data with SetData, SetPublicPlaceData or
 * SetExploreItemData, then call SetType; for Find this order matters because SetType reads the
 * stored explore through BoxExplore to choose between Item3 and Item4. SetType also subscribes to
 * the active panel's ETCheckClickTarget, so a tap that misses the panel hides the popup. Update
 * keeps the popup pinned to MapPos on the map. Taps on Item1 or Item3Name open a detail screen
 * chosen by the stored type.
 */
using System;
using DG.Tweening;
using FensaBex.Common;
using OldTown;
using TaldeTec;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 指示弹出浮动组件
    /// </summary>
    public class InstructionPop : uFrameComponent
    {
        #region Field

        /// <summary>
        /// Width reserved for the music icon, used by SetAudio: if Item3Name's text is 120 wide,
        /// the player sits 155 units to the right of the name's position.
        /// </summary>
        private const int MusicTextureWidth = 35;

        /// <summary>
        /// Resolved from the uFrame container in SetType the first time the Item3 panel is shown.
        /// </summary>
        private FigureService FigureService;

        /// <summary>
        /// Resolved in Awake unless it is already assigned; Place_OnClick uses it to find the place
        /// that owns an explore.
        /// </summary>
        private PlaceService PlaceService;

        public GameObject Item1;

        public GameObject Item2;

        public GameObject Item3;

        public GameObject Item4;

        public GameObject GoMap;

        public GameObject ClosePlace;

        public GameObject CloseExplore;

        public Image Item1Image;

        public Text Item1Introduction;

        public Text Item1Name;

        public Text Item2Name;

        public Text Item2Introduction;

        public Text Item3Introduction;

        public GameObject Item3Target;

        public GameObject Item3BG2;

        public Text Item3Name;

        public MusicPlayFrameGui MusicPlayFrameGui;

        public Image SubTypeImage;

        public Material DefaultGray;

        public Text Item4Complete;

        /// <summary>
        /// Each stored DTO is read again later by the click handlers, and _exploreDto is also read
        /// by BoxExplore and SetType.
        /// </summary>
        private PlaceDto _placeDto;

        private PublicPlaceDto _publicPlacesDto;

        private ExploreDto _exploreDto;

        private ExploreItem exploreItem;

        /// <summary>
        /// 地图的像素坐标，初始化后不为空，而且每帧会相对于地图变换位置
        /// </summary>
        public Vector2? MapPos;
        /// <summary>
        /// When true, Place_OnClick returns at once, so the popup shows information without opening
        /// a detail screen; it is set only through SetType.
        /// </summary>
        public bool noneClick;
        #endregion

        #region Property

        /// <summary>
        /// 缩放，用于像素到规则转换
        /// </summary>
        public float Scale { get; set; }

        #endregion

        #region Private Method

        /// <summary>
        /// Each listener is null-checked because a prefab can leave any of these references
        /// unassigned.
        /// </summary>
        private void Awake()
        {
            if (PlaceService == null)
            {
                PlaceService = uFrameKernel.Container.Resolve<PlaceService>();
            }
            if (ClosePlace != null)
            {
                EventTriggerListener.Get(ClosePlace).OnClick += Close_OnClick;
            }

            if (CloseExplore != null)
            {
                EventTriggerListener.Get(CloseExplore).OnClick += Close_OnClick;
            }

            if (SubTypeImage != null)
            {
                EventTriggerListener.Get(SubTypeImage.gameObject).OnClick += ClickSubType_OnClick;
            }

            if (Item1 != null)
            {
                EventTriggerListener.Get(Item1).OnClick += Place_OnClick;
            }

            if (Item3Name != null)
            {
                EventTriggerListener.Get(Item3Name.gameObject).OnClick += Place_OnClick;
            }
        }

        /// <summary>
        /// Hides the popup, then opens the public place linked to the sub-type icon; type 9 goes to
        /// NoteGui with the name and image-text JSON instead of the detail screen.
        /// </summary>
        private void ClickSubType_OnClick(GameObject obj)
        {
            if (exploreItem.dataDto == null)
            {
                return;
            }
            gameObject.SetActive(false);
            var data = exploreItem.dataDto as PublicPlaceDto;
            //笔记只显示文字，单独处理
            if (data.Type == 9)
            {
                GuiManager.Instance.Open<NoteGui>(data.Name, data.ImageTextJson);
                return;
            }
            GuiManager.Instance.Open<PublicPlaceDetailGui>(data.Id);
        }

        /// <summary>
        /// Runs whenever the popup is hidden by any of the paths here, and switches back to the map
        /// background track set to loop.
        /// </summary>
        public void OnDisable()
        {
            AudioManager.Instance.PlayMusic(Music.Mapbackground.ToString()).mAudioSource.loop = true;
        }

        /// <summary>
        /// Clears the stored DTOs and detaches the handlers, so listeners on shared objects stop
        /// calling into this destroyed component.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            _placeDto = null;
            _publicPlacesDto = null;
            _exploreDto = null;
            if (ClosePlace != null)
            {
                EventTriggerListener.Get(ClosePlace).OnClick -= Close_OnClick;
            }

            if (CloseExplore != null)
            {
                EventTriggerListener.Get(CloseExplore).OnClick -= Close_OnClick;
            }

            if (Item1 != null)
            {
                EventTriggerListener.Get(Item1).OnClick -= Place_OnClick;
            }

            if (Item3Name != null)
            {
                EventTriggerListener.Get(Item3Name.gameObject).OnClick -= Place_OnClick;
            }

            if (_etCheckClickTarget != null && _etCheckClickTarget.OnHitTarget != null)
            {
                _etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
            }
        }

        #endregion

        #region Public Method

        /// <summary>
        /// The last type passed to SetType; Place_OnClick branches on it.
        /// </summary>
        private PlaceType type;

        /// <summary>
        /// Activates at most one panel: Item1 for Place, Photo or Online, Item2 for Toilet, Tenancy
        /// or Traffic, and Item3 or Item4 for Find. It then moves the OnHitTarget subscription to
        /// the active panel's target.
        /// </summary>
        public async void SetType(PlaceType type, bool noneClick = false)
        {
            this.type = type;
            this.noneClick = noneClick;
            Item1.gameObject.SetActive(type == PlaceType.Place || type == PlaceType.Photo || type == PlaceType.Online);
            Item2.gameObject.SetActive(type == PlaceType.Toilet || type == PlaceType.Tenancy || type == PlaceType.Traffic);
            // For Find, explore data must already be set; when _exploreDto is null, BoxExplore
            // returns false and Item3 is chosen.
            Item3.gameObject.SetActive(type == PlaceType.Find  && !BoxExplore());
            Item4.gameObject.SetActive(type == PlaceType.Find && BoxExplore());
            // Detaches the previous panel's target first, so repeated calls don't leave stale
            // panels able to close the popup.
            if (_etCheckClickTarget != null && _etCheckClickTarget.OnHitTarget != null)
            {
                _etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                _etCheckClickTarget = null;
            }
            if (Item1.activeSelf)
            {
                _etCheckClickTarget = Item1.GetComponent<ETCheckClickTarget>();
            }
            if (Item2.activeSelf)
            {
                _etCheckClickTarget = Item2.GetComponent<ETCheckClickTarget>();
            }
            if (Item3.activeSelf)
            {
                if (FigureService == null)
                {
                    FigureService = uFrameKernel.Container.Resolve<FigureService>();
                }
                // The method is async void, so the caller resumes here while figures load; the
                // Item3 target is subscribed only after this await completes.
                var figures = await FigureService.GetFigureByExploreId(_exploreDto.Id);
                // Resets the list, then refreshes one slot per figure, and each slot's item
                // receives figures[index].
                _figureItemList.Reset();
                for (int i = 0; i < figures.Count; i++)
                {
                    _figureItemList.Refresh(i, i, (index, obj) =>
                    {
                        obj.GetComponent<PdExploreFigureItem>().SetData(figures[index]);
                    });
                }

                // Item3 uses its Item3Target child as the hit area, not the panel root.
                _etCheckClickTarget = Item3Target.GetComponent<ETCheckClickTarget>();
                // ShakeOjbect is added to the "Obj" child on first use and reused after that, so
                // the shake plays each time Item3 is shown.
                shake = Item3.transform.Find("Obj").GetComponent<ShakeOjbect>();
                if (shake == null)
                {
                    shake = Item3.transform.Find("Obj").gameObject.AddComponent<ShakeOjbect>();
                }
                shake.shake();

            }
            if (Item4.activeSelf)
            {
                _etCheckClickTarget = Item4.GetComponent<ETCheckClickTarget>();
            }
            // Uses Unity's bool conversion, which is false when the active panel has no
            // ETCheckClickTarget or no panel is active.
            if (_etCheckClickTarget)
            {
                _etCheckClickTarget.OnHitTarget += OnCheckClickTarget;
            }
        }

        /// <summary>
        /// A false value means the tap missed the target. The popup hides, clears MapPos so Update
        /// stops following the map, and unsubscribes; a hit is ignored here.
        /// </summary>
        private void OnCheckClickTarget(bool click)
        {
            if (!click)
            {
                gameObject.SetActive(false);
                MapPos = null;
                if (_etCheckClickTarget.OnHitTarget != null)
                {
                    _etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                }
            }
        }

        /// <summary>
        /// Fills the Item1 layout; passing null keeps the old texts but clears _placeDto, so
        /// Place_OnClick won't open a place.
        /// </summary>
        public void SetData(PlaceDto placeDto)
        {
            _placeDto = placeDto;
            if (_placeDto != null)
            {
                Item1Name.text = _placeDto.Name;
                Item1Introduction.SetLastTextomit(_placeDto.Introduction);
                ShowIcon(Item1Image, _placeDto.ImageName);
            }
        }

        /// <summary>
        /// The DTO is stored before the null check, so a null call also clears what Place_OnClick
        /// will use.
        /// </summary>
        public void SetPublicPlaceData(PublicPlaceDto publicPlacesDto)
        {
            _publicPlacesDto = publicPlacesDto;
            if (publicPlacesDto == null)
            {
                return;
            }
            // Public types other than photo spots (9) and online places (10) use the compact Item2 layout, as
            // MapControl.OpenPublicPlaceItem sets the type. Photo and online places reuse the sight layout in Item1.
            if (publicPlacesDto.Type != 9 && publicPlacesDto.Type != 10)
            {
                Item2Name.text = publicPlacesDto.Name;
                // A distance of -1 shows only the address; otherwise 350 gives text such as
                // "350米|" followed by the address.
                float distance = MapService.Instance.DistanceLocation(0, _publicPlacesDto.PosInUnityMapUI);
                if (distance != -1)
                {
                    Item2Introduction.text = string.Format("{0}米|{1}", distance, publicPlacesDto.Address);
                }
                else
                {
                    Item2Introduction.text = string.Format("{0}", publicPlacesDto.Address);
                }
            }
            else
            {
                Item1Name.text = publicPlacesDto.Name;
                Item1Introduction.SetLastTextomit(publicPlacesDto.Introduction);
                ShowIcon(Item1Image, publicPlacesDto.ImageName);
            }
        }

        /// <summary>
        /// Same as the two-argument overload, but passes null to SetSubTypeImage, which hides the
        /// sub-type icon.
        /// </summary>
        public async void SetExploreItemData(ExploreDto exploreDto)
        {
            _exploreDto = exploreDto;
            // Box explores fill only Item4's background and text, then return before any Item3
            // field is touched.
            if (BoxExplore())
            {
                var image = Item4.GetComponent<Image>();
                string abName = exploreDto.isComplete ? "BoxBGComplete" : "BoxBGNOComplete";
                await ServiceTools.ShowABIcon(image, abName);
                Item4Complete.text = exploreDto.isComplete ? "一个被开过的宝箱" : "一个没有被开过的宝箱";
                return;
            }
            Item3Name.text = exploreDto.Name;
            // Completed explores keep full color and show the completion text; unfinished ones
            // grey every Item3 image with DefaultGray.
            if (exploreDto.isComplete)
            {
                SetItemGray(null);
                Item3Introduction.text = string.Format("{0}", exploreDto.CompleteIntroduction);
            }
            else
            {
                SetItemGray(DefaultGray);
                Item3Introduction.text = string.Format("{0}", exploreDto.Introduction);
            }
            SetAudio(exploreDto);
            SetSubTypeImage(null);
        }

        /// <summary>
        /// The exploreItem passed here drives the sub-type icon and is later read by
        /// ClickSubType_OnClick.
        /// </summary>
        public async void SetExploreItemData(ExploreDto exploreDto, ExploreItem exploreItem)
        {
            _exploreDto = exploreDto;
            if (BoxExplore())
            {
                var image = Item4.GetComponent<Image>();
                string abName = exploreDto.isComplete ? "BoxBGComplete" : "BoxBGNOComplete";
                await ServiceTools.ShowABIcon(image, abName);
                Item4Complete.text = exploreDto.isComplete ? "一个被开过的宝箱" : "一个没有被开过的宝箱";
                return;
            }
            Item3Name.text = exploreDto.Name;
            if (exploreDto.isComplete)
            {
                SetItemGray(null);
                Item3Introduction.text = string.Format("{0}", exploreDto.CompleteIntroduction);
            }
            else
            {
                SetItemGray(DefaultGray);
                Item3Introduction.text = string.Format("{0}", exploreDto.Introduction);
            }
            SetAudio(exploreDto);
            SetSubTypeImage(exploreItem);
        }

        /// <summary>
        /// Applies the material to every image in _itemsImages, and null puts back Unity's default
        /// UI material. It is skipped while Item3 is inactive, so the grey state applies only when
        /// Item3 is already shown as the data arrives.
        /// </summary>
        private void SetItemGray(Material material)
        {
            if (Item3 == null || !Item3.activeSelf)
            {
                return;
            }
            for (int i = 0; i < _itemsImages.Count; i++)
            {
                _itemsImages[i].material = material;
            }
        }

        /// <summary>
        /// Places the player beside the name right away, then looks up the explore's place and
        /// shows the player only when that place has an audio name. AutoPlay is off, so playback
        /// waits for the user; if a lookup returns null, the player keeps its earlier visibility.
        /// </summary>
        private async void SetAudio(ExploreDto exploreDto)
        {
            MusicPlayFrameGui.transform.localPosition = Item3Name.transform.localPosition +
                                                        (Item3Name.preferredWidth + MusicTextureWidth) * Vector3.right;
            var placeExplore = await PlaceService.Instance.GetPlaceExploreByExploreId(exploreDto.Id);
            if (placeExplore != null)
            {
                PlaceDto placeDto = await PlaceService.Instance.GetPlacesByPlaceId(placeExplore.PlaceId);
                if (placeDto != null)
                {
                    MusicPlayFrameGui.AutoPlay = false;
                    MusicPlayFrameGui.gameObject.SetActive(!string.IsNullOrEmpty(placeDto.Audio));
                    if (!string.IsNullOrEmpty(placeDto.Audio))
                    {
                        MusicPlayFrameGui.SetAudio(placeDto.Audio);
                    }
                }
            }
        }

        private async void SetSubTypeImage(ExploreItem exploreItem)
        {
            // Stored even when null, because ClickSubType_OnClick reads this field.
            this.exploreItem = exploreItem;
            if (exploreItem == null)
            {
                SubTypeImage.gameObject.SetActive(false);
                return;
            }
            SubTypeImage.gameObject.SetActive(true);
            string abName = string.Empty;
            // Find and Place hide the icon. The other listed types load a bundle icon named after
            // the type, placed 70 units right of the music player.
            switch (exploreItem.otherPlaceType)
            {
                case PlaceType.Find:
                case PlaceType.Place:
                    SubTypeImage.gameObject.SetActive(false);
                    break;

                case PlaceType.Tenancy:
                    abName = "Tenancy";
                    break;

                case PlaceType.Toilet:
                    abName = "Toilet";
                    break;

                case PlaceType.Traffic:
                    abName = "Traffic";
                    break;

                case PlaceType.Photo:
                    abName = "Photo";
                    break;

                case PlaceType.Online:
                    abName = "Online";
                    break;

                default:
                    break;
            }

            if (SubTypeImage.gameObject.activeSelf)
            {
                SubTypeImage.transform.localPosition =
                    MusicPlayFrameGui.transform.localPosition + 70 * Vector3.right;
                await ServiceTools.ShowABIcon(SubTypeImage, abName);
            }
        }

        /// <summary>
        /// An empty name leaves the current sprite. Otherwise the texture is fetched through the
        /// image cache service, and the sprite is swapped when the await completes.
        /// </summary>
        private async void ShowIcon(Image image, string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return;
            }
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(imageName);
            image.ChangeImageSprite(texture);
        }

        /// <summary>
        /// Scales MapPos from map pixels by Scale and maps the result through GoMap's transform, so
        /// the popup follows pans and zooms. For example, (100,50) at Scale 0.5 becomes local point
        /// (50,25); the result is then shifted 10 units along negative z.
        /// </summary>
        private void Update()
        {
            if (!MapPos.HasValue)
            {
                return;
            }
            transform.position = GoMap.transform.TransformPoint(MapPos.Value * Scale) + Vector3.forward * -10;
        }

        /// <summary>
        /// Only hides the popup; OnDisable then restores the background music.
        /// </summary>
        private void Close_OnClick(GameObject obj)
        {
            gameObject.SetActive(false);
        }

        private void OnHitOutTarget(bool active)
        {
            if (active)
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Routes by the stored type: Place opens its own detail screen, Find opens the detail of
        /// the place that owns the explore, Traffic and Online open the public place detail, and
        /// Photo opens NoteGui. Toilet and Tenancy do nothing.
        /// </summary>
        private async void Place_OnClick(GameObject obj)
        {
            if (noneClick)
            {
                return;
            }
            if (type == PlaceType.Place && _placeDto != null)
            {
                GuiManager.Instance.Open<PlaceDetailGui>(_placeDto.Id);
                RemoveClickHandler();
            }
            if (type == PlaceType.Find)
            {
                if (_exploreDto != null)
                {
                    var placeExplore = await PlaceService.GetPlaceExploreByExploreId(_exploreDto.Id);
                    if (placeExplore != null)
                    {
                        GuiManager.Instance.Open<PlaceDetailGui>(placeExplore.PlaceId);
                        RemoveClickHandler();
                    }
                }
            }
            else if (type == PlaceType.Traffic || type == PlaceType.Online)
            {
                GuiManager.Instance.Open<PublicPlaceDetailGui>(_publicPlacesDto.Id);
                RemoveClickHandler();
            }
            else if (type == PlaceType.Photo)
            {
                GuiManager.Instance.Open<NoteGui>(_publicPlacesDto.Name, _publicPlacesDto.ImageTextJson);
                RemoveClickHandler();
            }
        }

        /// <summary>
        /// Unsubscribes and hides the popup, but only while the target still has subscribers.
        /// </summary>
        private void RemoveClickHandler()
        {
            if (_etCheckClickTarget.OnHitTarget != null)
            {
                _etCheckClickTarget.OnHitTarget -= OnCheckClickTarget;
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Returns true only for Normal explores whose SubType equals ThankYouLetter; those use the
        /// Item4 box panel.
        /// </summary>
        private bool BoxExplore()
        {
            if (_exploreDto != null)
            {
                return _exploreDto.Type == ExploreType.Normal && _exploreDto.SubType == (int)ExploreNormalType.ThankYouLetter;
            }
            return false;
        }

        #endregion Private Method

        #region 内部组件

        /// <summary>
        /// Figure slots filled by SetType for the Item3 panel.
        /// </summary>
        [SerializeField]
        private ItemList _figureItemList;

        /// <summary>
        /// Images that SetItemGray greys or restores.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<Image> _itemsImages;

        /// <summary>
        /// The active panel's hit target; SetType replaces it each time the type changes.
        /// </summary>
        private ETCheckClickTarget _etCheckClickTarget;
        /// <summary>
        /// Cached shaker on Item3's "Obj" child.
        /// </summary>
        private ShakeOjbect shake;
        #endregion

    }
}
