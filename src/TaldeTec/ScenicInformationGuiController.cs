/*
 * Loads the content of the scenic information screen from ScenicAreaService into one view model:
 * narrative texts, a list of travel notes, two food stores and two hotels. Pictures are fetched
 * through ImageCacheService. InitializeScenicInformationGui first stores the view model in a
 * field. It then starts four async loaders without awaiting them, so they run side by side and
 * each writes its own properties whenever its request finishes. Setup subscribes to
 * RefreshCommentSumEvent. Its handler rewrites the displayed comment count of whichever food or
 * hotel slot carries the event's id. The stored view model is the only state the methods share,
 * and every loader and the handler return early while it is null.
 */
using System;
using AltaRa.DTO;
using UniRx;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public class ScenicInformationGuiController : ScenicInformationGuiControllerBase
    {
        #region 声明

        /// <summary>
        /// Set once in InitializeScenicInformationGui and read by every loader and by the event
        /// handler.
        /// </summary>
        private ScenicInformationGuiViewModel _scenicInformationGuiViewModel;

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public PlaceService PlaceService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService { get; set; }
        #endregion

        #region View事件挂接
        public override void Setup()
        {
            base.Setup();
            // The subscription can exist before any view model is initialized, so the handler must
            // cope with the field still being null.
            this.OnEvent<RefreshCommentSumEvent>().Subscribe(RefreshCommentSum);
        }

        #endregion

        #region ViewModel事件挂接
        #endregion

        #region 用户操作方法
        #endregion
        public override void InitializeScenicInformationGui(ScenicInformationGuiViewModel viewModel)
        {
            base.InitializeScenicInformationGui(viewModel);
            // Must be assigned before the loaders start, because each loader returns immediately
            // when this field is null.
            _scenicInformationGuiViewModel = viewModel;
            // These async void calls are fire-and-forget: the four requests overlap, their
            // completion order is not fixed, and an exception in one does not stop the others from
            // starting.
            GetScenicNarrate();
            GetTravelNote();
            GetStoreFoods();
            GetHotel();
        }

        private async void GetScenicNarrate()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }
            var scenicNarrateDto = await ScenicAreaService.GetScenicNarrate();
            if (scenicNarrateDto == null)
            {
                return;
            }
            _scenicInformationGuiViewModel.ScenicInformationStr = scenicNarrateDto.InformationContent;
            _scenicInformationGuiViewModel.PlayTimeStr = scenicNarrateDto.PlayTimeContent;
            _scenicInformationGuiViewModel.PlayDayStr = scenicNarrateDto.PlayDaysContent;
            _scenicInformationGuiViewModel.PersonalPayStr = scenicNarrateDto.PersonalPay;
        }

        /// <summary>
        /// Rebuilds TravelNoteItems from the server list. A null result leaves the existing items
        /// untouched, while an empty list clears them.
        /// </summary>
        private async void GetTravelNote()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }
            var travelNoteDtos = await ScenicAreaService.GetTravelNotes();
            if (travelNoteDtos == null)
            {
                return;
            }
            // Clearing before adding keeps a repeated load from duplicating entries.
            _scenicInformationGuiViewModel.TravelNoteItems.Clear();
            for (int i = 0; i < travelNoteDtos.Count; i++)
            {
                var travelNoteItemViewModel= new TravelNoteItemViewModel(EventAggregator);
                travelNoteItemViewModel.TravelNoteId = travelNoteDtos[i].Id;
                travelNoteItemViewModel.NoteName = travelNoteDtos[i].NoteName;
                // Each picture is awaited inside the loop, so items are appended one at a time in
                // server order, each only after its picture has loaded.
                travelNoteItemViewModel.NotePicture =await ImageCacheService.LoadTexture2DFromServer(travelNoteDtos[i].NotePicture);
                
                _scenicInformationGuiViewModel.TravelNoteItems.Add(travelNoteItemViewModel);
            }
        }

        private async void GetStoreFoods()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }
            var travelStoreFoods = await ScenicAreaService.GetTravelStoreFoods();
            // Fewer than two stores sets nothing at all, and any stores past the second are
            // ignored, because the screen has exactly two fixed food slots.
            if (travelStoreFoods != null && travelStoreFoods.Count >= 2)
            {
                _scenicInformationGuiViewModel.FoodId1 = travelStoreFoods[0].Id;
                _scenicInformationGuiViewModel.FoodName1 = travelStoreFoods[0].StoreName;
                _scenicInformationGuiViewModel.FoodPay1 = travelStoreFoods[0].PersonalPay;
                // Awaiting here means slot 1's id, name and pay are visible before its picture,
                // and slot 2 is only filled after picture 1 has loaded.
                _scenicInformationGuiViewModel.FoodPicture1 = await ImageCacheService.LoadTexture2DFromServer(travelStoreFoods[0].StorePicture);
                _scenicInformationGuiViewModel.FoodLabels1 = travelStoreFoods[0].StoreLabel;
                // Concatenating with string.Empty turns the numeric count into text, so a Sum of
                // 12 becomes "12".
                _scenicInformationGuiViewModel.FoodCommentSum1 = travelStoreFoods[0].Sum + string.Empty;
                _scenicInformationGuiViewModel.FoodId2 = travelStoreFoods[1].Id;
                _scenicInformationGuiViewModel.FoodName2 = travelStoreFoods[1].StoreName;
                _scenicInformationGuiViewModel.FoodPay2 = travelStoreFoods[1].PersonalPay;
                _scenicInformationGuiViewModel.FoodPicture2 = await ImageCacheService.LoadTexture2DFromServer(travelStoreFoods[1].StorePicture);
                _scenicInformationGuiViewModel.FoodLabels2 = travelStoreFoods[1].StoreLabel;
                _scenicInformationGuiViewModel.FoodCommentSum2 = travelStoreFoods[1].Sum + string.Empty;
            }
        }

        private async void GetHotel()
        {
            if (_scenicInformationGuiViewModel == null)
            {
                return;
            }
            var travelHotelDtos = await ScenicAreaService.GetTravelHotels();
            // Same two-slot rule as the food stores: fewer than two hotels sets nothing, and extra
            // hotels are ignored.
            if (travelHotelDtos != null && travelHotelDtos.Count >= 2)
            {
                _scenicInformationGuiViewModel.HotelId1 = travelHotelDtos[0].Id;
                _scenicInformationGuiViewModel.HotelName1 = travelHotelDtos[0].HotelName;
                _scenicInformationGuiViewModel.HotelPay1 = travelHotelDtos[0].PersonalPay;
                _scenicInformationGuiViewModel.HotelPicture1 = await ImageCacheService.LoadTexture2DFromServer(travelHotelDtos[0].HotelPicture);
                _scenicInformationGuiViewModel.HotelLabels1 = travelHotelDtos[0].HotelLabel;
                _scenicInformationGuiViewModel.HotelCommentSum1 = travelHotelDtos[0].Sum + string.Empty;
                _scenicInformationGuiViewModel.HotelId2 = travelHotelDtos[1].Id;
                _scenicInformationGuiViewModel.HotelName2 = travelHotelDtos[1].HotelName;
                _scenicInformationGuiViewModel.HotelPay2 = travelHotelDtos[1].PersonalPay;
                _scenicInformationGuiViewModel.HotelPicture2 = await ImageCacheService.LoadTexture2DFromServer(travelHotelDtos[1].HotelPicture);
                _scenicInformationGuiViewModel.HotelLabels2 = travelHotelDtos[1].HotelLabel;
                _scenicInformationGuiViewModel.HotelCommentSum2 = travelHotelDtos[1].Sum + string.Empty;
            }
        }

        /// <summary>
        /// Keeps the on-screen counts in step when a comment count changes elsewhere. It matches
        /// the event's id against the ids the loaders stored.
        /// </summary>
        private void RefreshCommentSum(RefreshCommentSumEvent evt)
        {
            // A food or hotel detail opened before the information screen has no counts here to refresh.
            if (_scenicInformationGuiViewModel == null)
                return;
            // An event that arrives before GetStoreFoods or GetHotel has written the ids is
            // compared against whatever values those ids held at that moment.
            if (evt.CommentType == CommentType.TravelFood)
            {
                if (evt.TypeId == _scenicInformationGuiViewModel.FoodId1)
                {
                    _scenicInformationGuiViewModel.FoodCommentSum1 = evt.Sum + string.Empty;
                }

                // This is a separate if rather than an else, so if both slots hold the same id,
                // both counts are updated.
                if (evt.TypeId == _scenicInformationGuiViewModel.FoodId2)
                {
                    _scenicInformationGuiViewModel.FoodCommentSum2 = evt.Sum + string.Empty;
                }
            }

            if (evt.CommentType == CommentType.TravelHotel)
            {
                if (evt.TypeId == _scenicInformationGuiViewModel.HotelId1)
                {
                    _scenicInformationGuiViewModel.HotelCommentSum1 = evt.Sum + string.Empty;
                }

                if (evt.TypeId == _scenicInformationGuiViewModel.HotelId2)
                {
                    _scenicInformationGuiViewModel.HotelCommentSum2 = evt.Sum + string.Empty;
                }
            }
        }
    }
}
