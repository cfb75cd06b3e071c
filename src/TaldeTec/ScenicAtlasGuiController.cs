/*
 * Runs a scenic gallery screen. On initialization, and whenever a view-refresh event names a new
 * gallery id, it records a browse, fetches the gallery's picture list, and fills the view model
 * with the like state, a capped like count and up to ten pictures. A load-more event rebuilds the
 * picture list five slots larger, and a like click posts a like and then re-reads the count. The
 * handlers share the fetched list, the current gallery id and the last-slot index, and they act on
 * the view model stored at initialization.
 */
using System;
using System.Collections.Generic;
using UniRx;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ScenicAtlasGuiController : ScenicAtlasGuiControllerBase
    {
        #region Fields

        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        [Inject]
        public ImageCacheService ImageCacheService;

        [Inject]
        public PlaceService PlaceService;

        /// <summary>
        /// Holds the last fetched picture list. It is null before any fetch and again after a fetch
        /// returns null.
        /// </summary>
        private List<AtlasUnitDto> _atlasDtos;

        private ScenicAtlasGuiViewModel _scenicAtlasGuiViewModel;

        /// <summary>
        /// Index of the last shown slot. A gallery load sets it to 9, and each load-more raises it
        /// by five.
        /// </summary>
        private int _index;

        /// <summary>
        /// Size of the first page. Later pictures only appear through the load-more handler.
        /// </summary>
        private int _refreshSum = 10;

        /// <summary>
        /// Gallery id used by every service call. It starts at 1 and is replaced on each
        /// view-refresh event.
        /// </summary>
        private int _atlasId = 1;
        #endregion
        
        #region Methods

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreAtlasEvent>().Subscribe(RefreshSum);
            this.OnEvent<RefreshAtlasViewEvent>().Subscribe(RefreshViewDataHandle);
            this.OnEvent<ClickLikeAtlasEvent>().Subscribe(LikeEvent);
        }

        #endregion

        #region Methods

        public override void InitializeScenicAtlasGui(ScenicAtlasGuiViewModel viewModel)
        {
            base.InitializeScenicAtlasGui(viewModel);
            // Stored so event handlers, which get no view model, can reach it. GetAtlas returns
            // early until it is set.
            _scenicAtlasGuiViewModel = viewModel;
            GetAtlas(viewModel);
        }
        /// <summary>
        /// 画面刷新 处理
        /// </summary>
        /// <param name="evt"></param>
        private void RefreshViewDataHandle(RefreshAtlasViewEvent evt)
        {
            _atlasId = evt.AtlasId;
            GetAtlas(_scenicAtlasGuiViewModel);
        }
        /// <summary>
        /// 获取图集集合
        /// </summary>
        /// <param name="viewModel"></param>
        /// <returns></returns>
        public override async void GetAtlas(ScenicAtlasGuiViewModel viewModel)
        {
            base.GetAtlas(viewModel);
            if (_scenicAtlasGuiViewModel == null) return;
            // The browse is recorded before the fetch, so it counts even when the fetch returns
            // null.
            await PlaceService.SetBrowse(PointStateType.Atla, _atlasId);
            _atlasDtos = await ScenicAreaService.GetAtlasById(_atlasId);
            Debug.Log("图集"+_atlasId);
            if (_atlasDtos == null) return;
            // Cleared only after a non-null list arrives, so a null fetch leaves the current
            // pictures on screen.
            viewModel.AtlasItems.Clear();
            viewModel.IsLike = await PlaceService.GetLike(PointStateType.Atla, _atlasId);
            Debug.Log(viewModel.IsLike);
            int data = await PlaceService.GetLikeNums(PointStateType.Atla, _atlasId);
            // Counts above 999 show as "999+". For example, 1000 gives "999+" and 999 gives "999".
            if (data <= 999)
            {
                viewModel.LikeSum = data.ToString();
            }
            else
            {
                viewModel.LikeSum = "999+";
            }
            for (int i = 0; i < _refreshSum; i++)
            {
                // With 4 pictures, slots 0 to 3 are filled and 4 to 9 are skipped. Each texture is
                // awaited in turn, so items are added in picture order.
                if (i >= _atlasDtos.Count) continue;
                AtlasItemViewModel atlasItemViewModel = new AtlasItemViewModel(EventAggregator)
                {
                    AtlasPicture = await ImageCacheService.LoadTexture2DFromServer(_atlasDtos[i].Picture),
                    PictureIndex = i,
                    PlaceId = _atlasDtos[i].ScenicAtlasId
                };
             
                viewModel.AtlasItems.Add(atlasItemViewModel);
            }
            
            // This comes from the page size, not from the number of items added. For a 4-picture
            // gallery it is still 9, so the load-more handler sees 9 >= 4 and only publishes.
            _index = _refreshSum - 1;
            Publish(new RefreshAtlasOverEvent());
        }
        #endregion
        private async void RefreshSum(RefreAtlasEvent evt)
        {
            Debug.Log("开始刷新");
            // Only publishes the completion event if no gallery has loaded yet, because _atlasDtos
            // stays null until GetAtlas gets a result.
            if (_atlasDtos == null || _index >= _atlasDtos.Count)
            {
                // This branch also runs once the index reaches the list length, so asking for more
                // past the end only signals completion.
                Publish(new RefreshAtlasOverEvent());
                return;
            }
            _scenicAtlasGuiViewModel.AtlasItems.Clear();
            // The list is rebuilt from slot 0. After a first load the index is 9, so surplus is
            // 14, and slots 0 to 13 load when more than 14 pictures exist.
            int surplus = 5 + _index;
            if (surplus < _atlasDtos.Count)
            {
                for (int i = 0; i < surplus; i++)
                {
                    AtlasItemViewModel atlasItemViewModel = new AtlasItemViewModel(EventAggregator)
                    {
                        AtlasPicture = await ImageCacheService.LoadTexture2DFromServer(_atlasDtos[i].Picture),
                        PictureIndex = i,
                        PlaceId = _atlasDtos[i].ScenicAtlasId
                    };
                    _scenicAtlasGuiViewModel.AtlasItems.Add(atlasItemViewModel);
                }
            }
            else
            {
                for (int i = 0; i < _atlasDtos.Count; i++)
                {
                    AtlasItemViewModel atlasItemViewModel = new AtlasItemViewModel(EventAggregator)
                    {
                        AtlasPicture = await ImageCacheService.LoadTexture2DFromServer(_atlasDtos[i].Picture),
                        PictureIndex = i,
                        PlaceId = _atlasDtos[i].ScenicAtlasId
                    };
                    _scenicAtlasGuiViewModel.AtlasItems.Add(atlasItemViewModel);
                }
            }
            // This is set from surplus even when fewer pictures exist. A 12-picture list still
            // ends at 13, so the next call stops at the guard.
            _index = surplus - 1;
            Publish(new RefreshAtlasOverEvent());
        }

        public override async void Like(ScenicAtlasGuiViewModel viewModel)
        {
            AbpRestResult<bool> data = await PlaceService.SetLike(PointStateType.Atla,_atlasId);
            Debug.Log("点赞"+_atlasId);
            // The count is re-read only on success. IsLike is left unchanged here.
            if (data.Success)
            {
                int likeNums = await PlaceService.GetLikeNums(PointStateType.Atla, _atlasId);
                if (likeNums <= 999)
                {
                    viewModel.LikeSum = likeNums.ToString();
                }
                else
                {
                    viewModel.LikeSum = "999+";
                }
            }
        }
        private void LikeEvent(ClickLikeAtlasEvent evt)
        {
            Like(_scenicAtlasGuiViewModel);
        }
    }
}
