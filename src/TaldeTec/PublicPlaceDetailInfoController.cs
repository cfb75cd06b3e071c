/*
 * Fills a public-place detail view: each id change logs the id and loads the place through
 * PublicPlaceService, copying its name, open time and tips into the view model. The back button
 * closes the view by its registered name.
 */
using System;
using FensaBex.Common;
using UniRx;
using uFrame.Kernel;
using UnityEngine;
using uFrame.IOC;

namespace TaldeTec
{
    public partial class PublicPlaceDetailInfoController : PublicPlaceDetailInfoControllerBase
    {
        [Inject]
        public PublicPlaceService PublicPlaceService;
        
        //默认无参构造
        public PublicPlaceDetailInfoController()
        { }

        public override void InitializePublicPlaceDetailInfo(PublicPlaceDetailInfoViewModel viewModel)
        {
            //初始化
            base.InitializePublicPlaceDetailInfo(viewModel);
        }

        public override void IdChange(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.IdChange(viewModel);
            Debug.Log(viewModel.PublicPlaceId);
            SetView(viewModel);
        }

        public async void SetView(PublicPlaceDetailInfoViewModel viewModel)
        {
            // Not awaited by IdChange, so the fields update later, when the lookup completes.
            var publicPlaceDtoInfo = await PublicPlaceService.GetPublicPlacesById(viewModel.PublicPlaceId,false);

            if (publicPlaceDtoInfo == null)
            {
                // A null result leaves the view model's previous title, time and text unchanged.
                return;
            }

            viewModel.Title = publicPlaceDtoInfo.Name;
            viewModel.TimeStr = publicPlaceDtoInfo.OpenTime;
            viewModel.TipStr = publicPlaceDtoInfo.Tips;
            // Intro is filled from Tips, the same value as TipStr.
            viewModel.Intro = publicPlaceDtoInfo.Tips;
        }

        public override void BackBtn(PublicPlaceDetailInfoViewModel viewModel)
        {
            base.BackBtn(viewModel);
            
            // Closes the view by name after the base back handler has run.
            GuiManager.Instance.Close("PublicPlaceDetailGui");
        }
    }
}
