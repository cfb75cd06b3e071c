/*
 * Keeps, per set id, a list of figure item view models for the set display and hands it to the
 * view model. Initialize empties the cache. A refresh for a known id shows the cached list at
 * once, then updates only the obtained flags from the fetched states. For a new id an empty list
 * is cached first and filled once the states arrive, with icon, explore id and position taken from
 * local figure data.
 */
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using FensaBex.Common;
namespace TaldeTec
{
    public class SetMealShowController : SetMealShowControllerBase
    {

        /// <summary>
        /// 套装Id对应的viewModel存储
        /// </summary>
        private readonly Dictionary<int, ModelCollection<SetMealShowFigureItemViewModel>> _setMealMap = new Dictionary<int, ModelCollection<SetMealShowFigureItemViewModel>>();

        [Inject]
        public FigureService FigureService { get; set; }

        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Clearing here means lists built for an earlier view model are rebuilt on the next
            // refresh.
            _setMealMap.Clear();
        }

        public override async void RefreshSetMealShow(SetMealShowViewModel viewModel, int setMeaId)
        {
            base.RefreshSetMealShow(viewModel, setMeaId);
            if (_setMealMap.ContainsKey(setMeaId))
            {
                var items = _setMealMap[setMeaId];
                viewModel.SetMealShowFigureItems = items;
                viewModel.IsRefreshView = true;
                // Items stay visible while the states load; a null result keeps the old flags.
                var figureStates = await FigureService.GetSetMeal(setMeaId);
                //更改状态
                if (figureStates != null)
                    for (var i = 0; i < figureStates.Count; i++)
                    {
                        // Only the obtained flag is refreshed, and it is matched to the states by
                        // figure id.
                        foreach (var item in items)
                            if (item.FigureId == figureStates[i].FigureId)
                                item.IsObtain = figureStates[i].IsComplete;
                    }
                viewModel.SetMealShowFigureItems = items;
                viewModel.IsRefreshView = true;
            }
            else
            {
                var items = new ModelCollection<SetMealShowFigureItemViewModel>();
                // The list is cached before awaiting, so a repeated call for this id during the
                // fetch takes the cached branch and shares this list.
                _setMealMap.Add(setMeaId, items);
                var figureStates = await FigureService.GetSetMeal(setMeaId);
                if (figureStates != null)
                    for (var i = 0; i < figureStates.Count; i++)
                    {
                        var pathKnapsacksItemViewModel = this.CreateViewModel<SetMealShowFigureItemViewModel>();//创建viewModel并且同State绑定相应的页面逻辑
                        var figure = FigureService.GetLocalFigure(figureStates[i].FigureId);
                        // States whose figure has no local data produce no item.
                        if (figure != null)
                        {
                            pathKnapsacksItemViewModel.FigureId = figure.Id;
                            pathKnapsacksItemViewModel.ExploreId = figure.ExploreId;
                            pathKnapsacksItemViewModel.IconName = figure.IconForSetMeal;
                            pathKnapsacksItemViewModel.IsObtain = figureStates[i].IsComplete;
                            if(!string.IsNullOrEmpty(figure.PosInUnity))
                            {
                                var vec = figure.PosInUnity.ToVector2();
                                // The y axis is flipped: a parsed (3, 5) becomes (3, -5); a null
                                // parse leaves Pos unset.
                                if (vec != null) pathKnapsacksItemViewModel.Pos = new UnityEngine.Vector2(vec.Value.x, -vec.Value.y);
                            }
                            items.Add(pathKnapsacksItemViewModel);
                        }
                    }
                viewModel.SetMealShowFigureItems = items;
                viewModel.IsRefreshView = true;
            }
        }
    }
}
