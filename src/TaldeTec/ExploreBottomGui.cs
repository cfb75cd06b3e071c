/*
 * Shows an exploration's name, introduction and place audio in a bottom panel, and links to its
 * place detail and build screens. SetArgs loads the route id, explore id and ExploreDto from args
 * and fills the panel at once. SetData stores new data that is applied on the next false report
 * from the hit target; a false report with no pending data closes the panel instead. Place data is
 * looked up through PlaceService by explore id.
 */
using Assets.Code.Common.SimpleClasses;
using FensaBex.Common;
using FensaBex.TaldeTec.View;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class ExploreBottomGui : BaseGui
    {
        #region ---参数---

        protected int routeId;

        protected int exploreId;

        private ExploreDto exploreDto;

        private ETCheckClickTarget etCheckClickTarget;
        #endregion


        #region ---系统方法---

        public override void Init()
        {
            base.Init();

            var view = GetComponent<GameObjectRef>();

            EventTriggerListener.Get(view["CloseBtn"].gameObject).OnClick += CloseBtn_OnClick;
            EventTriggerListener.Get(view["Detail"].gameObject).OnClick += DetailBtn_OnClick;
            EventTriggerListener.Get(view["Build"].gameObject).OnClick += BuildBtn_OnClick;
            etCheckClickTarget = view["Img1"].GetComponent<ETCheckClickTarget>();
            etCheckClickTarget.OnHitTarget += OnCheckClickTarget;
        }

        private bool againClick=false;
        private bool checkClick;

        /// <summary>
        /// Only a false report acts: if SetData has not been called since the last report, the
        /// panel closes; otherwise the pending data is displayed. againClick is cleared in both
        /// cases.
        /// </summary>
        private void OnCheckClickTarget(bool click)
        {
            checkClick = !click;
            if (checkClick)
            {
                if (!againClick)
                {
                    Close();
                }
                else
                {
                    SetInfo();
                    SetAudio();
                }
                againClick = false;
            }
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // The ids are parsed through ToString, so ints and numeric strings both work; args[2]
            // must be an ExploreDto.
            routeId = int.Parse(args[0].ToString());
            exploreId = int.Parse(args[1].ToString());
            exploreDto = args[2] as ExploreDto;

            SetInfo();
            SetAudio();
        }

        public void SetData(int mRouteId, int mExploreId, ExploreDto mExploreDto)
        {
            routeId = mRouteId;
            exploreId = mExploreId;
            exploreDto = mExploreDto;
            // Marks the new data as pending; nothing is displayed until OnCheckClickTarget
            // receives false.
            againClick = true;
        }

        private async void SetInfo()
        {
            var view = GetComponent<GameObjectRef>();
            view["Title"].GetComponent<Text>().text = exploreDto.Name;
            view["Describe"].GetComponent<Text>().text = exploreDto.Introduction;
        }

        private async void SetAudio()
        {
            // Makes two lookups, from explore id to place relation and then from place id to
            // place; a null at either step leaves the player unchanged.
            var explorePlaceRelationDto = await PlaceService.Instance.GetPlaceExploreByExploreId(exploreId);
            if (explorePlaceRelationDto != null)
            {
                var routePlace = await PlaceService.Instance.GetPlacesByPlaceId(explorePlaceRelationDto.PlaceId, false);
                if (routePlace != null)
                {
                    GetComponent<GameObjectRef>()["MusicPlay"].GetComponent<MusicPlayGui>().SetAudio(routePlace.Audio, false);
                }
            }
        }

        public override void OnAppearStart()
        {
        }

        public override void Close()
        {
            base.Close();
        }
        #endregion

        #region ---方法---

        private void CloseBtn_OnClick(GameObject obj)
        {
            GuiManager.Instance.Close(this);
        }

        private async void DetailBtn_OnClick(GameObject obj)
        {
            // Opens place detail only when a place relation exists for this explore id.
            var explorePlaceRelationDto = await PlaceService.Instance.GetPlaceExploreByExploreId(exploreId);
            if (explorePlaceRelationDto != null)
            {
                GuiManager.Instance.Open<PlaceDetailGui>(explorePlaceRelationDto.PlaceId);
            }
        }

        private void BuildBtn_OnClick(GameObject obj)
        {
            // ExploreBuildGui parses this id from its args[0].
            GuiManager.Instance.Open<ExploreBuildGui>(exploreId);
        }

        #endregion
    }
}
