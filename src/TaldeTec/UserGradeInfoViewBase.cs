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
	public class UserGradeInfoViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		private GradeInfoState _GradeInfoState;
		
		[FormerlySerializedAs("_Timeinput")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Time")]
		protected UnityEngine.UI.Text _TimeInput;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_GradeonlyWhenChanged")]
		[UFGroup("Grade")]
		protected bool _GradeOnlyWhenChanged;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_TimeDateinput")]
		[UFGroup("TimeDate")]
		protected UnityEngine.UI.Text _TimeDateInput;
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_Contentinput")]
		[UFGroup("Content")]
		protected UnityEngine.UI.Text _ContentInput;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _Content;
		
		[UFGroup("View Model Properties")]
		[SerializeField()]
		[HideInInspector()]
		public string _TimeDate;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _Grade;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _Time;
		
		[UFToggleGroup("Time")]
		[HideInInspector()]
		public bool _BindTime = true;
		
		[UFToggleGroup("Grade")]
		[HideInInspector()]
		public bool _BindGrade = true;
		
		[UFToggleGroup("TimeDate")]
		[HideInInspector()]
		public bool _BindTimeDate = true;
		
		[UFToggleGroup("Content")]
		[HideInInspector()]
		public bool _BindContent = true;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(UserGradeInfoViewModel);
			}
		}
		
		public UserGradeInfoViewModel UserGradeInfo {
			get {
				return (UserGradeInfoViewModel)this.ViewModelObject;
			}
		}
		
		public virtual GradeInfoState GradeInfoState {
			get {
				return this._GradeInfoState ?? (this._GradeInfoState = ViewBindings.EnsureComponent<GradeInfoState>(this.gameObject));
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (UserGradeInfoViewModel)model;
			casted.Content = this._Content;
			casted.TimeDate = this._TimeDate;
			casted.Grade = this._Grade;
			casted.Time = this._Time;
		}
		
		public override void Bind() {
			base.Bind();
			if (this._BindTime) {
				this.BindTextToProperty(this, this._TimeInput, this.UserGradeInfo.TimeProperty);
			}
			if (this._BindGrade) {
				this.BindProperty<System.Int32>(this, this.UserGradeInfo.GradeProperty, this.GradeChanged, _GradeOnlyWhenChanged);
			}
			if (this._BindTimeDate) {
				this.BindTextToProperty(this, this._TimeDateInput, this.UserGradeInfo.TimeDateProperty);
			}
			if (this._BindContent) {
				this.BindTextToProperty(this, this._ContentInput, this.UserGradeInfo.ContentProperty);
			}
		}
		
		public virtual void GradeChanged(int arg1) {
		}
	}
}
