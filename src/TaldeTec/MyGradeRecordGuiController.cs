/*
 * Loads the user's grade records and shows them ten to a page. GetMyGradeRecords fetches the full
 * list, caches it, fills the first page and computes the page count. NextRecordEvent then moves
 * one page left or right by rebuilding OneGradeRecords from the cached list. CurrentIndex is the
 * 1-based page being shown, and SetBool derives from it whether the left and right steps are
 * enabled. Records are fetched on initialization and on each OpenMyGradeRecordEvent; paging itself
 * never refetches.
 */
namespace TaldeTec
{
    using Assets.Code.Mine.Dto;
    using Assets.Code.Mine.Services;
    using UnityEngine.EventSystems;
    using uFrame.Kernel;
    using UniRx;
    using TaldeTec;
    using System.Linq;
    using UnityEngine;
    using uFrame.MVVM;
    using System.Collections.Generic;

    public class MyGradeRecordGuiController : MyGradeRecordGuiControllerBase
    {
        [uFrame.IOC.Inject]
        public GradeService GradeService { set; get; }

        private MyGradeRecordGuiViewModel _myGradeRecordGuiViewModel;

        private int _currentIndex;

        private List<GradeRecordDto> _gradeRecordDtos;

        /// <summary>
        /// Page size, used both for slicing the cached list and for computing the page count.
        /// </summary>
        private int _eachPageCount = 10;

        public override void Setup()
        {
            base.Setup();
            this.OnEvent<OpenMyGradeRecordEvent>()
                .Subscribe(Refresh);
            this.OnEvent<NextRecordEvent>()
                .Subscribe(LeftOrRight);
        }

        public override void InitializeMyGradeRecordGui(MyGradeRecordGuiViewModel viewModel)
        {
            base.InitializeMyGradeRecordGui(viewModel);
            _myGradeRecordGuiViewModel = viewModel;
            GetMyGradeRecords(_myGradeRecordGuiViewModel);
        }

        public override async void GetMyGradeRecords(MyGradeRecordGuiViewModel viewModel)
        {
            base.GetMyGradeRecords(viewModel);
            if (_myGradeRecordGuiViewModel == null)
            {
                return;
            }
            Debug.Log("刷新记录数据");
            // IsNull is cleared before fetching so an earlier empty state goes away. If the list
            // comes back empty, the method returns before touching the cache or the rows, so
            // earlier rows stay in OneGradeRecords.
            viewModel.IsNull = false;
            List<GradeRecordDto> gradeRecordDtos = await GradeService.GetGradeRecords();

            if (gradeRecordDtos.Count == 0)
            {
                Debug.Log("无记录数据");
                viewModel.IsNull = true;
                return;
            }

            _gradeRecordDtos = gradeRecordDtos;

            viewModel.OneGradeRecords.Clear();

            // Runs over the first page's slots and skips indexes past the end, so 4 records fill 4
            // rows.
            for (int i = 0; i < _eachPageCount; i++)
            {
                if (i < _gradeRecordDtos.Count)
                {
                    OneGradeRecordViewModel oneGradeRecordViewModel = new OneGradeRecordViewModel(EventAggregator);
                    oneGradeRecordViewModel.Name = _gradeRecordDtos[i].Name;
                    // Sum is Suffix, "*" and Grade concatenated into one string.
                    oneGradeRecordViewModel.Sum = (_gradeRecordDtos[i].Suffix + "*" + _gradeRecordDtos[i].Grade);
                    oneGradeRecordViewModel.GetTime = _gradeRecordDtos[i].GetTime.ToShortDateString();
                    viewModel.OneGradeRecords.Add(oneGradeRecordViewModel);
                }
            }

            // Rounds up: 25 records gives 25 / 10 = 2 with remainder 5, so RecordCount is 3, while
            // 20 records gives exactly 2.
            int pageCount = gradeRecordDtos.Count / _eachPageCount;
            viewModel.RecordCount = gradeRecordDtos.Count % _eachPageCount != 0 ? pageCount + 1 : pageCount;
            viewModel.CurrentIndex = 1;
            SetBool(viewModel, viewModel.CurrentIndex);
        }

        private void SetBool(MyGradeRecordGuiViewModel viewModel, int n)
        {
            // With RecordCount 3, page 1 enables only right and page 3 only left; a single page
            // disables both.
            viewModel.IsLeft = n > 1;
            viewModel.IsRight = n < viewModel.RecordCount;
        }

        private void Refresh(OpenMyGradeRecordEvent evt)
        {
            GetMyGradeRecords(_myGradeRecordGuiViewModel);
        }

        /// <summary>
        /// Requires records already loaded by GetMyGradeRecords, because it reads _gradeRecordDtos
        /// and CurrentIndex without any checks.
        /// </summary>
        private void LeftOrRight(NextRecordEvent evt)
        {
            // The visible rows are cleared first, then rebuilt from the cache for the new page.
            _myGradeRecordGuiViewModel.OneGradeRecords.Clear();
            int t;
            if (evt.Type == NextRecordType.Left)
            {
                // Post-decrement: t is the page before the step. From page 3, t = 3 and the loop
                // shows indexes 10 to 19, which is page 2.
                t = _myGradeRecordGuiViewModel.CurrentIndex--;
                for (int i = (t - 2) * _eachPageCount; i < (t - 1) * _eachPageCount; i++)
                {
                    if (i < _gradeRecordDtos.Count)
                    {
                        OneGradeRecordViewModel oneGradeRecordViewModel = new OneGradeRecordViewModel(EventAggregator);
                        oneGradeRecordViewModel.Name = _gradeRecordDtos[i].Name;
                        oneGradeRecordViewModel.Sum = (_gradeRecordDtos[i].Suffix + "*" + _gradeRecordDtos[i].Grade);
                        oneGradeRecordViewModel.GetTime = _gradeRecordDtos[i].GetTime.ToShortDateString();
                        _myGradeRecordGuiViewModel.OneGradeRecords.Add(oneGradeRecordViewModel);
                    }
                }
            }
            else
            {
                // Post-increment: t is the page before the step, which also equals the 0-based
                // index of the next page. From page 1, t is 1 and the loop shows indexes 10 to 19,
                // which is page 2.
                t = _myGradeRecordGuiViewModel.CurrentIndex++;
                for (int i = t * _eachPageCount; i < (t + 1) * _eachPageCount; i++)
                {
                    if (i < _gradeRecordDtos.Count)
                    {
                        OneGradeRecordViewModel oneGradeRecordViewModel = new OneGradeRecordViewModel(EventAggregator);
                        oneGradeRecordViewModel.Name = _gradeRecordDtos[i].Name;
                        oneGradeRecordViewModel.Sum = (_gradeRecordDtos[i].Suffix + "*" + _gradeRecordDtos[i].Grade);
                        oneGradeRecordViewModel.GetTime = _gradeRecordDtos[i].GetTime.ToShortDateString();
                        _myGradeRecordGuiViewModel.OneGradeRecords.Add(oneGradeRecordViewModel);
                    }
                }
            }
            // Uses the updated CurrentIndex so the enabled steps match the page now shown.
            SetBool(_myGradeRecordGuiViewModel, _myGradeRecordGuiViewModel.CurrentIndex);
        }

    }
}
