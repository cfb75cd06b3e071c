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

	public class GradeRecordsView : GradeRecordsViewBase {

		public override uFrame.MVVM.Views.ViewBase UserGradeInfoCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			var view = this.InstantiateView(GradeRecord.gameObject, viewModel);
			view.gameObject.SetActive(true);
			return view;
		}


		public override void IsEmptyChanged(bool arg1)
		{
			GradeRecord.ShowEmpty(arg1);
		}

		public override void UserGradeInfoAdded(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public override void UserGradeInfoRemoved(uFrame.MVVM.Views.ViewBase view) {
			view.gameObject.SetActive(false);
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
		}
		
		public override void Bind() {
			base.Bind();
		}
		
		public override void AfterBind()
		{
			base.AfterBind();
			Refresh();
		}


		public void Refresh()
		{
			if (!IsBound)
			{
				return;
			}
			ExecuteGetGradeRecords();
		}
	}
}
