/*
 * Refreshes the set-meal list. It first saves all figures locally, then reads the set-meal id for
 * the given figure and fetches the simple set-meal records. Each record is written into the item
 * view models by position, reusing existing items and creating new ones only when the list is
 * longer. Because the method is async void, callers cannot await it. The base call runs
 * synchronously, before the first await.
 */
using System.Collections.Generic;
using AltaRa.DTO;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    public class FigureSetMealController : FigureSetMealControllerBase
    {
        public FigureSetMealController()
        {
            
        }
        [Inject]
        public FigureService FigureService { get; set; }

        public override async void RefreshSetMeal(FigureSetMealViewModel viewModel, int figureId)
        {
            base.RefreshSetMeal(viewModel, figureId);
            // This save is awaited before either lookup, so both reads happen only after the local
            // save has finished.
            await FigureService.SaveAllFigureToLocal();
            //数据
            viewModel.SetMealId = await FigureService.GetSetMealIdByFigureId(figureId);
            List<FigureSetMealConfigSimpleDto> tempSetMeal = await FigureService.GetAllSimpleFigureSetMeal();

            if (tempSetMeal != null)
            {
                for (int i = 0; i < tempSetMeal.Count; i++)
                {
                    FigureSetMealItemViewModel setMealItem;
                    // Items are matched by index and never removed. With 5 existing items and 3
                    // records, items 0 to 2 are overwritten and items 3 and 4 keep their old
                    // values.
                    if (viewModel.FigureSetMealItems.Count > i)
                    {
                        setMealItem = viewModel.FigureSetMealItems[i];
                    }
                    else
                    {
                        setMealItem = this.CreateViewModel<FigureSetMealItemViewModel>();
                        viewModel.FigureSetMealItems.Add(setMealItem);
                    }
                    setMealItem.Name = tempSetMeal[i].Name;
                    setMealItem.Cover = tempSetMeal[i].Cover;
                    setMealItem.FigureNum = tempSetMeal[i].FigureNum;
                    setMealItem.SetMealId = tempSetMeal[i].SetMealId;
                    setMealItem.CompleteNum = tempSetMeal[i].CompleteNum;
                    setMealItem.DetailIconName = tempSetMeal[i].BackGround;
                }
            }

            // The flag is raised even when the fetch returned null, in which case no item changed.
            viewModel.IsRefreshView = true;
        }
    }
}
