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
	public class AwardDetailViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		private AwardDetailIcon _AwardDetailIcon;
		
		[SerializeField()]
		private AwardParameterItem _AwardParameterItem;
		
		[FormerlySerializedAs("_AwardParametersparent")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("AwardParameters")]
		protected UnityEngine.Transform _AwardParametersParent;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_AwardParametersviewFirst")]
		[UFGroup("AwardParameters")]
		protected bool _AwardParametersViewFirst;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_AwardExplaininput")]
		[UFGroup("AwardExplain")]
		protected UnityEngine.UI.Text _AwardExplainInput;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_UserAwardHintonlyWhenChanged")]
		[UFGroup("UserAwardHint")]
		protected bool _UserAwardHintOnlyWhenChanged;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_AwardNameinput")]
		[UFGroup("AwardName")]
		protected UnityEngine.UI.Text _AwardNameInput;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_UserAwardHinttoggle")]
		[UFGroup("UserAwardHint")]
		protected UnityEngine.UI.Toggle _UserAwardHintToggle;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_AwardDetailImageonlyWhenChanged")]
		[UFGroup("AwardDetailImage")]
		protected bool _AwardDetailImageOnlyWhenChanged;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_AwardGradeinput")]
		[UFGroup("AwardGrade")]
		protected UnityEngine.UI.Text _AwardGradeInput;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _AwardGrade;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _AwardId;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _UserAwardHint;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _AwardName;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _AwardExplain;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public UnityEngine.Texture2D _AwardDetailImage;
		
		[HideInInspector()]
		[FormerlySerializedAs("_AwardIdonlyWhenChanged")]
		[UFGroup("AwardId")]
		[SerializeField()]
		protected bool _AwardIdOnlyWhenChanged;
		
		[UFToggleGroup("AwardId")]
		[HideInInspector()]
		public bool _BindAwardId = true;
		
		[UFToggleGroup("AwardParameters")]
		[HideInInspector()]
		public bool _BindAwardParameters = true;
		
		[UFToggleGroup("AwardExplain")]
		[HideInInspector()]
		public bool _BindAwardExplain = true;
		
		[UFToggleGroup("UserAwardHint")]
		[HideInInspector()]
		public bool _BindUserAwardHint = true;
		
		[UFToggleGroup("AwardName")]
		[HideInInspector()]
		public bool _BindAwardName = true;
		
		[UFToggleGroup("AwardDetailImage")]
		[HideInInspector()]
		public bool _BindAwardDetailImage = true;
		
		[UFToggleGroup("AwardGrade")]
		[HideInInspector()]
		public bool _BindAwardGrade = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(AwardDetailViewModel);
			}
		}
		
		public AwardDetailViewModel AwardDetail {
			get {
				return (AwardDetailViewModel)this.ViewModelObject;
			}
		}
		
		public virtual AwardDetailIcon AwardDetailIcon {
			get {
				return this._AwardDetailIcon ?? (this._AwardDetailIcon = ViewBindings.EnsureComponent<AwardDetailIcon>(this.gameObject));
			}
		}
		
		public virtual AwardParameterItem AwardParameterItem {
			get {
				return this._AwardParameterItem ?? (this._AwardParameterItem = ViewBindings.EnsureComponent<AwardParameterItem>(this.gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (AwardDetailViewModel)model;
			casted.AwardGrade = this._AwardGrade;
			casted.AwardId = this._AwardId;
			casted.UserAwardHint = this._UserAwardHint;
			casted.AwardName = this._AwardName;
			casted.AwardExplain = this._AwardExplain;
			casted.AwardDetailImage = this._AwardDetailImage;
		}
		
		public override void Bind() {
			base.Bind();
			if (this._BindAwardId) {
				this.BindProperty<System.Int32>(this, this.AwardDetail.AwardIdProperty, this.AwardIdChanged, _AwardIdOnlyWhenChanged);
			}
			if (this._BindAwardParameters) {
				this.BindToViewCollection<AwardParameterViewModel>(this, this.AwardDetail.AwardParameters, this.AwardParametersCreateView, this.AwardParametersAdded, this.AwardParametersRemoved, this._AwardParametersParent, this._AwardParametersViewFirst);
			}
			if (this._BindAwardExplain) {
				this.BindTextToProperty(this, this._AwardExplainInput, this.AwardDetail.AwardExplainProperty);
			}
			if (this._BindUserAwardHint) {
				this.BindProperty<System.Boolean>(this, this.AwardDetail.UserAwardHintProperty, this.UserAwardHintChanged, _UserAwardHintOnlyWhenChanged);
			}
			if (this._BindAwardName) {
				this.BindTextToProperty(this, this._AwardNameInput, this.AwardDetail.AwardNameProperty);
			}
			if (this._BindUserAwardHint) {
				this.BindToggleToProperty(this, this._UserAwardHintToggle, this.AwardDetail.UserAwardHintProperty);
			}
			if (this._BindAwardDetailImage) {
				this.BindProperty<UnityEngine.Texture2D>(this, this.AwardDetail.AwardDetailImageProperty, this.AwardDetailImageChanged, _AwardDetailImageOnlyWhenChanged);
			}
			if (this._BindAwardGrade) {
				this.BindTextToProperty(this, this._AwardGradeInput, this.AwardDetail.AwardGradeProperty);
			}
		}
		
		public virtual void AwardIdChanged(int arg1) {
		}
		
		public virtual uFrame.MVVM.Views.ViewBase AwardParametersCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
			return this.InstantiateView(viewModel);
		}
		
		public virtual void AwardParametersAdded(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public virtual void AwardParametersRemoved(uFrame.MVVM.Views.ViewBase view) {
		}
		
		public virtual void UserAwardHintChanged(bool arg1) {
		}
		
		public virtual void AwardDetailImageChanged(UnityEngine.Texture2D arg1) {
		}
		
		public virtual void ExecuteRefreshAward() {
			var command = new RefreshAwardCommand() { Sender = this.AwardDetail };
			this.AwardDetail.RefreshAward.OnNext(command);
		}
		
		public virtual void ExecuteDeleteAwardHint() {
			var command = new DeleteAwardHintCommand() { Sender = this.AwardDetail };
			this.AwardDetail.DeleteAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteGetAwardHint() {
			var command = new GetAwardHintCommand() { Sender = this.AwardDetail };
			this.AwardDetail.GetAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteAddAwardHint() {
			var command = new AddAwardHintCommand() { Sender = this.AwardDetail };
			this.AwardDetail.AddAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteRefreshAward(RefreshAwardCommand command) {
			command.Sender = this.AwardDetail;
			this.AwardDetail.RefreshAward.OnNext(command);
		}
		
		public virtual void ExecuteDeleteAwardHint(DeleteAwardHintCommand command) {
			command.Sender = this.AwardDetail;
			this.AwardDetail.DeleteAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteGetAwardHint(GetAwardHintCommand command) {
			command.Sender = this.AwardDetail;
			this.AwardDetail.GetAwardHint.OnNext(command);
		}
		
		public virtual void ExecuteAddAwardHint(AddAwardHintCommand command) {
			command.Sender = this.AwardDetail;
			this.AwardDetail.AddAwardHint.OnNext(command);
		}
	}
}
