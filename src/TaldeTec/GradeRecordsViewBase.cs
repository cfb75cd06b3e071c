using Assets.Code.Grade.Services;
namespace TaldeTec
{
#region Namespaces

using System;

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

#endregion
	public class GradeRecordsViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		private GradeRecord _GradeRecord;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_GradeDueDateinput")]
		[UFGroup("GradeDueDate")]
		protected UnityEngine.UI.Text _GradeDueDateInput;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_UserGradeInfoparent")]
		[UFGroup("UserGradeInfo")]
		protected UnityEngine.Transform _UserGradeInfoParent;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_UserGradeInfoviewFirst")]
		[UFGroup("UserGradeInfo")]
		protected bool _UserGradeInfoViewFirst;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_IsEmptyonlyWhenChanged")]
		[UFGroup("IsEmpty")]
		protected bool _IsEmptyOnlyWhenChanged;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _IsEmpty;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _GradeDueDate;
		
		[UFToggleGroup("GradeDueDate")]
		[HideInInspector()]
		public bool _BindGradeDueDate = true;
		
		[UFToggleGroup("UserGradeInfo")]
		[HideInInspector()]
		public bool _BindUserGradeInfo = true;
		
		[UFToggleGroup("IsEmpty")]
		[HideInInspector()]
		public bool _BindIsEmpty = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(GradeRecordsViewModel);
			}
		}
		
		public GradeRecordsViewModel GradeRecords {
			get {
				return (GradeRecordsViewModel)this.ViewModelObject;
			}
		}
		
		public virtual GradeRecord GradeRecord {
			get {
				return this._GradeRecord ?? (this._GradeRecord = ViewBindings.EnsureComponent<GradeRecord>(this.gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (GradeRecordsViewModel)model;
			casted.IsEmpty = this._IsEmpty;
			casted.GradeDueDate = this._GradeDueDate;
		}
		
		public override void Bind() {
			base.Bind();
			if (this._BindGradeDueDate) {
				this.BindTextToProperty(this, this._GradeDueDateInput, this.GradeRecords.GradeDueDateProperty);
			}
			if (this._BindUserGradeInfo) {
				this.BindToViewCollection<UserGradeInfoViewModel>(this, this.GradeRecords.UserGradeInfo, this.UserGradeInfoCreateView, this.UserGradeInfoAdded, this.UserGradeInfoRemoved, this._UserGradeInfoParent, this._UserGradeInfoViewFirst);
			}
			if (this._BindIsEmpty) {
				this.BindProperty<System.Boolean>(this, this.GradeRecords.IsEmptyProperty, this.IsEmptyChanged, _IsEmptyOnlyWhenChanged);
			}
		}
		
		public virtual uFrame.MVVM.Views.ViewBase UserGradeInfoCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			return this.InstantiateView(viewModel);
		}
		
		public virtual void UserGradeInfoAdded(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public virtual void UserGradeInfoRemoved(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public virtual void IsEmptyChanged(bool arg1) {
		}
		
		public virtual void ExecuteGetGradeRecords() {
			var command = new GetGradeRecordsCommand() { Sender = this.GradeRecords };
			this.GradeRecords.GetGradeRecords.OnNext(command);
		}
		
		public virtual void ExecuteGetGradeRecords(GetGradeRecordsCommand command) {
			command.Sender = this.GradeRecords;
			this.GradeRecords.GetGradeRecords.OnNext(command);
		}
	}
}
