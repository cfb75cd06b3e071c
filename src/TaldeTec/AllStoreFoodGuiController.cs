/*
 * Fills the all-stores food list. Initializing a view model stores it and fetches travel store
 * foods to rebuild its StoreFoodItems. Later RefreshCommentSumEvent messages update the Sum of the
 * matching item. Both paths read the stored view model, so they do nothing before initialization.
 */
using TaldeTec;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
namespace TaldeTec
{
    public class AllStoreFoodGuiController : AllStoreFoodGuiControllerBase
    {
        /// <summary>
        /// Null until InitializeAllStoreFoodGui assigns it, which makes both other methods return
        /// early.
        /// </summary>
        private AllStoreFoodGuiViewModel _allStoreFoodGuiViewModel;
        [uFrame.IOC.Inject]
        public ScenicAreaService ScenicAreaService { get; set; }
        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService { get; set; }

        //Binder
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshCommentSumEvent>().Subscribe(RefreshCommentSum);
        }

        void RefreshCommentSum(RefreshCommentSumEvent evt)
        {
            if (_allStoreFoodGuiViewModel == null)
            {
                return;
            }

            if (evt.CommentType == CommentType.TravelFood)
            {
                StoreFoodItemViewModel item =
                    _allStoreFoodGuiViewModel.StoreFoodItems.SingleOrDefault(p => p.FoodId == evt.TypeId);
                if (item != null)
                {
                    item.Sum = evt.Sum.ToString();
                }
            }
        }

        //InitializeBehaviour
        public override void InitializeAllStoreFoodGui(AllStoreFoodGuiViewModel viewModel)
        {
            base.InitializeAllStoreFoodGui(viewModel);
            _allStoreFoodGuiViewModel = viewModel;
            //初始化数据
            GetAllStoreFood();
        }
        
        async void GetAllStoreFood()
        {
            if (_allStoreFoodGuiViewModel == null)
            {
                return;
            }
            // A null result keeps the current items; otherwise the list is cleared and refilled in
            // result order.
            List<TravelStoreFoodDto> result = await ScenicAreaService.GetTravelStoreFoods();
            if (result == null)
            {
                return;
            }
            _allStoreFoodGuiViewModel.StoreFoodItems.Clear();
            for (int i = 0; i < result.Count; i++)
            {
                StoreFoodItemViewModel itemViewModel = new StoreFoodItemViewModel(EventAggregator);
                itemViewModel.FoodId = result[i].Id;
                itemViewModel.FoodName = result[i].StoreName;
                itemViewModel.PersonalPay = result[i].PersonalPay;
                // Each picture is awaited before its item is added, so items appear one at a time
                // as their textures load.
                itemViewModel.FoodPicture = await ImageCacheService.LoadTexture2DFromServer(result[i].StorePicture);
                itemViewModel.FoosLable = result[i].StoreLabel;
                // Appending string.Empty turns Sum into text, so 12 becomes "12".
                itemViewModel.Sum = result[i].Sum + string.Empty;
                _allStoreFoodGuiViewModel.StoreFoodItems.Add(itemViewModel);
            }
        }
    }
}
