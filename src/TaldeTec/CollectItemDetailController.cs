/*
 * Fills a CollectItemDetailViewModel with the name, intro and icon of a locally stored item when
 * its RefreshItem command runs.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using TaldeTec;
using UniRx;

using uFrame.IOC;

namespace TaldeTec
{
    public class CollectItemDetailController : CollectItemDetailControllerBase
    {
        [Inject]
        public CollectExchangeService CollectExchangeService { get; set; }

        public override void Setup()
        {
            base.Setup();
        }

        public override async void RefreshItem(CollectItemDetailViewModel viewModel, int itemId)
        {
            base.RefreshItem(viewModel, itemId);

            ItemDto item = CollectExchangeService.GetLocalItem(itemId);
            // An unknown item id leaves the view model's previous values untouched.
            if (item == null) return;
            viewModel.ItemName = item.Name;
            viewModel.ItemIntro = item.Intro;
            viewModel.ItemIcon = item.IconName;
        }
    }
}
