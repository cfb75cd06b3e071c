using Assets.Code.Grade.Services;
namespace TaldeTec
{
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;

using uFrame.MVVM.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Services;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
#if UNITY_5_4_OR_NEWER
using UnityEngine.Events;
#endif
using uFrame.MVVM.Bindings;

	public class AwardDetailView : AwardDetailViewBase {
		
		public override uFrame.MVVM.Views.ViewBase AwardParametersCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			var view = this.InstantiateView(AwardParameterItem.gameObject, viewModel);
			view.gameObject.SetActive(true);
			return view;
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
		}
		
		public override void Bind() {
			base.Bind();
		}
		
		public override void AwardParametersAdded(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public override void AwardParametersRemoved(uFrame.MVVM.Views.ViewBase view) {
			view.gameObject.SetActive(false);
		}
		
		public override void AwardIdChanged(int arg1) {
			ExecuteRefreshAward();
			ExecuteGetAwardHint();
		}
		
		public override void AwardDetailImageChanged(UnityEngine.Texture2D arg1) {
			AwardDetailIcon.SetAwardIcon(arg1);
		}

		public void SetData(AwardStore awardStore)
		{
			if (AwardDetail == null)
			{
				_AwardGrade = awardStore.AwardGrade;
				_AwardName = awardStore.AwardName;
				_AwardExplain = awardStore.AwardExplain;
				_AwardDetailImage = awardStore.AwardDetailImage;
				_AwardId = awardStore.AwardId;
				Debug.Log(_AwardGrade);
			}
			else
			{
				AwardDetail.AwardGrade = awardStore.AwardGrade;
				AwardDetail.AwardName = awardStore.AwardName;
				AwardDetail.AwardExplain = awardStore.AwardExplain;
				AwardDetail.AwardDetailImage = awardStore.AwardDetailImage;
				AwardDetail.AwardId = awardStore.AwardId;
			}
		}

		public override void UserAwardHintChanged(bool arg1)
		{
			Debug.Log(arg1);
			if (arg1)
			{
				ExecuteAddAwardHint();
			}
			else
			{
				ExecuteDeleteAwardHint();
			}
		}
	}
}
