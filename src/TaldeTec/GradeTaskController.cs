/*
 * Fetches the player's grade tasks once, splits them by task type into four cached lists, and
 * fills the grade-task view model's item list with at most five tasks of the selected type.
 * InitializeGradeTask stores the view model and starts the fetch, and the fetch redraws when it
 * ends. A RefreshTaskTypeEvent changes the selected type and redraws, while login and logout
 * events only redraw from the cached lists. The selected type is kept in _taskType as a code from
 * 0 to 3, with -1 meaning none chosen, and RefreshData reads it to pick which list to show.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using UniRx;
using UnityEngine;

// ReSharper disable once CheckNamespace
namespace TaldeTec
{
    public class GradeTaskController : GradeTaskControllerBase
    {
        /// <summary>
        /// Loads each task's icon texture from the server while the items are built.
        /// </summary>
        [Inject]
        public ImageCacheService ImageCacheService;

        [Inject]
        public GradeService GradeService;

        /// <summary>
        /// Set by InitializeGradeTask. GetGradeTask does nothing while it is null, and the event
        /// handlers redraw into it.
        /// </summary>
        private GradeTaskViewModel _gradeTaskViewModel;
        /// <summary>
        /// GetGradeTask fills these, one list per task type, and replaces them on each fetch. They
        /// are null until the first fetch returns.
        /// </summary>
        private List<GradeTaskDto> _everydayData;
        private List<GradeTaskDto> _inviteData;
        private List<GradeTaskDto> _onLineData;
        private List<GradeTaskDto> _shareData;

        /// <summary>
        /// With -1 (no type chosen), RefreshData empties the item list and adds nothing.
        /// </summary>
        private int _taskType = -1;//0     1     2   3
                                   //邀请  同享   每日 在线

        public GradeTaskController()
        {

        }

        public override void Setup()
        {
            base.Setup();
            // Login and logout only redraw from the cached lists; neither fetches again.
            this.OnEvent<LoginEvent>().Subscribe(Login);
            this.OnEvent<LogoutEvent>().Subscribe(Logout);
            this.OnEvent<RefreshTaskTypeEvent>().Subscribe(Refresh);
        }

        public override void InitializeGradeTask(GradeTaskViewModel viewModel)
        {
            base.InitializeGradeTask(viewModel);
            _gradeTaskViewModel = viewModel;
            GetGradeTask(viewModel);
        }

        public override async void GetGradeTask(GradeTaskViewModel viewModel)
        {
            base.GetGradeTask(viewModel);
            if (_gradeTaskViewModel == null)
            {
                return;
            }

            Debug.Log("GetGradeTask");

            // The four lists stay null until this call returns; RefreshData shows nothing before
            // then.
            var response = await GradeService.GetGradeTask();
            // A task whose type is none of the four is left out of every list.
            _everydayData = response.Where(p => p.GradeTaskType == GradeTaskType.Everyday).ToList();
            _inviteData = response.Where(p => p.GradeTaskType == GradeTaskType.Invite).ToList();
            _onLineData = response.Where(p => p.GradeTaskType == GradeTaskType.OnLine).ToList();
            _shareData = response.Where(p => p.GradeTaskType == GradeTaskType.Share).ToList();

            RefreshData(viewModel);
        }

        private void Refresh(RefreshTaskTypeEvent evt)
        {
            Debug.Log("RefreshType");
            // The first event only records its type's numeric value and returns without redrawing;
            // later events go through the mapping below.
            if (_taskType == -1)
            {
                Debug.Log("第一次无数据");
                _taskType = (int)evt.TaskType;
                return;
            }
            else
            {
                if (evt.TaskType == GradeTaskType.Everyday)
                {
                    Debug.Log("日常任务");
                    _taskType = 2;

                }
                else if (evt.TaskType== GradeTaskType.Invite)
                {
                    Debug.Log("邀请有礼");
                    _taskType = 0;

                }
                else if (evt.TaskType == GradeTaskType.OnLine)
                {
                    Debug.Log("在线奖励");
                    _taskType = 3;

                }
                else
                {
                    // Any type other than the three above, not only Share, maps to code 1.
                    Debug.Log("与你同享");
                    _taskType = 1;
                }
            }

            RefreshData(_gradeTaskViewModel);


        }

        private async void RefreshData(GradeTaskViewModel viewModel)
        {
            List<GradeTaskDto> _tasks = new List<GradeTaskDto>();
            // Nothing to show before the tasks are fetched; the fetch redraws when it ends.
            if (_everydayData == null) return;

            // The list is cleared before the -1 check, so with no type chosen the view shows no
            // items rather than the previous ones.
            viewModel.GradeTaskItems.Clear();
            if (_taskType == -1)
            {
                return;
            }
            else if (_taskType == 0)
            {
                // At most the first five tasks are shown, in fetch order: 3 invite tasks give all
                // 3, and 7 give the first 5. Every branch applies the same cap.
                if (_inviteData.Count < 5)
                {
                    _tasks = _inviteData.ToList();
                }
                else
                {
                    _tasks = _inviteData.GetRange(0, 5);
                }
                Debug.Log("邀请任务");
            }
            else if (_taskType == 1)
            {
                if (_shareData.Count < 5)
                {
                    _tasks = _shareData.ToList();
                }
                else
                {
                    _tasks = _shareData.GetRange(0, 5);
                }
                Debug.Log("分享任务");
            }
            else if (_taskType == 2)
            {
                if (_everydayData.Count < 5)
                {
                    _tasks = _everydayData.ToList();
                }
                else
                {
                    _tasks = _everydayData.GetRange(0, 5);
                }
                Debug.Log("每日任务 :" + _tasks.Count);
            }
            else
            {
                // Every code other than 0, 1 and 2 lands here and shows the online tasks.
                if (_onLineData.Count < 5)
                {
                    _tasks = _onLineData.ToList();
                }
                else
                {
                    _tasks = _onLineData.GetRange(0, 5);
                }
                Debug.Log("在线任务");
            }

            foreach (var task in _tasks)
            {
                var vm = new GradeTaskItemViewModel(EventAggregator);
                vm.GradeTaskId = task.GradeTaskId;
                vm.GradeTaskName = task.Name;
                vm.Grade = task.GradeValue.ToString();
                vm.IsAccomplish = task.IsAccomplish;
                // Each icon is awaited before its item is added, so items appear one by one in
                // task order, and the list is complete only after the last icon loads.
                var icon = await ImageCacheService.LoadTexture2DFromServer(task.Icon);
                vm.GradeTaskIcon = icon;
                viewModel.GradeTaskItems.Add(vm);
            }


            Debug.Log(viewModel.GradeTaskItems.Count);
        }

        private void Login(LoginEvent evt)
        {
            RefreshData(_gradeTaskViewModel);
        }

        private void Logout(LogoutEvent evt)
        {
            RefreshData(_gradeTaskViewModel);
        }
    }
}
