/*
 * Loads one hotel's details into the hotel view model. The hotel id arrives through OpenHotelEvent
 * and the view model through InitializeHotelGui. Both call GetHotels, which does nothing until
 * both are present, so they may arrive in either order.
 */
using uFrame.IOC;
using UniRx;
using UnityEngine;

namespace TaldeTec
{
    public class HotelGuiController : HotelGuiControllerBase
    {
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        private HotelGuiViewModel _hotelGuiViewModel;

        /// <summary>
        /// Zero means no hotel has been chosen yet, and GetHotels skips loading while it is zero.
        /// </summary>
        private int _hotelId;


        public override void Setup()
        {
            base.Setup();
            this.OnEvent<OpenHotelEvent>().Subscribe(SetHotel);
        }

        private void SetHotel(OpenHotelEvent evt)
        {
            _hotelId = evt.HotelId;
            GetHotels();
        }

        public override void InitializeHotelGui(HotelGuiViewModel viewModel)
        {
            base.InitializeHotelGui(viewModel);
            _hotelGuiViewModel = viewModel;
            GetHotels();

        }

        private async void GetHotels()
        {
            if (_hotelGuiViewModel == null || _hotelId == 0) return;
            TravelHotelDto travelHotelDto =await ScenicAreaService.GetTravelHotelById(_hotelId);
            if (travelHotelDto == null) return;
            // HotelId is copied from the requested id, not from the result.
            _hotelGuiViewModel.HotelId = _hotelId;
            _hotelGuiViewModel.Name=travelHotelDto.HotelName;
            _hotelGuiViewModel.ContentPictures = travelHotelDto.ContentPictures;
            _hotelGuiViewModel.HotelLabel = travelHotelDto.HotelLabel;
            _hotelGuiViewModel.Pay = travelHotelDto.PersonalPay;
            _hotelGuiViewModel.Site = travelHotelDto.Site;
            _hotelGuiViewModel.ShopTime = travelHotelDto.ShopTime;
            _hotelGuiViewModel.Phone = travelHotelDto.Phone;
            _hotelGuiViewModel.HotelServices = travelHotelDto.HotelService;


        }

        /// <summary>
        /// Refresh does nothing here and does not call the base implementation.
        /// </summary>
        public override void Refresh(HotelGuiViewModel viewModel)
        {

        }
    }
}
