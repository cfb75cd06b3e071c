/*
 * Lays out a hotel image carousel. The Carousel on this object gets screen-scaled cell sizes and
 * the image list, and this object's height is then set to one cell.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using System.Collections.Generic;
using FensaBex.Common;


namespace TaldeTec
{
	public class HotelCarousel : HotelCarouselBase
	{
		#region PRIVATE
		private Carousel _carousel;
		#endregion
		#region PROPERTIES


		#endregion

		#region OVERRIDES

        public void OnEnable()
		{
			Init();

		}
		#endregion

		#region Private Method
		private void Init()
		{
			// Re-cached on every enable; InitCarousel dereferences it, so calling it before
			// OnEnable throws NullReferenceException.
			_carousel = transform.GetComponent<Carousel>();
		}

		#endregion

		#region Public Method

		public void InitCarousel(List<string> images)
        {
            _carousel.CellSizeWidth = 644 * ScreenUtils.screenLocalScale;
            _carousel.CellSizeHeight = 292 * ScreenUtils.screenLocalScale;
            _carousel.InitImage(images);
            _carousel.Init(images.Count);

            // Only the height changes and the width is kept; for example, a scale of 2 makes the
            // height 584.
            var t=transform.GetComponent<RectTransform>().sizeDelta;
            transform.GetComponent<RectTransform>().sizeDelta= new Vector2(t.x, _carousel.CellSizeHeight);

		}
        #endregion
    }
	
}
