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
	public class IsAdministratorViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		private CheckQRCode _CheckQRCode;
		
		[FormerlySerializedAs("_IsAdministratoronlyWhenChanged")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("IsAdministrator")]
		protected bool _IsAdministratorOnlyWhenChanged;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public bool _IsAdministrator;
		
		[UFToggleGroup("IsAdministrator")]
		[HideInInspector()]
		public bool _BindIsAdministrator = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(IsAdministratorViewModel);
			}
		}
		
		public IsAdministratorViewModel IsAdministrator {
			get {
				return (IsAdministratorViewModel)this.ViewModelObject;
			}
		}
		
		public virtual CheckQRCode CheckQRCode {
			get {
				return this._CheckQRCode ?? (this._CheckQRCode = ViewBindings.EnsureComponent<CheckQRCode>(this.gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (IsAdministratorViewModel)model;
			casted.IsAdministrator = this._IsAdministrator;
		}
		
		public override void Bind() {
			base.Bind();
			if (this._BindIsAdministrator) {
				this.BindProperty<System.Boolean>(this, this.IsAdministrator.IsAdministratorProperty, this.IsAdministratorChanged, _IsAdministratorOnlyWhenChanged);
			}
		}
		
		public virtual void IsAdministratorChanged(bool arg1) {
		}
		
		public virtual void ExecuteGetAdministrator() {
			var command = new GetAdministratorCommand() { Sender = this.IsAdministrator };
			this.IsAdministrator.GetAdministrator.OnNext(command);
		}
		
		public virtual void ExecuteGetAdministrator(GetAdministratorCommand command) {
			command.Sender = this.IsAdministrator;
			this.IsAdministrator.GetAdministrator.OnNext(command);
		}
	}
}
