/*
 * Sizes and fills the Carousel on this object from a list of image sources, then matches this
 * object's height to one cell. OnEnable caches the Carousel, so InitCarousel must not run before
 * the object has been enabled.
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
	public class FoodCarousel : FoodCarouselBase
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
			_carousel = transform.GetComponent<Carousel>();
		}

		#endregion

		#region Public Method

		public void InitCarousel(List<string> images)
        {
            // The base cell of 644 by 292 is scaled for the screen; a scale of 1.5 gives 966 by
            // 438.
            _carousel.CellSizeWidth = 644 * ScreenUtils.screenLocalScale;
            _carousel.CellSizeHeight = 292 * ScreenUtils.screenLocalScale;
            _carousel.InitImage(images);
            _carousel.Init(images.Count);

            var t=transform.GetComponent<RectTransform>().sizeDelta;
            transform.GetComponent<RectTransform>().sizeDelta= new Vector2(t.x, _carousel.CellSizeHeight);
		}
		#endregion
	}
	
}
