/*
 * Backpack screen controller. It fetches figures from the server, splits them by type into one
 * list per tab and formats obtained/total counts. It shows one tab at a time through cached item
 * view model collections. Setup must run first, because it creates the per-tab keys that every
 * lookup relies on. _knapsackTop records the tab on screen, and ChangeFigures skips a request for
 * that same tab. GetKnapsacks and FigureCheck therefore reset it to None to force a rebuild.
 */
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// 背包
    /// </summary>
    public class KnapsacksController : KnapsacksControllerBase
    {
        public KnapsacksController()
        {

        }

        [Inject]
        public FigureService FigureService { get; set; }

        public override void Setup()
        {
            base.Setup();
            // Dictionary.Add throws on duplicate keys, so Setup can run only once per instance.
            // Later code assigns these entries by indexer and never adds them again.
            _figureMap.Add(KnapsackTop.All, new List<FigureDto>());
            _figureMap.Add(KnapsackTop.Lane, new List<FigureDto>());
            _figureMap.Add(KnapsackTop.Wharf, new List<FigureDto>());
            _figureMap.Add(KnapsackTop.Object, new List<FigureDto>());
            _figureMap.Add(KnapsackTop.Building, new List<FigureDto>());
        }

        public override async void GetKnapsacks(KnapsacksViewModel viewModel, int type)
        {
            // Without this reset, asking for the tab already on screen would make the final
            // ChangeFigures call return without refreshing.
            _knapsackTop = KnapsackTop.None;
            base.GetKnapsacks(viewModel, type);
            //获取服务器数据
            var knapsackFigures = await FigureService.GetFiguresFromServer();
            // A null result leaves the previous per-tab lists and count strings as they were, but
            // the requested tab is still shown.
            if (knapsackFigures != null)
            {
                // The All entry is the fetched list itself, while each type entry is a new
                // filtered list built with ToList.
                _figureMap[KnapsackTop.All] = knapsackFigures;
                _figureMap[KnapsackTop.Lane] = knapsackFigures.Where(p => p.FigureType == FigureType.Lane).ToList();
                _figureMap[KnapsackTop.Wharf] = knapsackFigures.Where(p => p.FigureType == FigureType.Wharf).ToList();
                _figureMap[KnapsackTop.Object] = knapsackFigures.Where(p => p.FigureType == FigureType.Object).ToList();
                _figureMap[KnapsackTop.Building] = knapsackFigures.Where(p => p.FigureType == FigureType.Building).ToList();

                // Each count string is formatted as obtained over total. For example, 10 figures
                // of which 4 are obtained give "(4/10)".
                viewModel.AllSum = string.Format(SumStr, _figureMap[KnapsackTop.All].Where(p => p.IsObtain).ToList().Count, _figureMap[KnapsackTop.All].Count);
                viewModel.LaneSum = string.Format(SumStr, _figureMap[KnapsackTop.Lane].Where(p => p.IsObtain).ToList().Count, _figureMap[KnapsackTop.Lane].Count);
                viewModel.WharfSum = string.Format(SumStr, _figureMap[KnapsackTop.Wharf].Where(p => p.IsObtain).ToList().Count, _figureMap[KnapsackTop.Wharf].Count);
                viewModel.BuildSum = string.Format(SumStr, _figureMap[KnapsackTop.Building].Where(p => p.IsObtain).ToList().Count, _figureMap[KnapsackTop.Building].Count);
                viewModel.ObjectSum = string.Format(SumStr, _figureMap[KnapsackTop.Object].Where(p => p.IsObtain).ToList().Count, _figureMap[KnapsackTop.Object].Count);
            }
            // This runs after the await, so the tab is shown from the lists just filled.
            ChangeFigures(viewModel, type);
        }

        public override void ChangeFigures(KnapsacksViewModel viewModel, int arg)
        {
            KnapsackTop top = (KnapsackTop)arg;
            // Ignores a request for the tab already shown, and any call that arrives while a
            // refresh is still in progress.
            if (top == _knapsackTop || _isRefreshing)
                return;

            base.ChangeFigures(viewModel, arg);
            _isRefreshing = true;
            try
            {
            // The argument must cast to one of the five keys added in Setup. Any other value, None
            // included, has no entry, and the indexer throws.
            var tempList = _figureMap[top];
            // Item view models are cached per tab and overwritten by index. The cache is reused only
            // when its item count matches the current list; otherwise it is rebuilt.
            if (_figureVmMap.ContainsKey(top) && _figureVmMap[top].Count == tempList.Count)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    _figureVmMap[top][i].Name = tempList[i].Name;
                    _figureVmMap[top][i].FigureId = tempList[i].Id;
                    _figureVmMap[top][i].ExploreId = tempList[i].ExploreId;
                    _figureVmMap[top][i].IsCheck = tempList[i].IsCheck;
                    _figureVmMap[top][i].IsObtain = tempList[i].IsObtain;
                    _figureVmMap[top][i].ExploreId = tempList[i].ExploreId;
                    _figureVmMap[top][i].BackIcon = tempList[i].BackPicture;
                }
            }
            else
            {
                // The first visit to a tab, or a change in its item count, builds its collection,
                // which is then reused on later visits.
                _figureVmMap[top] = new ModelCollection<FigureItemViewModel>();
                for (int i = 0; i < tempList.Count; i++)
                {
                    var viewItem = this.CreateViewModel<FigureItemViewModel>();
                    viewItem.Name = tempList[i].Name;
                    viewItem.FigureId = tempList[i].Id;
                    viewItem.ExploreId = tempList[i].ExploreId;
                    viewItem.IsCheck = tempList[i].IsCheck;
                    viewItem.IsObtain = tempList[i].IsObtain;
                    viewItem.BackIcon = tempList[i].BackPicture;
                    _figureVmMap[top].Add(viewItem);
                }
            }
            // On the reuse path this assigns the same collection instance again, whose items were
            // updated in place.
            viewModel.FigureItems = _figureVmMap[top];
            }
            finally
            {
                // Clearing the flag in finally means an exception while building the items does
                // not block all later tab changes.
                _isRefreshing = false;
            }
            // The tab is recorded only after a successful build. If an exception propagates out of
            // the try block, this line is not reached.
            _knapsackTop = top;
            viewModel.IsRefresh = true;
        }

        private readonly Dictionary<KnapsackTop, List<FigureDto>> _figureMap = new Dictionary<KnapsackTop, List<FigureDto>>();
        private readonly Dictionary<KnapsackTop, ModelCollection<FigureItemViewModel>> _figureVmMap = new Dictionary<KnapsackTop, ModelCollection<FigureItemViewModel>>();

        private KnapsackTop _knapsackTop;
        private bool _isRefreshing = false;

        /// <summary>
        /// Comparison for sorting figures. Obtained figures come before unobtained ones: d1
        /// obtained and d2 not gives false.CompareTo(true), which is -1. Among obtained figures,
        /// unchecked comes before checked. Two unobtained figures compare equal.
        /// </summary>
        private int ExecuteSort(FigureDto d1, FigureDto d2)
        {
            if (d1.IsObtain && d2.IsObtain)
                return d1.IsCheck.CompareTo(d2.IsCheck);
            return d2.IsObtain.CompareTo(d1.IsObtain);
        }

        /// <summary>
        /// Local check state changes only after the server reports success. The current tab is then
        /// rebuilt and RefreshPathKnapsackEvent is published. On failure, nothing changes.
        /// </summary>
        public override async void FigureCheck(KnapsacksViewModel viewModel, int figureId)
        {
            base.FigureCheck(viewModel, figureId);
            //点击查看后将状态存储在服务器
            bool isSuccess = await FigureService.SetFigureCheck(figureId);
            if (isSuccess)
            {
                FigureService.SetLocalFigureCheck(figureId);
                // The current tab is captured before it is reset to None, so the rebuild targets
                // the same tab.
                var temp = (int)_knapsackTop;
                _knapsackTop = KnapsackTop.None; //为了重新赋值
                ChangeFigures(viewModel, temp);
                Publish(new RefreshPathKnapsackEvent());
            }
        }
        /// <summary>
        /// Format for the count strings: {0} is the obtained count and {1} is the total.
        /// </summary>
        private const string SumStr = "({0}/{1})";
    }
}
