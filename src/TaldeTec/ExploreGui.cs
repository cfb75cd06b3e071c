/*
 * Shows the detail of one explore point on a route. Init resolves FigureService, finds child
 * objects by name through GameObjectRef, saves the title text and wires the close, OK and known
 * buttons. SetArgs must run after Init: it reads the route id and explore id, hides both panels
 * and starts ExplorePerson. ExplorePerson fills the center panel with the explore's person or with
 * default content, then shows the panel. The OK button swaps it for the AR panel, and the known
 * button passes the explore event to ExploreEvenSelect and releases this GUI.
 */
using System;
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using System.ComponentModel;
using Assets.Code.Route.Dto;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    /// <summary>
    /// 探索详情
    /// </summary>
    public class ExploreGui : BaseGui
    {
        private FigureService FigureService;

        protected int routeId;

        protected int exploreId;

        private GameObject center;
        private GameObject ARCenter;

        /// <summary>
        /// Keyed by explore id and kept across opens of this instance. It stays null until the
        /// first load finishes.
        /// </summary>
        private Dictionary<int, ExplorePersonDto> _explorePersons;

        private Image _icon;
        private Image _personIcon;
        private Text _content;
        /// <summary>
        /// The title text as it was when Init ran, before ExplorePerson could overwrite it. It is
        /// restored for explore ids that have no person.
        /// </summary>
        private string _dContent;

        public override void Init()
        {
            base.Init();
            FigureService = uFrameKernel.Container.Resolve<FigureService>();
            var gameObjectRef = GetComponent<GameObjectRef>();
            center = gameObjectRef["Center"];
            ARCenter = gameObjectRef["ARCenter"];
            _icon = gameObjectRef["ArIcon"].GetComponent<Image>();
            _personIcon = gameObjectRef["PersonIcon"].GetComponent<Image>();
            _content = gameObjectRef["Title"].GetComponent<Text>();
            _dContent = _content.text;

            EventTriggerListener.Get(gameObjectRef["CloseBtn"].gameObject).OnClick += LeftLerpBtn_OnClick;
            EventTriggerListener.Get(gameObjectRef["OkBtn"].gameObject).OnClick += OpenARCenter_OnClick;
            EventTriggerListener.Get(gameObjectRef["KnownBtn"].gameObject).OnClick += ExploreBtn_OnClick;

        }



        public override void SetArgs()
        {
            base.SetArgs();

            // Both arguments are parsed from their string form, so an int or a numeric string both
            // work. A non-numeric value throws FormatException.
            routeId = int.Parse(args[0].ToString());
            exploreId = int.Parse(args[1].ToString());

            // Both panels stay hidden until ExplorePerson finishes, so content left from an
            // earlier open is not shown while loading.
            center.SetActive(false);
            ARCenter.SetActive(false);

            ExplorePerson();
        }

        private async void ExplorePerson()
        {

            if (_explorePersons == null)
            {
                // The dictionary is assigned only after loading completes, so a failed load is
                // retried on the next open.
                var persons = new Dictionary<int, ExplorePersonDto>();
                var explorePersons = await FigureService.GetExplorePersons();
                foreach (var explorePerson in explorePersons)
                {
                    // A duplicate ExploreId replaces the earlier entry.
                    persons[explorePerson.ExploreId] = explorePerson;
                }
                _explorePersons = persons;
            }

            // For example, if explore id 5 has a person, its picture and content are shown and the
            // default icon is hidden. An id with no entry gets the saved title and the default
            // icon.
            if (_explorePersons.ContainsKey(exploreId))
            {
                var iconKy = _explorePersons[exploreId].PersonPicture;
                // With no picture key the person image is cleared.
                if (!string.IsNullOrEmpty(iconKy))
                {
                    // The center panel is shown only after this texture load completes.
                    var texture2D = await ImageCacheService.Instance.LoadTexture2DFromServer(iconKy);
                    UnityUtils.ChangeImageSprite(_personIcon, texture2D);

                }
                else
                {
                    _personIcon.sprite = null;
                }
                _content.text = _explorePersons[exploreId].Content;
                _icon.gameObject.SetActive(false);
                _personIcon.gameObject.SetActive(true);

            }
            else
            {
                _content.text = _dContent;
                _icon.gameObject.SetActive(true);
                _personIcon.gameObject.SetActive(false);

            }
            center.SetActive(true);
        }


        /// <summary>
        /// The empty override does not call base.OnAppearStart.
        /// </summary>
        public override void OnAppearStart()
        {
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// 计时器结束
        /// </summary>
        private void OnTimer()
        {
            GuiManager.Instance.Close(this);
        }

        public void OnHeaderDrag(Gesture gestrue)
        {

        }

        public void OnHeaderDragEnd(Gesture gesture)
        {

        }

        // 点击左上角返回按钮
        private void LeftLerpBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        /// <summary>
        /// 打开AR界面
        /// </summary>
        /// <param name="obj"></param>
        private void OpenARCenter_OnClick(GameObject obj)
        {
            center.SetActive(false);
            ARCenter.SetActive(true);
        }

        /// <summary>
        /// 探索按钮
        /// </summary>
        /// <param name="obj"></param>
        private async void ExploreBtn_OnClick(GameObject obj)
        {
            // This is checked only before the awaits below. Closing the GUI during a fetch does
            // not stop the later steps.
            if (!IsOpened)
            {
                return;
            }

            var exploreEventDto = await RouteService.Instance.GetExploreById(exploreId);

            // An event for which IsRole is false is handed over with a null role. Otherwise the
            // role for this explore is fetched and passed with it.
            if (!ExploreEvenSelect.IsRole(exploreEventDto))
            {
                ExploreEvenSelect.SelectExplore(routeId, exploreId, exploreEventDto, null);
            }
            else
            {
                var roleDto = await ExploreEventService.Instance.GetExploreRoleByExploreId(exploreId);
                if (exploreEventDto == null)
                {
                    return;
                }
                ExploreEvenSelect.SelectExplore(routeId, exploreId, exploreEventDto, roleDto);
            }

            // In the role branch, a null event returns before this line, so the GUI is not
            // released in that case.
            GuiManager.Instance.ReleaseGui(this);
        }
    }


}
