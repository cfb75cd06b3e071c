/*
 * Fetches the user's level name and icon from the accomplishment service and writes them into the
 * level view model. This happens once when the view model is initialized and again on each
 * RefreshMineLevelEvent. GetLevel is async void, so callers don't wait for it, and a refresh can
 * start while an earlier fetch is still running.
 */
namespace TaldeTec
{
    using Assets.Code.Accomplishment.Dto;
    using UnityEngine.EventSystems;
    using uFrame.Kernel;
    using TaldeTec;
    using UnityEngine;
    using uFrame.MVVM;
    using System;

    public class MineLevelController : MineLevelControllerBase
    {
        [uFrame.IOC.Inject]
        public Assets.Code.Accomplishment.Services.AccomplishmentService AccomplishmentService;

        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService;

        private MineLevelViewModel _mineLevelViewModel;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshMineLevelEvent>()
                .Subscribe(Refresh);
        }

        public override void InitializeMineLevel(MineLevelViewModel viewModel)
        {
            base.InitializeMineLevel(viewModel);
            // Stored so GetLevel and later refresh events know which view model to update; until
            // this is set, GetLevel returns without fetching.
            _mineLevelViewModel = viewModel;
            GetLevel();
        }

        private async void GetLevel()
        {
            if (_mineLevelViewModel == null)
            {
                return;
            }

            LevelNameDto levelName = await AccomplishmentService.GetUserPlayLevelUp();
            // A null result only sets a fixed fallback name; LevelIcon keeps whatever value it had
            // before.
            if (levelName == null)
            {
                Debug.Log("无法获取用户等级");
                _mineLevelViewModel.LevelName = "未知";
            }
            else
            {
                _mineLevelViewModel.LevelName = levelName.Name;
                // The name is assigned before the icon download is awaited, so the name can appear
                // while the texture is still loading.
                _mineLevelViewModel.LevelIcon =
                    await ImageCacheService.LoadTexture2DFromServer(levelName.MineIcon);
            }
        }

        private void Refresh(RefreshMineLevelEvent evt)
        {
            GetLevel();
        }
    }
}
