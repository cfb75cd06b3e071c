/*
 * Loads one store's food details into its view model. The id comes from an OpenStoreFoodEvent and
 * the view model from initialization, and both paths call GetStoreFood. That method waits until
 * both are set, so loading happens when the second one arrives and again on each later event.
 */
using System;
using UniRx;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;

namespace TaldeTec
{
    public class StoreFoodGuiController : StoreFoodGuiControllerBase
    {
        private StoreFoodGuiViewModel _storeFoodGuiViewModel;
        private int _foodId;
         

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<OpenStoreFoodEvent>().Subscribe(SetFood);
        }
         
        public override void InitializeStoreFoodGui(StoreFoodGuiViewModel viewModel)
        {
            base.InitializeStoreFoodGui(viewModel);
            _storeFoodGuiViewModel = viewModel;

            GetStoreFood();
        }

        private void SetFood(OpenStoreFoodEvent evt)
        {
            _foodId = evt.FoodId;
            GetStoreFood();
        }
         

        private async void GetStoreFood()
        {
            // Zero means no event has set an id yet.
            if (_storeFoodGuiViewModel == null || _foodId == 0)
                return;

            // Being async void, each event starts its own fetch, and whichever completes last
            // leaves its values on the view model.
            var storefoodDto = await ScenicAreaService.GetTravelStoreFoodById(_foodId);

            if (storefoodDto == null)
                return;

            _storeFoodGuiViewModel.StoreFoodId = _foodId;
            _storeFoodGuiViewModel.Name = storefoodDto.StoreName;
            _storeFoodGuiViewModel.ContentPictures = storefoodDto.ContentPictures;
            // Only the first comma-separated label is shown, so "a,b" gives "a".
            _storeFoodGuiViewModel.StoreLabel = storefoodDto.StoreLabel.Split(',')[0];
            _storeFoodGuiViewModel.PersonalPay = storefoodDto.PersonalPay;
            _storeFoodGuiViewModel.Site = storefoodDto.Site;
            _storeFoodGuiViewModel.Phone = storefoodDto.Phone;
            _storeFoodGuiViewModel.ShopTime = storefoodDto.ShopTime;
            // Cleared first because the loop appends; each meal gets two trailing spaces, so "x,y"
            // becomes "x  y  ".
            _storeFoodGuiViewModel.Meal = string.Empty;

            var meals = storefoodDto.Meal.Split(',');
            foreach (var meal in meals)
            {
                _storeFoodGuiViewModel.Meal += meal + "  ";
            }

        }

        public override void Refresh(StoreFoodGuiViewModel viewModel)
        {
        }
    }
}
