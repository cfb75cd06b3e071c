using Assets.Code.ScenicArea.Dto.ScenicInfo;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// 景区资讯
    /// </summary>
    public class ScenicInformationGui : BaseGui
    {
        /// <summary>
        /// 上一次长度
        /// </summary>
        private int _preSum;

        /// <summary>
        /// 游记List
        /// </summary>
        private ItemList _noteItemList;

        /// <summary>
        /// 推荐列表
        /// </summary>
        private ItemList _messageItemList;

        /// <summary>
        /// 刷新个数
        /// </summary>
        public int RefreshSum = 3;

        /// <summary>
        /// 最低切换高度
        /// </summary>
        private float _preHight;

        /// <summary>
        /// 游记广告
        /// </summary>
        private RectTransform _advertisements;

        /// <summary>
        /// 游记列表
        /// </summary>
        private RectTransform _notes;

        /// <summary>
        /// 总滑动器
        /// </summary>
        private ScrollRect _scrollRect;

        /// <summary>
        /// 更多游记
        /// </summary>
        private GameObject _moreItem;

        /// <summary>
        /// 加载更多Item
        /// </summary>
        private bool _isRefresh;

        /// <summary>
        /// Item高度
        /// </summary>
        private float _itemHight;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void Init()
        {
            base.Init();
            GameObjectRef gameObjectRef = base.GetComponent<GameObjectRef>();
            OpenHeader(gameObjectRef);
            _noteItemList = gameObjectRef["NoteComment"].GetComponent<ItemList>();
            _messageItemList = gameObjectRef["AdvertisementContent"].GetComponent<ItemList>();
            _advertisements = gameObjectRef["Advertisements"].GetComponent<RectTransform>();
            _notes = gameObjectRef["NoteComment"].GetComponent<RectTransform>();
            _scrollRect = gameObjectRef["View"].GetComponent<ScrollRect>();
            _moreItem = gameObjectRef["MoreItem"];
            _moreItem.GetComponent<RectTransform>().sizeDelta = new Vector2(ScreenUtils.MainCanvasSize.x, 100);
            InitData();
        }

        /// <summary>
        /// 当关闭
        /// </summary>
        public void OnDisable()
        {
            //重置
            _scrollRect.content.anchoredPosition = new Vector2(_scrollRect.content.anchoredPosition.x, 0);
        }

        private void InitData()
        {
            _itemHight = _notes.sizeDelta.y;
            UpdateMessage();
            UpdateNotes();
            _isRefresh = true;
        }
        private async void OpenHeader(GameObjectRef refs)
        {
            GuiHeader header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "资讯", GuiHeader.BackType.Normal);
            await GuiManager.Instance.CreateUIGameObject<LoadMore>(refs["MoreItem"].transform);
        }
        /// <summary>
        /// 更新游记
        /// </summary>
        private async void UpdateNotes()
        {
            List<TravelNoteDto> dtos = await ScenicAreaService.Instance.GetTravelNoteSum(0, _preSum + RefreshSum);
            _preSum += RefreshSum;
            if (dtos == null)return;
            _noteItemList.Reset();
            int n = 0;
            for (int i = 0; i < dtos.Count; i++)
            {
                _noteItemList.Refresh(i, dtos[i], DrawNote);
                n = i;
            }
            GetHight(n + 1);
        }

        /// <summary>
        /// 绘制游记
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="obj"></param>
        private async void DrawNote(TravelNoteDto dto, GameObject obj)
        {
            GameObjectRef gameObject = obj.GetComponent<GameObjectRef>();
            gameObject["Name"].GetComponent<Text>().text = dto.NoteName;
            Image image = gameObject["NoteImage"].GetComponent<Image>();
            Texture2D texture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(dto.NotePicture);
            UnityUtils.ChangeImageSprite(image, texture2D);
            obj.GetComponent<ScenicNoteItem>().Dto = dto;
        }

        /// <summary>
        /// 更新推荐
        /// </summary>
        private async void UpdateMessage()
        {
            List<ScenicAdvertisementDto> dtos = await ScenicAreaService.Instance.GetScenicAdvertisements();
            if (dtos == null) return;
            _advertisements.gameObject.SetActive(dtos.Count != 0);
            _messageItemList.Reset();
            for (int i = 0; i < dtos.Count; i++)
            {
                _messageItemList.Refresh(i, dtos[i], DarwMessage);
            }
        }

        /// <summary>
        /// 绘制推荐
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="obj"></param>
        private async void DarwMessage(ScenicAdvertisementDto dto, GameObject obj)
        {
            GameObjectRef gameObject = obj.GetComponent<GameObjectRef>();
            gameObject["Name"].GetComponent<Text>().text = dto.AdvertisementName;
            Image image = gameObject["NoteImage"].GetComponent<Image>();
            Texture2D texture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(dto.AdvertisementImage);
            UnityUtils.ChangeImageSprite(image, texture2D);
            obj.GetComponent<AdvertisementItem>().Dto = dto;
        }

        private void GetHight(int sum)
        {
            _preHight = 0;
            _notes.sizeDelta = new Vector2(_scrollRect.content.sizeDelta.x, _itemHight * sum);
            _preHight = _advertisements.sizeDelta.y + _notes.sizeDelta.y + 15;
            _scrollRect.content.sizeDelta = new Vector2(_scrollRect.content.sizeDelta.x, _preHight);
        }


        /// <summary>
        /// 每帧
        /// </summary>
        public void Update()
        {
            if (!_isRefresh || !(_scrollRect.verticalNormalizedPosition <= -0.18f)) return;
            _isRefresh = false;
            OnDragBreakBound(true);
        }

        /// <summary>
        /// 超出
        /// </summary>
        /// <param name="refresh"></param>
        private void OnDragBreakBound(bool refresh)
        {
            _preHight += 100;
            _scrollRect.content.sizeDelta = new Vector2(_scrollRect.content.sizeDelta.x, _preHight);
            _moreItem.SetActive(true);
            Invoke("OnLoad", 0.5f);
        }

        private void OnLoad()
        {
            print("加载数据-------");
            UpdateNotes();
            OnLoadMoveComplete(false);
            _isRefresh = true;
        }

        private void OnLoadMoveComplete(bool complete)
        {
            _preHight -= 100;
            _scrollRect.content.sizeDelta = new Vector2(_scrollRect.content.sizeDelta.x,
                _preHight);
            _moreItem.SetActive(false);
        }
    }
}
