/*
 * Builds the daily task list for the activity screen from grade tasks fetched through
 * GradeService, and rebuilds it whenever a RefreshCommonTaskEvent arrives. Initialization stores
 * the view model and loads once, and Setup subscribes Refresh, which reloads into that stored view
 * model. Each daily task becomes a CommonTaskViewModel with text values, a progress ratio and a
 * status. The list is sorted by that status before it is shown.
 */
using System.Linq;
using UniRx;

namespace  TaldeTec
{
    public class ActivityCommonTaskController : ActivityCommonTaskControllerBase
    {
        [uFrame.IOC.Inject]
        public ImageCacheService ImageCacheService;

        [uFrame.IOC.Inject]
        public GradeService GradeService;
        /// <summary>
        /// Set by InitializeActivityCommonTask; Refresh does nothing until it holds a view model.
        /// </summary>
        ActivityCommonTaskViewModel _activityCommonTaskViewModel;
        System.Collections.Generic.List<GradeTaskDto> _everydayData;
        bool _isRefresh;
        public ActivityCommonTaskController()
        {
            
        }

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<RefreshCommonTaskEvent>().Subscribe(Refresh);
        }

        public override void InitializeActivityCommonTask(ActivityCommonTaskViewModel viewModel)
        {
            base.InitializeActivityCommonTask(viewModel);
             _activityCommonTaskViewModel = viewModel;
            GetTasks(_activityCommonTaskViewModel);
        }

        public override async void GetTasks(ActivityCommonTaskViewModel viewModel)
         {
            base.GetTasks(viewModel);

            if (viewModel == null)
            {
                return;
            }

              
            var gradeTasks = await GradeService.GetGradeTask();
            _everydayData = gradeTasks.Where(p => p.GradeTaskType == GradeTaskType.Everyday).ToList();

            // Clearing happens only after the fetch returns, so the previous entries stay visible
            // while waiting.
            viewModel.CommonTasks.Clear();
            var dataList = new System.Collections.Generic.List<CommonTaskViewModel>();
            foreach(var task in _everydayData)
            {
                var commonTask = new CommonTaskViewModel(EventAggregator);
                commonTask.GradeTaskId = task.GradeTaskId;
                commonTask.TargetValue = task.TargetValue+string.Empty;
                commonTask.CurrentValue = task.CurrentValue+string.Empty;
                commonTask.TaskName = task.Name;
                // Progress ratio: for example, CurrentValue 3 and TargetValue 5 give 0.6.
                commonTask.Schedule = (float)task.CurrentValue/ (float)task.TargetValue;
                commonTask.GradeValue = task.GradeValue + string.Empty;
                // Not accomplished gives NotClick; accomplished with the award taken gives Close;
                // accomplished but unclaimed gives ClickForDaily.
                if (task.IsAccomplish)
                {
                    if (task.IsGetAward)
                    {
                        commonTask.Status = (int)CommonTaskStatus.Close;
                    }
                    else
                    {
                        commonTask.Status = (int)CommonTaskStatus.ClickForDaily;
                    }
                }
                else
                {
                    commonTask.Status = (int)CommonTaskStatus.NotClick;
                }
                dataList.Add(commonTask);
            }
            // Sorted ascending by the integer value of Status, so the order on screen follows the
            // enum's numbering.
            viewModel.CommonTasks.AddRange(dataList.OrderBy(p=>p.Status));
        }

        void Refresh(RefreshCommonTaskEvent evt)
        {
            if(_activityCommonTaskViewModel == null)
            {
                UnityEngine.Debug.Log("CommonTaskViewModel为空，无法刷新");
                return;
            }

             GetTasks(_activityCommonTaskViewModel);
        }
    }
}
