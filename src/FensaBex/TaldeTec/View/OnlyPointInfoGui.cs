/*
 * Panel that shows the name of one map point from a type and id passed as arguments: either an
 * explore point with its route, or a place. It announces on the event bus when it opens and when
 * it closes, so the map can react. When it was opened with a third argument, closing it also
 * reopens the scenic-spot footer panel.
 */
using FensaBex.Common;
using TaldeTec;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public partial class OnlyPointInfoGui : BaseGui
    {
        #region Private Members

        private Text NameText;
        private Text RouteText;
        private GameObject closeBtn;
        private int type;
        private int typeId;
        #endregion

        #region Properties Members

        protected RouteService RouteService;
        protected PlaceService PlaceService;
        private bool _fromScenicSpot;
        #endregion

        public OnlyPointInfoGui()
        {

        }

        /// <summary>
        /// Looks up the Name, Route and Btn children by key and resolves both services from the
        /// kernel container; InitData uses all of them.
        /// </summary>
        public override void Init()
        {
            this.ShowStyle = ShowStyle.MoveUp;
            var go = GetComponent<GameObjectRef>();
            NameText = go["Name"].GetComponent<Text>();
            RouteText = go["Route"].GetComponent<Text>();
            EventTriggerListener.Get(go["Btn"]).OnClick += BackBtn_OnClick;
            this.RouteService = uFrameKernel.Container.Resolve<global::TaldeTec.RouteService>();
            this.PlaceService = uFrameKernel.Container.Resolve<global::TaldeTec.PlaceService>();
        }

        public override void SetArgs()
        {
            base.SetArgs();
            // Both arguments are parsed from their string form, so a non-numeric value throws
            // here. For the third argument only its presence matters, not its value.
            type = int.Parse(args[0].ToString());
            typeId = int.Parse(args[1].ToString());
            if (args.Length == 3)
            {
                _fromScenicSpot = true;
            }
            InitData(type, typeId);
        }

        private async void InitData(int type, int typeId)
        {
            // Type 1 is an explore point and type 2 a place. Any other type leaves the texts
            // unchanged but still publishes the open event.
            if (type == 1)
            {
                var exploreDto = await RouteService.GetExploreById(typeId);
                var routeId = await RouteService.GetRouteIdByExploreId(typeId);
                // A route id of 0 falls back to route 1.
                if (routeId == 0)
                {
                    routeId = 1;
                }
                var routeDto = await RouteService.GetRouteById(routeId);
                NameText.text = exploreDto.Name;
                // Places the route label 50 units to the right of the rendered end of the name.
                RouteText.transform.localPosition = NameText.transform.localPosition + Vector3.right*(NameText.preferredWidth + 50);
                RouteText.text = string.Format("所在路线:{0}", routeDto.Name);
            }
            else if (type == 2)
            {
                var placeDto = await PlaceService.GetPlacesById(typeId);
                NameText.text = placeDto.Name;
                RouteText.text = string.Empty;
            }

            // Sent only after the awaited lookups finish, so the open event follows the filling of
            // the texts.
            this.Publish(new MapOnlyEvent_Send { Type = type, TypeId=typeId , Open = true});
        }



        #region Event

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        private void Update()
        {
        }

        /// <summary>
        /// Publishes the close event with the same type and id before closing the panel.
        /// </summary>
        private void BackBtn_OnClick(GameObject obj)
        {
            Publish(new MapOnlyEvent_Send { Type = type, TypeId = typeId, Open = false });
            GuiManager.Instance.CloseBack(this);
            BackMainKnapsack();
        }

        private void BackMainKnapsack()
        {
            if (_fromScenicSpot)
            {
                // The flag is cleared so the footer panel is reopened only once per opening.
                _fromScenicSpot = false;
                this.Publish(new OpenMainFooterPanelEvent(){PanelType = FooterPanelType.ScenicSpot});
            }
        }
        #endregion
    }
}
