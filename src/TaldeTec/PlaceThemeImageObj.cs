/*
 * A clickable theme tile that stores a place id and shows an icon and a figure image. On a pointer
 * click it closes the assigned AllPlaceThemeGui through GuiManager. It then hands the id to the
 * PlaceThemeView that Awake found on the same GameObject.
 */
using FensaBex.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;



namespace TaldeTec
{
    public class PlaceThemeImageObj : PlaceThemeImageObjBase, IPointerClickHandler
    {

        private int _placeId;

        public Image PlaceIcon;

        public Image PlaceFigure;

        private PlaceThemeView _placeThemeView;

        public AllPlaceThemeGui AllPlaceThemeGui;

        public override void Awake()
        {
            base.Awake();
            // This is looked up once here, and OnPointerClick depends on a PlaceThemeView being
            // present on this GameObject.
            _placeThemeView = GetComponent<PlaceThemeView>();
        }




        /// <summary>
        /// Call this before any click, or the field's default of 0 is what gets forwarded.
        /// </summary>
        public void SetId(int id)
        {
            _placeId = id;
        }

        public void SetIcon(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(PlaceIcon, texture);
        }

        public void SetFigure(Texture2D texture)
        {
            UnityUtils.ChangeImageSprite(PlaceFigure, texture);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            print("点击 " + _placeId);
            // When no gui is assigned, closing is skipped, but the view is still told about the
            // click.
            if (AllPlaceThemeGui != null)
                GuiManager.Instance.Close(AllPlaceThemeGui);
            _placeThemeView.Click(_placeId);
        }
    }
}
