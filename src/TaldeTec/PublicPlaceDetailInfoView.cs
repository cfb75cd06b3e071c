namespace TaldeTec
{
    using uFrame.MVVM;
    using UnityEngine;

    /// <summary>
    /// The public place detail screen. PublicPlaceDetailGui sets _PublicPlaceId before the view
    /// model exists; the id reaches the view model in InitializeViewModel, and every id above 0
    /// asks the controller to load that place.
    /// </summary>
    public class PublicPlaceDetailInfoView : PublicPlaceDetailInfoViewBase
    {
        public PublicPlaceDetailInfoView()
        {
        }

        public override void PublicPlaceIdChanged(int arg1)
        {
            base.PublicPlaceIdChanged(arg1);
            if (arg1 <= 0) return;
            ExecuteIdChange();
        }

        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
