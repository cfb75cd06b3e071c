/*
 * Populates the scenic spot screen: area details, the full place list and the current weather on
 * initialization, plus the recommended places on refresh. InitializeScenicSpotGui starts three
 * async loaders without awaiting them, so their results arrive in no fixed order. RefreshData
 * restarts the weather load, then updates Places in place by index and sets IsRefresh when it is
 * done.
 */
using System.Collections.Generic;
using AltaRa.DTO;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ScenicSpotGuiController : ScenicSpotGuiControllerBase
    {
        #region 声明

        [Inject]
        public WeatherService WeatherService { get; set; }

        [Inject]
        public ScenicSpotService ScenicSpotService { get; set; }
        #endregion

        #region VIew事件挂接
        #endregion

        #region ViewModel事件挂接

        public override void InitializeScenicSpotGui(ScenicSpotGuiViewModel viewModel)
        {
            base.InitializeScenicSpotGui(viewModel);
            InitScenicSpot(viewModel);
            GetPlace(viewModel);
            GetWeather(viewModel);
        }

        /// <summary>
        /// A null area result leaves the brief, time, name, icon, location and traffic fields
        /// unchanged.
        /// </summary>
        private async void InitScenicSpot(ScenicSpotGuiViewModel viewModel)
        {
            var scenicAreaDto = await ScenicSpotService.GetScenicAreaDto(1);
            if (scenicAreaDto != null)
            {
                viewModel.Brief = scenicAreaDto.Intro;
                viewModel.Time = scenicAreaDto.OpenTime;
                viewModel.SceneName = scenicAreaDto.Name;
                viewModel.SceneIcon = scenicAreaDto.Icon;
                viewModel.Location = scenicAreaDto.Location;
                viewModel.Traffic = scenicAreaDto.Presentation;
            }
        }

        #endregion

        #region 用户操作方法

        /// <summary>
        /// Entries are matched by position. For example, with 3 existing Places and 5 results, the
        /// first 3 are overwritten and 2 are created and appended. With 5 existing and 3 results,
        /// the last 2 keep their previous data.
        /// </summary>
        public override async void RefreshData(ScenicSpotGuiViewModel viewModel)
        {
            base.RefreshData(viewModel);
            // Not awaited, so WeatherType may change after IsRefresh has already been set.
            GetWeather(viewModel);
            List<ScenicSpotPlaceDto> allScenicSpotPlaceDtos = await ScenicSpotService.GetRecommendPlace(1);
            if (allScenicSpotPlaceDtos != null)
            {
                for (int i = 0; i < allScenicSpotPlaceDtos.Count; i++)
                {
                    ScenicSpotPlaceDto scenicSpotPlaceDto = allScenicSpotPlaceDtos[i];
                    ScenicSpotPlaceViewModel scenicSpotPlaceViewModel;
                    if (viewModel.Places.Count > i)
                    {
                        scenicSpotPlaceViewModel = viewModel.Places[i];
                    }
                    else
                    {
                        scenicSpotPlaceViewModel =
                            this.CreateViewModel<ScenicSpotPlaceViewModel>();
                        viewModel.Places.Add(scenicSpotPlaceViewModel);
                    }

                    scenicSpotPlaceViewModel.IsLove = scenicSpotPlaceDto.IsLove;
                    scenicSpotPlaceViewModel.PlaceName = scenicSpotPlaceDto.Name;
                    scenicSpotPlaceViewModel.PlaceId = scenicSpotPlaceDto.PlaceId;
                    scenicSpotPlaceViewModel.LoveCount = scenicSpotPlaceDto.LoveCount;
                    scenicSpotPlaceViewModel.IconName = scenicSpotPlaceDto.ScenicSpotImage;
                    scenicSpotPlaceViewModel.CommentCount = scenicSpotPlaceDto.CommentCount;
                }
            }

            // Set even when the fetch returned null, so a refresh always signals completion.
            viewModel.IsRefresh = true;
        }

        /// <summary>
        /// Every call appends new view models, and nothing clears AllPlace first.
        /// </summary>
        private async void GetPlace(ScenicSpotGuiViewModel viewModel)
        {
            //全部数据
            var allScenicSpotPlaceDtos = await ScenicSpotService.GetPlacesByCount(0, 100);
            if (allScenicSpotPlaceDtos != null)
            {
                foreach (var scenicSpotPlaceDto in allScenicSpotPlaceDtos)
                {
                    var scenicSpotPlaceViewModel =
                        this.CreateViewModel<ScenicSpotPlaceViewModel>();
                    scenicSpotPlaceViewModel.PlaceId = scenicSpotPlaceDto.PlaceId;
                    scenicSpotPlaceViewModel.IconName = scenicSpotPlaceDto.ScenicSpotImage;
                    scenicSpotPlaceViewModel.PlaceName = scenicSpotPlaceDto.Name;
                    scenicSpotPlaceViewModel.LoveCount = scenicSpotPlaceDto.LoveCount;
                    scenicSpotPlaceViewModel.CommentCount = scenicSpotPlaceDto.CommentCount;
                    scenicSpotPlaceViewModel.IsLove = scenicSpotPlaceDto.IsLove;
                    viewModel.AllPlace.Add(scenicSpotPlaceViewModel);
                }
            }
        }

        private async void GetWeather(ScenicSpotGuiViewModel viewModel)
        {
            var weatherDto = await WeatherService.GetWeather();
            if (weatherDto == null)
            {
                return;
            }

            // Only the first Lives entry is read. Its weather text is mapped through
            // GetWeatherType and stored as an int.
            string weatherStr = weatherDto.Lives[0].Weather;
            viewModel.WeatherType = (int)WeatherService.GetWeatherType(weatherStr);
        }
        #endregion
    }
}
