/*
 * Shows a place's detail images in a carousel. OnEnable caches the Carousel and the Popular
 * marker, and InitCarousel needs both. InitCarousel splits the comma-separated image names, sets a
 * fixed cell size, loads and sizes the carousel, and matches this object's height to the cell
 * height.
 */
using System.Collections.Generic;
using FensaBex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class PDCarouselItem : PDCarouselItemBase
    {
        private GameObject _popularObj;
        private Carousel _carousel;


        public PDCarouselItem()
        {
        }

        public void OnEnable()
        {
            Init();
        }


        public void Clear()
        {
            // ReferenceEquals tests only whether a carousel was ever cached, not whether its Unity
            // object has since been destroyed.
            if (ReferenceEquals(_carousel, null))
                return;
            _carousel.Hide();
        }


        private void Init()
        {
            _carousel = transform.GetComponent<Carousel>();
            _popularObj = transform.Find("Popular").gameObject;
        }


        public void InitCarousel(PlaceDto placeDto)
        {
            // Each comma-separated name becomes one cell, so "a,b,c" gives three images and
            // Init(3).
            List<string> imageIdList = new List<string>(placeDto.DetailsImageName.Split(','));
            _carousel.CellSizeWidth = 660.5f;
            _carousel.CellSizeHeight = 400.7f;
            _carousel.InitImage(imageIdList);
            _carousel.Init(imageIdList.Count);

            var size = transform.GetComponent<RectTransform>().sizeDelta;
            transform.GetComponent<RectTransform>().sizeDelta = new Vector2(size.x, _carousel.CellSizeHeight);
            _popularObj.gameObject.SetActive(placeDto.Popular);
        }
    }
}
