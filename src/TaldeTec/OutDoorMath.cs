/*
 * Four Unity UI components. RoleItem is a prize tile that grays out unowned items and, when an
 * owned one is clicked, loads a model picture into a SpriteRenderer passed in by its caller.
 * MyGradeGui is a points screen with an award list and a record list: its two buttons only publish
 * MyGradeStatusEvent, and the visible list is swapped and refilled when a
 * RefreshMyGradeContentEvent reaches RefreshUI, after which a coroutine resizes the scroll
 * content. CommentsGui builds one comment panel on first Open and reconfigures it from three
 * integer args each time. PdExploreFigureItem is a figure tile that opens FigureDetailGui.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Code.Mine.Dto;
using UnityEngine;
using FensaBex.TaldeTec.View;
using UnityEngine.UI;
using UniRx;
using uFrame.Kernel;
using FensaBex.Common;
using DG.Tweening;
using TaldeTec;
using Object = UnityEngine.Object;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;


namespace TaldeTec
{
    /// <summary>
    /// 抽盲盒中奖的物品
    /// </summary>
    public class RoleItem : MonoBehaviour
    {
        /// <summary>
        /// 图标
        /// </summary>
        [SerializeField] private Image _icon;
        /// <summary>
        /// 选中
        /// </summary>
        [SerializeField] private GameObject _choose;
        /// <summary>
        /// 灰色
        /// </summary>
        [SerializeField] private Material _grayMat;
        /// <summary>
        /// 未获得该物品
        /// </summary>
        [SerializeField] private GameObject _notText;

        /// <summary>
        /// Cached from SetData so that Click can decide between a toast and selecting the item
        /// without the data object.
        /// </summary>
        private bool _isHave;
        /// <summary>
        /// 模型图片
        /// </summary>
        private List<string> _modelPictures;
        /// <summary>
        /// 当前模型图片的序列
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// 模型管理器
        /// </summary>
        private SpriteRenderer _renderer;
        /// <summary>
        /// 展示Id，用于展示
        /// </summary>
        public int ExpolreId; 
        /// <summary>
        /// 设置数据
        /// </summary>
        public async void SetData(RoleData data,int expolreId,SpriteRenderer renderer)
        {
            //设置模型管理器
            _renderer = renderer;
            // The picture list and the renderer are kept for SetModel, which may run long after
            // SetData returns.
            _modelPictures = data.Pictures;
            // The item's own id comes from the data; the expolreId parameter is the currently
            // selected id, and Choose compares the two.
            ExpolreId = data.ExploreId;
            // SetData is async void, so callers continue before the icon arrives and the fields
            // below are set only after the download completes.
            var tex = await ImageCacheService.Instance.LoadTexture2DFromServer(data.ModelIcon);
            UnityUtils.ChangeImageSprite(_icon, tex);
            _isHave = data.IsHave;
            // A null material makes the Image fall back to the default UI material, so owned items
            // show in full colour and unowned ones use the gray material.
            _icon.material = data.IsHave ? null : _grayMat;
            //未获得该物品
            _notText.SetActive(!data.IsHave);
            // Highlights this tile only if it is the current selection, for example selected 5
            // against an item with ExploreId 5.
            Choose(expolreId);
        }

        /// <summary>
        /// 选中什么
        /// </summary>
        public void Choose(int expolreId)
        {
            // Every tile can be given the same selected id, so at most the tiles whose ExpolreId
            // matches light up.
            _choose.SetActive(expolreId==ExpolreId);
        }
        /// <summary>
        /// 显示当前模型图片
        /// </summary>
        public async void SetModel()
        {
            // Returns early if SetData has not set the picture list yet.
            if(_modelPictures==null) return;
            // _curIndex is never changed in this class, so the picture shown is the one at index
            // 0.
            var tex =await ImageCacheService.Instance.LoadTexture2DFromServer(_modelPictures[_curIndex]);
            Rect rect = new Rect(0, 0, tex.width, tex.height);
            // The sprite covers the whole texture with a centred pivot, so a 512x1024 texture
            // gives a 512x1024 sprite anchored at its middle.
            var s = Sprite.Create(tex, rect, new Vector2(0.5f, 0.5f));
            // The renderer is shared with the caller, so whichever item's SetModel finishes last
            // sets the model shown.
            _renderer.sprite = s;
      
        }
        /// <summary>
        /// 点击
        /// </summary>
        public bool Click(int expolreId)
        {
            if (!_isHave)
            {
                Toast.Instance.ShowMessage("未获得该物品");
            }
            else
            {
                Choose(expolreId);
                SetModel();
            }

            // Returns whether the item is owned, so the caller knows whether the selection
            // actually changed.
            return _isHave;

        }
    }

   
    /// <summary>
    /// 我的成绩
    /// </summary>
    public class MyGradeGui : BaseGui
    {
        public GameObject Content;
        private Transform _top;
        private Transform _bottom1;
        private Transform _bottom2;
        private Vector3 _start;
        private ScrollRectMe _scrollRect;
        /// <summary>
        /// 是否刷新
        /// </summary>
        private bool _canRefresh = false;
        /// <summary>
        /// 兑换奖励
        /// </summary>
        private ItemList _awards;
        /// <summary>
        /// 成绩记录
        /// </summary>
        private ItemList _records;
        /// <summary>
        /// 当前显示类型
        /// </summary>
        private MyGradeTop _myGradeTop;

        /// <summary>
        /// Content's designed size and position, captured once in Init and used by GetSize as the
        /// minimum size and the reset position.
        /// </summary>
        private Vector2 _size;//原始值
        private Vector3 _pos; //原始值

        public override void Init()
        {
            base.Init();
            // GameObjectRef lookups by name must find every key used below, or Init fails part way
            // through.
            var refs = gameObject.GetComponent<GameObjectRef>();
            OpenHeader(refs);
            EventTriggerListener.Get(refs["How"]).OnClick += How_OnClick;
            _top = refs["Top"].GetComponent<Transform>();
            _bottom1 = refs["Bottom1"].GetComponent<Transform>();
            _bottom2 = refs["Bottom2"].GetComponent<Transform>();
            _scrollRect = refs["Scroll"].GetComponent<ScrollRectMe>();
            _awards = _bottom1.GetComponent<ItemList>();
            _records = _bottom2.GetComponent<ItemList>();
            // Roll runs when the scroll view stops moving, and also once at the end of Init.
            _scrollRect.OnStopScrollCallback += Roll;
            EventTriggerListener.Get(refs["ChangeBtn"]).OnClick += ChangeBtn_OnClick;
            EventTriggerListener.Get(refs["RecordBtn"]).OnClick += RecordBtn_OnClick;
            // The subscription is disposed with this GUI, so refresh events stop reaching
            // RefreshUI once it goes away.
            this.OnEvent<RefreshMyGradeContentEvent>().Subscribe(RefreshUI).DisposeWith(this);
            // Stores the offset from the award list to the header block; Update then keeps the
            // header at this offset from the active list so they scroll together.
            _start = _top.position - _bottom1.position;
            // Starts in award mode until the first RefreshMyGradeContentEvent says otherwise.
            _myGradeTop = MyGradeTop.Award;
            _size = Content.GetComponent<RectTransform>().sizeDelta;
            _pos = Content.GetComponent<RectTransform>().anchoredPosition3D;
            print(_size);
            print(_pos);
            Roll(null);
        }

        public override void Open()
        {
            base.Open();
            Publish(new OpenMyGradeEvent());
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "我的积分",GuiHeader.BackType.Normal);
        }

        void Update()
        {
            // Skipped until Init has found the list transforms, because Update can run before
            // them.
            if (_bottom1)
            {
                if (_myGradeTop == MyGradeTop.Award)
                {
                    // Example: if _top started at y=500 and _bottom1 at y=300, _start is (0,200),
                    // so the header stays 200 units above the award list wherever it scrolls.
                    _top.position = _bottom1.position + _start;
                }
                else
                {
                    _top.position = _bottom2.position + _start;
                }
            }
        }

        private void Roll(GameObject obj)
        {
            print(_scrollRect.verticalNormalizedPosition);
            // A vertical normalized position of 0 is the bottom of a ScrollRect, so this branch
            // runs only when the view stops within the last tenth of its range.
            if (_scrollRect.verticalNormalizedPosition < 0.1f)
            {
                print("..........");
                // The flag is cleared so a refresh fires once per arming; nothing in this class
                // sets it to true.
                if (_canRefresh)
                {
                    _canRefresh = false;
                    print("刷新");
                }
            }
        }

        private void How_OnClick(GameObject obj)
        {
            print("如何得到");
        }

        private void ChangeBtn_OnClick(GameObject obj)
        {
            print("奖励");
            // Publishing only asks for a mode change; _myGradeTop and the visible list change when
            // RefreshUI receives the matching content event.
            Publish(new MyGradeStatusEvent(){MyGradeTop = MyGradeTop.Award});
        }

        private void RecordBtn_OnClick(GameObject obj)
        {
            print("记录");
            Publish(new MyGradeStatusEvent(){MyGradeTop = MyGradeTop.Record});
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        /// <param name="evt"></param>
        private void RefreshUI(RefreshMyGradeContentEvent evt)
        {
            _myGradeTop = evt.MyGradeTop;
            // Exactly one of the two lists is active at a time, and Update reads _myGradeTop to
            // choose which one the header follows.
            _bottom1.gameObject.SetActive(evt.MyGradeTop ==MyGradeTop.Award);
            _bottom2.gameObject.SetActive(evt.MyGradeTop ==MyGradeTop.Record);
            if (evt.MyGradeTop == MyGradeTop.Award)
            {
                // Reset clears the list before refilling it by index, so an event with fewer
                // entries than before leaves no old rows behind.
                _awards.Reset();
                for (int i = 0; i <evt.Awards.Count; i++)
                {
                    _awards.Refresh<ExchangeItemDto>(i, evt.Awards[i], DrawAward, true);
                }
                // The size is read in a coroutine because the list layout is rebuilt only after
                // the current frame.
                StartCoroutine(GetSize());
            }
            else
            {
                _records.Reset();
                for (int i = 0; i <evt.GradeRecords.Count; i++)
                {
                    _records.Refresh<GradeRecordDto>(i, evt.GradeRecords[i], DrawRecords, true);
                }
                StartCoroutine(GetSize());
            }

        }

        /// <summary>
        /// 画奖励出来
        /// </summary>
        private async void DrawAward(ExchangeItemDto data,GameObject obj)
        {
            var refs = obj.GetComponent<GameObjectRef>();
            var tex =await ImageCacheService.Instance.LoadTexture2DFromServer(data.IconName);
            UnityUtils.ChangeImageSprite(refs["ItemImage"].GetComponent<Image>(),tex);
            refs["ItemName"].GetComponent<Text>().text = data.Name;
            refs["Grade"].GetComponent<Text>().text = data.Grade.ToString();
            // A handler is added each time a row is drawn, and it only prints the item id.
            EventTriggerListener.Get(refs["Btn"]).OnClick += p=> {
                print("点击" + data.Id); };

        }

        /// <summary>
        /// 画记录
        /// </summary>
        /// <param name="data"></param>
        /// <param name="obj"></param>
        private void DrawRecords(GradeRecordDto data,GameObject obj)
        {
            var refs = obj.GetComponent<GameObjectRef>();
            // Non-negative grades use the first icon and label, negative ones the second; only one
            // of each pair is active.
            refs["Icon1"].SetActive(data.Grade>=0);
            refs["Icon2"].SetActive(data.Grade<0);

            refs["Grade1"].SetActive(data.Grade >= 0);
            refs["Grade2"].SetActive(data.Grade < 0);
            if (data.Grade >= 0)
            {
                // Both labels get the same text; zero and positive values get an explicit plus
                // sign, so 5 shows as "+5" and -3 as "-3".
                refs["Grade1"].GetComponent<Text>().text = "+"+data.Grade;
                refs["Grade2"].GetComponent<Text>().text = "+"+data.Grade;
            }
            else
            {
                refs["Grade1"].GetComponent<Text>().text = data.Grade.ToString();
                refs["Grade2"].GetComponent<Text>().text = data.Grade.ToString();
            }
            // Suffix must contain at least one comma; with fewer parts text[1] throws
            // IndexOutOfRangeException and the name is never set.
            var text = data.Suffix.Split(',');
            refs["Text1"].GetComponent<Text>().text = text[0];
            refs["Text3"].GetComponent<Text>().text = text[1];
            refs["Text2"].GetComponent<Text>().text = data.Name;
        }

        private IEnumerator GetSize()
        {
            // Waits one frame so the list has rebuilt its layout before its size is read.
            yield return 0;
            var serviceSize1 = _bottom1.gameObject.GetComponent<RectTransform>().sizeDelta;
            var serviceSize2 = _bottom2.gameObject.GetComponent<RectTransform>().sizeDelta;
            print(serviceSize1);
            print(serviceSize2);
            yield return 0;
            yield return 0;
            // The mode is read after the waits, so a mode switch during them decides which
            // measured size is used.
            if (_myGradeTop == MyGradeTop.Award)
            {
                // Content grows to the list height but never shrinks below its designed height,
                // for example a designed 1200 and a list of 1800 gives 1800, while a list of 900
                // gives 1200.
                if (serviceSize1.y>_size.y)
                {
                    print(serviceSize1.y);
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, serviceSize1.y);
                    // Restoring the original anchored position moves the view back to its starting
                    // scroll position after every refresh.
                    Content.GetComponent<RectTransform>().anchoredPosition3D = _pos;
                }
                else
                {
                    Content.GetComponent<RectTransform>().sizeDelta=new Vector2(_size.x,_size.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D=_pos;
                }

            }
            else
            {
                if (serviceSize2.y > _size.y)
                {
                    print(serviceSize2.y);
                    Content.GetComponent<RectTransform>().sizeDelta = new Vector2(_size.x, serviceSize2.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D = _pos;
                }
                else
                {
                    Content.GetComponent<RectTransform>().sizeDelta=new Vector2(_size.x,_size.y);
                    Content.GetComponent<RectTransform>().anchoredPosition3D=_pos;
                }
            }
        }
    }

    public class CommentsGui : BaseGui
    {
        private int _placeId;
        private PublicCommentPanel _commentView;

        public override void Init()
        {
            base.Init();
            var refs = gameObject.GetComponent<GameObjectRef>();
            OpenUiGameobject(refs);
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            var header =await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this,"评论",GuiHeader.BackType.Normal);
        }


        /// <summary>
        /// Open expects args to hold three ints in order: place type, place id and explore type; a
        /// missing or non-int entry throws during the casts.
        /// </summary>
        public override async void Open()
        {
            base.Open();

            var placeType = (int)args[0];//评论类型
            var placeId = (int)args[1];//评论场馆id
            var exploreType= (int) args[2];//评论的展项id；
            // The panel is created once and reused by later Opens, so the callback below is
            // registered only once.
            if (_commentView == null)
            {
                //创建commentView出来；
                var commentP= gameObject.GetComponent<GameObjectRef>()["CommentView"].transform.rectTransform();
                _commentView = await GuiManager.Instance.CreateUIGameObject<PublicCommentPanel>(commentP.transform);
                _commentView.SetRect(commentP);
                // Only new comments of type Route publish RefreshThemeCommentEvent; other types do
                // nothing here.
                _commentView.View. AddNewCommentCallback = t => {
                     if(t==CommentType.Route)
                        this.Publish(new RefreshThemeCommentEvent());
                };
            }

            // Types 3 and 1 hide both the position and comment buttons. Other types show both.
            if (placeType == 3)
            {
                //大厅
                _commentView.HasPosBtn = false;
                _commentView.HasCommentBtn = false;
            }
            else if (placeType == 1)//室外评论
            {
                _commentView.HasPosBtn = false;
                _commentView.HasCommentBtn = false;
            }
            else
            {
                _commentView.HasPosBtn = true;
                _commentView.HasCommentBtn = true;
            }
            // SetData runs after the button flags are set, on every Open, with the current args.
            _commentView.SetData(placeType, placeId,exploreType);
        }
        public override void Close()
        {
            base.Close();
            // The panel is created asynchronously in Open, so Close can run before it exists and
            // then only closes the base GUI.
            if (_commentView == null)
            {
                
                return;
            }
            _commentView.Close();
        }

    }
    /// <summary>
    /// 展馆亮点人物
    /// </summary>
    public class PdExploreFigureItem : uFrameComponent,IPointerClickHandler
    {
        /// <summary>
        /// 灰色
        /// </summary>
        [SerializeField] private Material _grayMat;
        /// <summary>
        /// 图标
        /// </summary>
        [SerializeField] private Image _icon;
        /// <summary>
        /// 底板
        /// </summary>
        [SerializeField] private Image _bg;

        private FigureDto _data;

        public void OnPointerClick(PointerEventData eventData)
        {
            // Logged-in users who own the figure open the detail view with two args; any other
            // case adds false as a third arg.
            if (UserService.Instance.IsLogin()&&_data.IsObtain)
            {
                GuiManager.Instance.Open<FigureDetailGui>(_data.Id,_data.ExploreId);
            }
            else
            {
                GuiManager.Instance.Open<FigureDetailGui>(_data.Id, _data.ExploreId,false);
            }
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        public async override void SetData(params object[] parameter)
        {
            base.SetData(parameter);
            // parameter[0] must be a FigureDto; OnPointerClick also needs _data, so a click before
            // SetData throws.
            _data = (FigureDto)parameter[0];
            _bg.material = _data.IsObtain ? null : _grayMat;
            //图标
            _icon.material = _data.IsObtain ? null : _grayMat;
            // With an empty picture name the icon keeps whatever sprite it had and only its
            // material changes.
            if (!string.IsNullOrEmpty(_data.FigurePicture))
            {
                var tex=await ImageCacheService.Instance.LoadTexture2DFromServer(_data.FigurePicture);
                UnityUtils.ChangeImageSprite(_icon,tex);
                // Resizes the icon to the loaded texture's pixel size, so the layout follows the
                // picture rather than a fixed box.
                _icon.SetNativeSize();
            }

        }
    }
}
