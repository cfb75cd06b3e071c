using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using AltaRa.DTO;
using FensaBex.Common;
namespace TaldeTec
{
	/// <summary>
	/// Keeps one figure item collection per set id, so reopening a set reuses the same item view
	/// models instead of creating new ones.
	/// </summary>
	public class PathKnapsacksController : PathKnapsacksControllerBase
	{
		//存储每个套装的 图鉴的viewModel数据
		private readonly Dictionary<int, ModelCollection<FigureItemViewModel>> _setMealMap = new Dictionary<int, ModelCollection<FigureItemViewModel>>();

		[Inject]
		public FigureService FigureService { get; set; }

		/// <summary>
		/// On a cache hit the cached list is shown at once and refreshed after the service call; on
		/// a miss a new list is filled and cached once the service returns states.
		/// </summary>
		public override async void GetFigures(PathKnapsacksViewModel viewModel)
		{
			base.GetFigures(viewModel);
			var setMealId = viewModel.SetMealId;
			//准备图鉴的UI、逻辑视图
			if (_setMealMap.ContainsKey(setMealId))
			{
				//已经存储了直接拿出来修改状态赋值给viewModel
				viewModel.FigureItems = _setMealMap[setMealId];
				viewModel.IsRefreshView = true;

				var figureStates = await FigureService.GetSetMeal(setMealId);
				//更改状态
				if (figureStates != null)
					for (var i = 0; i < figureStates.Count; i++)
					{
						// Updates the cached item with the same figure id, adding one when the
						// set has gained a figure.
						var figure = FigureService.GetLocalFigure(figureStates[i].FigureId);
						if (figure != null)
						{
							var item = _setMealMap[setMealId].FirstOrDefault(x => x.FigureId == figure.Id);
							if (item == null)
							{
								item = this.CreateViewModel<FigureItemViewModel>();
								_setMealMap[setMealId].Add(item);
							}
							item.Name = figure.Name;
							item.FigureId = figure.Id;
							item.ExploreId = figure.ExploreId;
							item.BackIcon = figure.BackPicture;
							item.IsCheck = figureStates[i].IsCheck;
							item.IsObtain = figureStates[i].IsComplete;
						}
					}
				viewModel.FigureItems = _setMealMap[setMealId];
				viewModel.IsRefreshView = true;
			}
			else
			{
				// The list is cached only after the fetch returns states, so a failed fetch
				// leaves no empty entry behind.
				var figureItems = new ModelCollection<FigureItemViewModel>();
				var figureStates = await FigureService.GetSetMeal(setMealId);
				if (figureStates != null)
					for (var i = 0; i < figureStates.Count; i++)
					{
						// Figures with no local data are skipped, so the list can hold fewer items
						// than there are states.
						var pathKnapsacksItemViewModel = this.CreateViewModel<FigureItemViewModel>();//创建viewModel并且同State绑定相应的页面逻辑
						var figure = FigureService.GetLocalFigure(figureStates[i].FigureId);
						if (figure != null)
						{
							pathKnapsacksItemViewModel.Name = figure.Name;
							pathKnapsacksItemViewModel.FigureId = figure.Id;
							pathKnapsacksItemViewModel.IsCheck = figureStates[i].IsCheck;
							pathKnapsacksItemViewModel.ExploreId = figure.ExploreId;
							pathKnapsacksItemViewModel.BackIcon = figure.BackPicture;
							pathKnapsacksItemViewModel.IsObtain = figureStates[i].IsComplete;
							figureItems.Add(pathKnapsacksItemViewModel);
						}
					}
				if (figureStates != null)
					_setMealMap[setMealId] = figureItems;
				viewModel.FigureItems = figureItems;
				viewModel.IsRefreshView = true;
			}

		}

		/// <summary>
		/// Reloads the list only when the service reports the check succeeded.
		/// </summary>
		public override async void PathFigureCheck(PathKnapsacksViewModel viewModel, int figureId)
		{
			base.PathFigureCheck(viewModel, figureId);
			var setCheck = await FigureService.SetFigureCheck(figureId);
			if (setCheck)
				GetFigures(viewModel);
		}
	}
}
