using System.Linq;
using UnityEngine;

namespace TaldeTec
{
	public class StoreFoodGuiView : StoreFoodGuiViewBase
	{
		/// <summary>
		/// This method is called when ContentPictures is changed in the view model for the StoreFoodGuiView
		/// </summary>
		/// <param name="arg1"></param>
		public override void ContentPicturesChanged(string arg1)
		{
            // A null or empty value leaves the carousel as it was, as in the hotel detail.
            if (string.IsNullOrEmpty(arg1)) return;

		    FoodCarousel.InitCarousel(arg1.Split(',').ToList());
        }
    }
}
