/*
 * Shows the user's level progression. A fixed array of LevelItem widgets is filled with names and
 * per-level data from AccomplishmentService. Clicking an item opens a PlayLevelFrame detail panel,
 * and a share view shows the current level. Init wires the buttons, initialises the frame and
 * share view, and sets the service's RefreshLevel flag before calling GetUserLevel, so the first
 * load always fetches. After that, data is fetched again only while that flag is true; it is
 * checked on Open and when the share view closes.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PlayLevelGui : BaseGui
    {
        public Color Green;//绿色
        public Color Gray;//灰色
        public LevelItem[] LevelItems;

        private GameObject _frameView;
        private PlayLevelFrame _levelFrame;
        private Vector2 _screenShotSize;
        private PlayLevelDto _curPlayLevelDto;
        private GameObject _shareBtn;
        private LecelShareView _lecelShareView;

        public override void Init()
        {
            base.Init();
            // The size is read from the object found by the name "Canvas".
            _screenShotSize = GameObject.Find("Canvas").GetComponent<RectTransform>().sizeDelta;

            var refs = this.GetComponent<GameObjectRef>();
            _frameView = refs["FrameView"];
            _shareBtn = refs["Share"];

            _levelFrame = _frameView.GetComponent<PlayLevelFrame>();

            _lecelShareView = refs["ShareView"].GetComponent<LecelShareView>();

            _shareBtn.SetActive(false);

            EventTriggerListener.Get(refs["CloseFrame"]).OnClick += o =>
            {
                _frameView.SetActive(false);
            };

            EventTriggerListener.Get(refs["Btn"]).OnClick += o =>
            {
                this.Publish(new TriggerCommonTaskEvent { CommonTask = CommonTask.ArPhoto });
            };

            EventTriggerListener.Get(refs["CloseShareView"]).OnClick += o =>
            {
                GetUserLevel();
                _lecelShareView.Hide();
            };

            EventTriggerListener.Get(_shareBtn).OnClick += Share_OnClick;

            _levelFrame.Init();
            _lecelShareView.Init();
            _lecelShareView.Hide();

            OpenUiGameobject(refs);
            InitLevelClick();

            // Setting the flag forces the GetUserLevel call below to fetch, even if an earlier
            // visit cleared the flag.
            AccomplishmentService.Instance.RefreshLevel = true;       
            AllLevelNames();
            GetUserLevel();
        }

        private async void OpenUiGameobject(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform, true);
            header.Init(this, "我的等级", GuiHeader.BackType.Normal);
        }

        private void InitLevelClick()
        {
            foreach (var item in LevelItems)
            {
                item.Click += ClickLevel;
            }
        }

        private void ClickLevel(PlayLevelDto dto)
        {
            // While the frame is visible, further clicks are ignored. Only the CloseFrame button
            // hides it again.
            if (!_frameView.activeSelf)
            {
                _levelFrame.SetData(dto);
                _frameView.SetActive(true);
            }
        }

        public override void Open()
        {
            base.Open();
            GetUserLevel();
        }

        private async void AllLevelNames()
        {
            var names = await AccomplishmentService.Instance.GetAllLevelNames();
            // Names are matched to items by index, so the service must return at least as many
            // names as there are LevelItems, or indexing throws.
            for (int i = 0; i < LevelItems.Length; i++)
            {
                LevelItems[i].SetName(names[i]);
            }
        }

        /// <summary>
        /// 刷新等级,仅在需要刷新时
        /// </summary>
        private async void GetUserLevel()
        {
            if (AccomplishmentService.Instance.RefreshLevel)
            {
                // The flag is cleared before the await, so another call made while the request is
                // pending does not start a second fetch.
                AccomplishmentService.Instance.RefreshLevel = false;
                var dtos = await AccomplishmentService.Instance.GetUserLevelDatas();
                RefreshLevel(dtos);
            }
        }

        private void ResetLevels()
        {
            foreach (var item in LevelItems)
            {
                item.SetAction(false, Gray, false);
            }
        }

        private void RefreshLevel(List<PlayLevelDto> dtos)
        {
            // A null result leaves the items exactly as they were.
            if (dtos == null)
            {
                return;
            }

            // Every item is first reset to inactive gray. Then the first dtos.Count items are
            // filled and activated in green, and items past the count stay gray. The list must not
            // be longer than LevelItems.
            ResetLevels();
            GetCurPlayLevel(dtos);

            for (int i = 0; i < dtos.Count; i++)
            {
                LevelItems[i].SetData(dtos[i]);
                if (i == dtos[dtos.Count - 1].Order - 1)
                {
                    LevelItems[i].SetAction(true, Green, true);
                }
                else
                {
                    LevelItems[i].SetAction(true, Green, true);
                }
            }
        }

        void GetCurPlayLevel(List<PlayLevelDto> dtos)
        {
            // The level offered for sharing is the second-to-last entry. With 4 entries that is
            // dtos[2]. With fewer than 2 entries there is nothing to share, so the share button is
            // hidden.
            if (dtos.Count >= 2)
            {
                _curPlayLevelDto = dtos[dtos.Count - 2];
                _shareBtn.SetActive(true);
            }
            else
            {
                _curPlayLevelDto = null;
                _shareBtn.SetActive(false);
            }
        }

        private async void Share_OnClick(GameObject obj)
        {
            // The share button is only active when a current level was set, but the click is still
            // ignored if none exists.
            if (_curPlayLevelDto == null)
            {
                return;
            }

            _lecelShareView.ShowShare(_curPlayLevelDto);
        }
    }
}
