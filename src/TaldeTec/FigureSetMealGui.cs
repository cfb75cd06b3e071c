using FensaBex.Common;
using FensaBex.TaldeTec.View;
using uFrame.Kernel;

namespace TaldeTec
{
    /// <summary>
    /// The figure album (图鉴): one FigureSetMealItem per figure set, in the ItemList "Content",
    /// each opening its set (PathKnapsackGui) when tapped. Opened from the main screen's backpack
    /// button with no args, or with a figure id (args[0]) to look that figure's set up too.
    /// </summary>
    public class FigureSetMealGui : BaseGui
    {
        public FigureSetMealView View;

        private ItemList _items;

        public override void Init()
        {
            base.Init();
            View.ViewModelObject = uFrameKernel.Container.Resolve<FigureSetMealController>().Create("FigureSetMeal");
            var refs = GetComponent<GameObjectRef>();
            _items = refs["Content"].GetComponent<ItemList>();
            View.UpdateView = UpdateView;
            OpenHeader(refs);
        }

        private async void OpenHeader(GameObjectRef refs)
        {
            var header = await GuiManager.Instance.CreateUIGameObject<GuiHeader>(refs["Header"].transform);
            header.Init(this, "图鉴", GuiHeader.BackType.Normal);
        }

        public override void SetArgs()
        {
            base.SetArgs();
            int figureId = args != null && args.Length > 0 ? (int)args[0] : -1;
            View.ExecuteRefreshSetMeal(figureId);
        }

        private void UpdateView()
        {
            var sets = View.FigureSetMeal.FigureSetMealItems;
            _items.Reset();
            for (int i = 0; i < sets.Count; i++)
            {
                _items.Refresh(i, sets[i], (vm, go) => go.GetComponent<FigureSetMealItem>().SetViewModel(vm));
            }
        }
    }
}
