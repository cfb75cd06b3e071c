using System.Linq;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
	public class HotelGuiView : HotelGuiViewBase
	{
		/// <summary>
		/// This method is called when ContentPictures is changed in the view model for the HotelGuiView
		/// </summary>
		/// <param name="arg1"></param>
		public override void ContentPicturesChanged(string arg1)
		{
            // A null or empty value leaves the carousel as it was instead of clearing it.
            if (string.IsNullOrEmpty(arg1)) return;

		    // The value is comma-separated: "a.png,b.png" gives two entries. Empty segments are
		    // kept, so "a,,b" gives three entries with an empty middle one.
		    var list = arg1.Split(',').ToList();
		    HotelCarousel.InitCarousel(list);
        }
        /// <summary>
        /// This method is called when HotelId is changed in the view model for the HotelGuiView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelIdChanged(int arg1)
        {
            // Zero is ignored, and a nonzero id causes no view change either.
            if (arg1 == 0) return;
        }
        /// <summary>
        /// This method is called when HotelLabel is changed in the view model for the HotelGuiView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelLabelChanged(string arg1)
        {
            // A null or empty label leaves the previous label on screen.
            if (string.IsNullOrEmpty(arg1)) return;

            HotelLabelObj.SetLabel(arg1);
        }
        /// <summary>
        /// This method is called when HotelServices is changed in the view model for the HotelGuiView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelServicesChanged(string arg1)
        {
            // A null or empty value keeps the services already shown.
            if (string.IsNullOrEmpty(arg1)) return;

            HotelServiceObj.SetServices(arg1);
        }

       

        /// <summary>
        /// This method is called when you should initialize the view model for the HotelGuiView
        /// </summary>
        /// <param name="model"></param>
		protected override void InitializeViewModel (uFrame.MVVM.ViewModels.ViewModel model)
		{
		    base.InitializeViewModel(model);
		}

        /// <summary>
        /// This will be called after the view is injected but before the view is initialized.
        /// </summary>

        public override void Bind()
        {
            base.Bind();
        }
    }
}
