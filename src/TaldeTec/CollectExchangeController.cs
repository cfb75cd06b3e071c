/*
 * Builds and refreshes the collection-exchange list shown by a CollectExchangeViewModel, either
 * for every collection or only for those returned for the current main route. RefreshData first
 * awaits three local saves, records the mode, then hands off to RefreshAll or RefreshSingle. Each
 * of these fetches states from CollectExchangeService, writes them onto the matching collection
 * DTO and turns that DTO into a CollectItemViewModel through CreateCollectItem. View models are
 * cached per mode, so later refreshes update the existing items in place instead of rebuilding the
 * list. ExChangeItem reruns the refresh in the last used mode after a successful exchange.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;
using uFrame.MVVM.ViewModels;
using UniRx;

using uFrame.IOC;
using DG.Tweening;

namespace TaldeTec
{
    /// <summary>
    /// The refresh methods are async void, so callers cannot await them; each one signals the view
    /// by setting IsRefreshView once it has a list to show.
    /// </summary>
    public class CollectExchangeController : CollectExchangeControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        [Inject]
        public FigureService FigureService { get; set; }

        /// <summary>
        /// Supplies the main route id that keys the per-route cache in RefreshSingle.
        /// </summary>
        [Inject]
        public RouteService RouteService { get; set; }

        #region 缓存
        // 总收藏集缓存 
        private bool _isShowAll;
        /// <summary>
        /// Per-route cache keyed by main route id; once a key exists, later refreshes reuse its
        /// view models by collection id.
        /// </summary>
        private readonly Dictionary<int, ModelCollection<CollectItemViewModel>> _collectExchangeVmMap = new Dictionary<int, ModelCollection<CollectItemViewModel>>();
        /// <summary>
        /// Cache for the show-all mode; it is null until the first RefreshAll, and after that only
        /// RefreshAll uses it, always through this same collection object.
        /// </summary>
        private ModelCollection<CollectItemViewModel> _allCollectExchangeVms;
        #endregion

        public override async void RefreshData(CollectExchangeViewModel viewModel, bool showAll)
        {
            base.RefreshData(viewModel, showAll);

            #region 获取数据缓存
            // The saves are awaited one after another, so the lookups that come later
            // (GetCollectExchange, GetLocalItem and GetLocalFigure) only run once all three have
            // finished.
            await FigureService.SaveAllFigureToLocal();
            await CollectExchangeService.SaveAllItemToLocal();
            await CollectExchangeService.SaveAllCollectExchangeToLocal();
            #endregion

            // The mode is remembered so that ExChangeItem can repeat the same kind of refresh.
            _isShowAll = showAll;
            if (_isShowAll)
            {
                RefreshAll(viewModel);
            }
            else
            {
                RefreshSingle(viewModel);
            }
        }

        /// <summary>
        /// 刷新总收藏-显示所有集合
        /// </summary>
        /// <param name="viewModel"></param>
        private async void RefreshAll(CollectExchangeViewModel viewModel)
        {
            // Cached branch: the view gets the existing list before the await, so it shows the
            // previous states while the new ones load.
            if (_allCollectExchangeVms != null)
            {
                viewModel.CollectItems = _allCollectExchangeVms;
                viewModel.IsRefreshView = true;
                //获取收藏状态
                var allExchangeStates =
                    await CollectExchangeService.GetAllCollectExchangeState();
                if (allExchangeStates != null)
                {
                    for (int i = 0; i < allExchangeStates.Count; i++)
                    {
                        // The DTO returned by GetCollectExchange is changed in place; a state
                        // whose id has no DTO is skipped.
                        var dto = CollectExchangeService.GetCollectExchange(allExchangeStates[i].CollectExchangeId);
                        if (dto == null) continue;
                        dto.State = allExchangeStates[i].State;
                        // Material flags are copied onto the DTO's material array by index, so the
                        // DTO needs at least as many materials as there are flags. For example, 3
                        // flags need 3 entries in ExchangeMaterials.
                        for (int j = 0; j < allExchangeStates[i].IsMaterialObtains.Length; j++)
                        {
                            dto.ExchangeMaterials[j].IsObtain = allExchangeStates[i].IsMaterialObtains[j];
                        }
                        // Updates the cached view model of the same collection; a state with none
                        // is left out, as when the cache was built.
                        var vm = _allCollectExchangeVms.FirstOrDefault(p => p.CollectExchangeId == dto.Id);
                        if (vm != null) CreateCollectItem(vm, dto);
                    }
                }
                // The list is assigned and flagged again after the updates so that the view
                // redraws with the new states.
                viewModel.CollectItems = _allCollectExchangeVms;
                viewModel.IsRefreshView = true;
            }
            else
            {
                // The cache field is set before the await, so a call that starts during the fetch
                // takes the cached branch and finds an empty or partly filled list.
                _allCollectExchangeVms = new ModelCollection<CollectItemViewModel>();
                //获取所有收藏数据
                var allExchangeStates =
                    await CollectExchangeService.GetAllCollectExchangeState();
                if (allExchangeStates != null)
                {
                    for (int i = 0; i < allExchangeStates.Count; i++)
                    {
                        var dto = CollectExchangeService.GetCollectExchange(allExchangeStates[i].CollectExchangeId);
                        if (dto == null) continue;
                        dto.State = allExchangeStates[i].State;
                        for (int j = 0; j < allExchangeStates[i].IsMaterialObtains.Length; j++)
                        {
                            dto.ExchangeMaterials[j].IsObtain = allExchangeStates[i].IsMaterialObtains[j];
                        }
                        // Items are added in the order in which the service returns the states.
                        _allCollectExchangeVms
                            .Add(CreateCollectItem(null, dto));
                    }
                }
                viewModel.CollectItems = _allCollectExchangeVms;
                viewModel.IsRefreshView = true;
            }
        }

        /// <summary>
        /// 刷新总收藏-显示当前路线集合
        /// </summary>
        /// <param name="viewModel"></param>
        private async void RefreshSingle(CollectExchangeViewModel viewModel)
        {
            //获取当前路线Id
            var routeId = RouteService.GetMainRouteId();
            //添加索引
            if (!_collectExchangeVmMap.ContainsKey(routeId))
            { //未缓存过-创建缓存
                // The key is added before the await, so a concurrent refresh goes to the cached
                // branch and may find nothing yet to update.
                _collectExchangeVmMap.Add(routeId, new ModelCollection<CollectItemViewModel>());
                //获取当前数据->添加到缓存
                var exchangeStates = await CollectExchangeService.GetHotCollectExchangeStates();
                if (exchangeStates != null)
                {
                    for (int i = 0; i < exchangeStates.Count; i++)
                    {
                        // Null entries in the state list are skipped, here and in the cached
                        // branch below.
                        if (exchangeStates[i] != null)
                        {
                            var dto = CollectExchangeService.GetCollectExchange(exchangeStates[i].CollectExchangeId);
                            if (dto == null) continue;
                            dto.State = exchangeStates[i].State;
                            for (int j = 0; j < exchangeStates[i].IsMaterialObtains.Length; j++)
                            {
                                dto.ExchangeMaterials[j].IsObtain = exchangeStates[i].IsMaterialObtains[j];
                            }
                            // Unlike the show-all branch, this branch does not give the view the
                            // list until the end of the method, after every item has been added.
                            _collectExchangeVmMap[routeId].Add(CreateCollectItem(null, dto));
                        }
                    }
                }
            }
            else
            { //已经缓存过-直接刷新
                // As in RefreshAll, the cached list is shown first and then updated in place once
                // the states arrive.
                viewModel.CollectItems = _collectExchangeVmMap[routeId];
                viewModel.IsRefreshView = true;
                var exchangeStates = await CollectExchangeService.GetHotCollectExchangeStates();
                if (exchangeStates != null)
                {
                    for (int i = 0; i < exchangeStates.Count; i++)
                    {
                        if (exchangeStates[i] == null) continue;
                        var dto = CollectExchangeService.GetCollectExchange(exchangeStates[i].CollectExchangeId);
                        if (dto == null) continue;
                        dto.State = exchangeStates[i].State;
                        for (int j = 0; j < exchangeStates[i].IsMaterialObtains.Length; j++)
                        {
                            dto.ExchangeMaterials[j].IsObtain = exchangeStates[i].IsMaterialObtains[j];
                        }
                        // Updates the cached view model of the same collection; a state with none
                        // is left out, as when the cache was built.
                        var vm = _collectExchangeVmMap[routeId].FirstOrDefault(p => p.CollectExchangeId == dto.Id);
                        if (vm != null) CreateCollectItem(vm, dto);
                    }
                }
            }
            // This runs for both branches; for a route not seen before, it is the first time the
            // view receives the list.
            viewModel.CollectItems = _collectExchangeVmMap[routeId];
            viewModel.IsRefreshView = true;
        }

        /// <summary>
        /// Only a true result from ExchangeItem triggers the refresh and the event; false leaves
        /// the view unchanged.
        /// </summary>
        public override async void ExChangeItem(CollectExchangeViewModel viewModel, int arg)
        {
            base.ExChangeItem(viewModel, arg);

            //兑换
            if (await CollectExchangeService.ExchangeItem(arg) == true)
            {//兑换成功
                // RefreshData is async void and is not awaited, so ExchangeSucceedEvent can be
                // published before the refreshed states have been applied.
                RefreshData(viewModel, _isShowAll);
                Publish(new ExchangeSucceedEvent());
            }
        }

        #region 功能方法
        /// <summary>
        /// 创建或刷新收藏项VM
        /// </summary>
        /// <param name="c">兑换信息Dto</param>
        /// <param name="vm">要保存的VM</param>
        private CollectItemViewModel CreateCollectItem(CollectItemViewModel vm, CollectExchangeDto c)
        {
            // With a null vm a new view model is created; otherwise the passed one is updated in
            // place and returned.
            if (vm == null) vm = this.CreateViewModel<CollectItemViewModel>();

            //兑换物id
            var item = CollectExchangeService.GetLocalItem(c.ExchangeItemId);

            //兑换物
            if (item != null)
            {
                // A new ExchangeItem view model replaces the old one on every call where the item
                // is found; when GetLocalItem returns null, any previous ExchangeItem is kept.
                vm.ExchangeItem = this.CreateViewModel<ExchangeItemViewModel>();
                vm.ExchangeItem.Id = item.Id;
                vm.ExchangeItem.Name = item.Name;
                vm.ExchangeItem.IconName = item.IconName;
                // IsExchange is true only in the IsGot state.
                vm.ExchangeItem.IsExchange = c.State == CollectExchangeState.IsGot;
            }

            //兑换状态
            vm.CollectState = (int)c.State;
            // State and Type are stored as their integer enum values.
            vm.MaterialType = (int)c.Type;
            vm.CollectExchangeId = c.Id;

            #region 初始化物料组
            // Materials are cleared and rebuilt only for the IsMaterial type with a non-null
            // array; in any other case an updated vm keeps its earlier materials.
            if (c.ExchangeMaterials != null && c.Type == ExchangeMaterialType.IsMaterial)
            {
                vm.Materials.Clear();
                for (int i = 0; i < c.ExchangeMaterials.Length; i++)
                {
                    var material = c.ExchangeMaterials[i];
                    //物料Id
                    var figure = FigureService.GetLocalFigure(material.FigureId);
                    // Materials whose figure is not found locally are left out, so Materials can
                    // end up shorter than ExchangeMaterials.
                    if (figure != null)
                    {
                        var vmCollectMaterial = this.CreateViewModel<CollectMaterialViewModel>();
                        vmCollectMaterial.Id = figure.Id;
                        vmCollectMaterial.IsGot = material.IsObtain;
                        vmCollectMaterial.ExploreId = figure.ExploreId;
                        vmCollectMaterial.IconName = figure.FigurePicture;
                        // Num is "1/1" when the material is obtained and "0/1" otherwise.
                        vmCollectMaterial.Num = String.Format("{0}/1", vmCollectMaterial.IsGot ? 1 : 0);
                        vm.Materials.Add(vmCollectMaterial);

                    }
                }
            }

            #endregion
            return vm;
        }
        #endregion
     }
}
