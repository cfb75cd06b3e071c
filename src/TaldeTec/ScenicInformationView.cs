using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Services;

namespace TaldeTec
{
	public class ScenicInformationView : ScenicInformationViewBase
	{
        /// <summary>
		/// This method is called when PersonalPayStr is changed in the view model for the ScenicInformationView
		/// </summary>
		/// <param name="arg1"></param>
		public override void PersonalPayStrChanged(string arg1)
        {
            // Narration values are passed through unfiltered, including null or empty strings,
            // unlike the food and hotel handlers below.
            ScenicNarrateBtns.PersonalPay(arg1);
        }
        /// <summary>
        /// This method is called when PlayDayStr is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void PlayDayStrChanged(string arg1)
        {
            ScenicNarrateBtns.PlayDay(arg1);
        }
        /// <summary>
        /// This method is called when PlayTimeStr is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void PlayTimeStrChanged(string arg1)
        {
            ScenicNarrateBtns.PlayTime(arg1);
        }
        /// <summary>
        /// This method is called when ScenicInformationStr is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void ScenicInformationStrChanged(string arg1)
        {
            ScenicNarrateBtns.Info(arg1);
        }

        /// <summary>
        /// This method is called when you should initialize the view model for the ScenicInformationView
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
        /// <summary>
        /// Travel notes are copies of the TravelNoteObj template, built the same way as other list
        /// items. The create event is published only when present, and the copy is activated before
        /// being returned.
        /// </summary>
        public override uFrame.MVVM.Views.ViewBase TravelNoteItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            var view = InstantiateView(TravelNoteObj.gameObject, viewModel);
            if (view.CreateEventData != null)
                Publish(view.CreateEventData.Value);
            view.gameObject.SetActive(true);
            return view;
        }

        public override void TravelNoteItemsAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }

        /// <summary>
        /// Base removal runs before the note's GameObject is destroyed.
        /// </summary>
        public override void TravelNoteItemsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
            base.TravelNoteItemsRemoved(view);
            Destroy(view.gameObject);
        }

        /// <summary>
        /// This method is called when FoodId1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodId1Changed(int arg1)
        {
            // Food ids are forwarded even when zero, whereas hotel ids of zero are skipped.
            TravelStoreFoods.SetFoodId1(arg1);
        }
        /// <summary>
        /// This method is called when FoodId2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodId2Changed(int arg1)
        {
            // Zero is forwarded here too.
            TravelStoreFoods.SetFoodId2(arg1);
        }
        /// <summary>
        /// This method is called when FoodPicture1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodPicture1Changed(Texture2D arg1)
        {
            // A null texture is skipped, so the previous image stays until a real one arrives.
            if (arg1 == null) return;
            TravelStoreFoods.SetImage1(arg1);
        }
        /// <summary>
        /// This method is called when FoodPicture2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodPicture2Changed(Texture2D arg1)
        {
            // A null texture keeps the current second image.
            if (arg1 == null) return;
            TravelStoreFoods.SetImage2(arg1);
        }
        /// <summary>
        /// This method is called when FoodLabels1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodLabels1Changed(string arg1)
        {
            // Only null is filtered: an empty label is still forwarded, unlike hotel labels, which
            // skip empty strings as well.
            if (arg1 == null) return;
            TravelStoreFoods.SetLabel1(arg1);
        }
        /// <summary>
        /// This method is called when FoodLabels2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void FoodLabels2Changed(string arg1)
        {
            // An empty string still reaches SetLabel2, and only null is dropped.
            if (arg1 == null) return;
            TravelStoreFoods.SetLabel2(arg1);
        }
        /// <summary>
        /// This method is called when HotelPicture1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelPicture1Changed(Texture2D arg1)
        {
            // A null texture is ignored, keeping the current hotel image.
            if (arg1 == null) return;
            TravelHotels.SetImage1(arg1);
        }
        /// <summary>
        /// This method is called when HotelPicture2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelPicture2Changed(Texture2D arg1)
        {
            if (arg1 == null) return;
            TravelHotels.SetImage2(arg1);
        }
        /// <summary>
        /// This method is called when HotelLabels1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelLabels1Changed(string arg1)
        {
            // Null or empty hotel labels leave the previous label in place.
            if (string.IsNullOrEmpty(arg1)) return;

            TravelHotels.SetLabel1(arg1);
        }
        /// <summary>
        /// This method is called when HotelLabels2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelLabels2Changed(string arg1)
        {
            if (string.IsNullOrEmpty(arg1)) return;

            TravelHotels.SetLabel2(arg1);
        }
        /// <summary>
        /// This method is called when HotelId1 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelId1Changed(int arg1)
        {
            // An id of zero is ignored, so the previously set hotel id stays in effect.
            if (arg1 == 0) return;
            TravelHotels.SetHotelId1(arg1);
        }
        /// <summary>
        /// This method is called when HotelId2 is changed in the view model for the ScenicInformationView
        /// </summary>
        /// <param name="arg1"></param>
        public override void HotelId2Changed(int arg1)
        {
            // A zero id is skipped, the same as for the first hotel.
            if (arg1 == 0) return;
            TravelHotels.SetHotelId2(arg1);
        }
    }
}
