/*
 * Fills the travel-hotel list of its view model from the scenic area service and keeps each item's
 * comment count current. Setup subscribes to RefreshCommentSumEvent, and
 * InitializeAllTravelHotelGui stores the view model and starts the async load. The load rebuilds
 * TravelHotelLabelItems one hotel at a time, awaiting each picture before adding the item. The
 * stored view model is the state both paths share, so comment-count events that arrive before
 * initialization are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class AllTravelHotelGuiController : AllTravelHotelGuiControllerBase
    {
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }

        /// <summary>
        /// Set only in InitializeAllTravelHotelGui and null until then; both the event handler and
        /// the loader check it first.
        /// </summary>
        private  AllTravelHotelGuiViewModel _allTravelHotelGuiViewModel;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshCommentSumEvent>().Subscribe(RefreshCommentSum);
        }

        private void RefreshCommentSum(RefreshCommentSumEvent evt)
        {
            if(_allTravelHotelGuiViewModel==null)
                return;
            if (evt.CommentType == CommentType.TravelHotel)
            {
                // SingleOrDefault returns null when no item matches, and throws if two items carry
                // the same HotelId.
                TravelHotelLabelItemViewModel travelHotelLabelItemViewModel = _allTravelHotelGuiViewModel.TravelHotelLabelItems.SingleOrDefault(p => p.HotelId == evt.TypeId);
                if (travelHotelLabelItemViewModel!=null)
                {
                    travelHotelLabelItemViewModel.Sum = evt.Sum.ToString();
                }
            }
        }

        /// <summary>
        /// Deferred System.Action InitializeAllTravelHotelGui
        /// </summary>
        public override void InitializeAllTravelHotelGui(AllTravelHotelGuiViewModel viewModel)
        {
            base.InitializeAllTravelHotelGui(viewModel);
            _allTravelHotelGuiViewModel = viewModel;
            GetTravelHotel();
        }

        private async void GetTravelHotel()
        {
            if (_allTravelHotelGuiViewModel == null) return;
            List<TravelHotelDto> travelHotelDtoList =await ScenicAreaService.GetTravelHotels();
            if (travelHotelDtoList == null) return;
            // Clearing happens only after a non-null result, so a null fetch keeps the old list
            // while an empty one clears it.
            _allTravelHotelGuiViewModel.TravelHotelLabelItems.Clear();
            for (int i = 0; i < travelHotelDtoList.Count; i++)
            {
                TravelHotelLabelItemViewModel travelHotel=new TravelHotelLabelItemViewModel(EventAggregator);
                travelHotel.HotelName = travelHotelDtoList[i].HotelName;
                travelHotel.HotelId = travelHotelDtoList[i].Id;
                travelHotel.PersonalPay = travelHotelDtoList[i].PersonalPay;
                // Each picture load is awaited before the item is added, so items appear one by
                // one in server order.
                travelHotel.HotelPicture= await ImageCacheService.LoadTexture2DFromServer(travelHotelDtoList[i].HotelPicture);
                travelHotel.HotelLabel = travelHotelDtoList[i].HotelLabel;
                // Appending string.Empty turns the count into its text form, e.g. 12 becomes "12".
                travelHotel.Sum = travelHotelDtoList[i].Sum+string.Empty;
                _allTravelHotelGuiViewModel.TravelHotelLabelItems.Add(travelHotel);
            }

        }
    }
}
