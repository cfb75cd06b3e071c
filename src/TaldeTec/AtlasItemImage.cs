/*
 * One thumbnail in a place's atlas grid. It shows a texture and, when clicked, opens the atlas
 * detail screen for its place id and image index.
 */
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
namespace TaldeTec
{
    public class AtlasItemImage : AtlasItemImageBase, IPointerClickHandler
    {

        public Image Image;
        private int _index;
        private int _placeId;

        public void SetImage(Texture2D texture)
        {
            // A null texture is ignored, so the previously shown sprite stays.
            if (texture != null)
            {
                UnityUtils.ChangeImageSprite(Image, texture);
            }
        }
        public void SetIndex(int index)
        {
            _index = index;
        }

        public void SetPlaceId(int placeId)
        {
            _placeId = placeId;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Debug.Log($"点击景集{_placeId}  图片Id{_index}");
            // The values go in the order constant 0, place id, image index.
            var args = new object[]{0,_placeId,_index};
            GuiManager.Instance.Open<AtlasDetailGui>(args);
        }
    }

}
