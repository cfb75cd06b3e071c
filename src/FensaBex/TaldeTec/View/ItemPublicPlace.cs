/*
 * Places one public facility marker on the map. Init stores the map control, data, level list and
 * level index, and creates the state object once. It then wires the object's text and image
 * references and fills in the name, type icon, position and click handler. Every step after
 * creation is skipped when the data has no public place record.
 */
using FensaBex.Common;
using TaldeTec;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.TaldeTec.View
{
    public class ItemPublicPlace : ItemPointBase
    {
        private MapControl mapControl;
        private PublicItem data;
        private List<MapDto> mapDtos;
        private int placeLevel;

        private GameObject publicState;
        private Text nameObj;
        private Text nameTextObj;
        private Image completeObj;

        public async void Init(MapControl mapControl, PublicItem data, List<MapDto> mapDtos, int placeLevel)
        {
            this.mapControl = mapControl;
            // Tenancy is neither Find nor Place, so CreateState builds the PublicState object for
            // this marker.
            placeType = PlaceType.Tenancy;
            this.data = data;
            this.mapDtos = mapDtos;
            this.placeLevel = placeLevel;

            // The state object is created only on the first Init; later calls reuse it and just
            // refresh the references and data.
            if (publicState == null)
            {
                publicState = await CreateState();
            }
            InitRef();
            InitData();
        }

        /// <summary>
        /// With no publicPlaceDto the text and image references stay unset, and InitData then
        /// skips reading data.publicPlaceDto and these references.
        /// </summary>
        private void InitRef()
        {
            if (data.publicPlaceDto == null)
            {
                return;
            }
            var refs = publicState.GetComponent<GameObjectRef>();
            nameObj = refs["Name"].GetComponent<Text>();
            nameTextObj = refs["NameText"].GetComponent<Text>();
            completeObj = refs["Complete"].GetComponent<Image>();
        }

        private void InitData()
        {
            if (data.publicPlaceDto == null)
            {
                return;
            }
            UpdateNameTxt();
            UpdateIcon();
            UpdatePos();
            OnClick();
        }

        private void OnClick()
        {
            // Assigning the callback rather than adding it keeps a single handler when Init runs
            // again. The map level and place record are read at click time, so the zoom uses their
            // current values.
            EventTriggerListener.Get(publicState).OnClickCallback = (go) =>
            {
                var index = MapService.Instance.curMapLevel;
                mapControl.OnChangeScaleSlerp(index, data.publicPlaceDto.PosInUnityMapUI, PlaceType.Tenancy, data.publicPlaceDto);
            };
        }

        private void UpdateIcon()
        {
            var iconName = string.Empty;
            switch (data.publicPlaceDto.Type)
            {
                case 1:
                    iconName = "ToiletState";
                    break;
                case 2:
                    iconName = "SteamerState";
                    break;
                case 3:
                    iconName = "PowercarState";
                    break;
                case 4:
                    iconName = "PortableBatteryState";
                    break;
                case 5:
                    iconName = "UmbrellaState";
                    break;
                case 6:
                    iconName = "PramState";
                    break;
                case 7:
                    iconName = "BusState";
                    break;
                case 8:
                    iconName = "SubwayState";
                    break;
                case 9:
                    iconName = "PhotoState";
                    break;
                case 10:
                    iconName = "OnlineState";
                    break;
                default:
                    break;
            }
            // Types outside 1 to 10 leave iconName empty, so the icon image keeps whatever sprite
            // it already had.
            if (!string.IsNullOrEmpty(iconName))
            {
                // The icon is set on the first child of the Complete image, not on Complete
                // itself.
                SetIcon(completeObj.transform.GetChild(0).GetComponent<Image>(), iconName);
            }
        }

        /// <summary>
        /// 刷新名字
        /// </summary>
        private void UpdateNameTxt()
        {
            nameObj.text= data.publicPlaceDto.Name;
            nameTextObj.text = data.publicPlaceDto.Name;
        }

        /// <summary>
        /// 刷新点位置
        /// </summary>
        private void UpdatePos()
        {
            var vector2 = UnityUtils.ToVector2(data.publicPlaceDto.PosInUnityMapUI);
            // The count check keeps placeLevel a valid index, and a null vector leaves the
            // position unchanged.
            if (vector2!= null && mapDtos!=null && mapDtos.Count> placeLevel)
            {
                // The stored position is scaled by this level's Proportion over level 0's. For
                // example, (100, 40) with Proportion 3 at placeLevel and 1.5 at level 0 becomes
                // (200, 80).
                transform.localPosition = vector2.Value * mapDtos[placeLevel].Proportion / mapDtos[0].Proportion;
            }
        }
    }
}
