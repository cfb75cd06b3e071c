/*
 * Shows one atlas image with two buttons. The save button opens the share screen with the current
 * texture, and the place name loads that place and opens its detail screen.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine.UI;
using FensaBex.Common;
namespace TaldeTec
{
	public class AtlasDetailObj : AtlasDetailObjBase
	{
       private Image _image;
       private Texture2D _currentImage;
       private int _placeId;

        public override void Awake()
        {
            base.Awake();
            // Both buttons are looked up by key on this object's GameObjectRef, so SaveBtn and
            // PlaceName entries must exist there.
            var refs = this.GetComponent<FensaBex.TaldeTec.View.GameObjectRef>();
            _image = this.GetComponent<Image>();
            EventTriggerListener.Get(refs["SaveBtn"]).OnClick += SaveBtn_OnClick;
            EventTriggerListener.Get(refs["PlaceName"]).OnClick += PlaceName_OnClick;
        }

        public void SetImage(Texture2D texture)
        {
            _currentImage = texture;
            UnityUtils.ChangeImageSprite(_image,texture);
        }

        public void SetPlaceId(int id)
        {
            _placeId = id;
        }

        private void SaveBtn_OnClick(GameObject obj)
        {
            // Nothing happens until SetImage has supplied a texture.
            if(_currentImage == null) return;
            MonoBehaviour.print("分享图片");
            GuiManager.Instance.Open<ShareGui>(_currentImage);
        }

        private async void PlaceName_OnClick(GameObject obj)
        {
            var place = await PlaceService.Instance.GetPlacesByPlaceId(_placeId, false);
            // When no place is found, no screen opens; _placeId is 0 if SetPlaceId was never
            // called.
            if(place != null)
                await GuiManager.Instance.OpenAsync<PlaceDetailGui>(place.Id);
        }
	}
	
}
