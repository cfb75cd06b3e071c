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
	public class AwardParameterViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		[HideInInspector()]
		[FormerlySerializedAs("_Titleinput")]
		[UFGroup("Title")]
		protected UnityEngine.UI.Text _TitleInput;
		
		[FormerlySerializedAs("_Contentinput")]
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("Content")]
		protected UnityEngine.UI.Text _ContentInput;
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public string _Title;
		
		[UFGroup("View Model Properties")]
		[SerializeField()]
		[HideInInspector()]
		public string _Content;
		
		[UFToggleGroup("Title")]
		[HideInInspector()]
		public bool _BindTitle = true;
		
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
				return typeof(AwardParameterViewModel);
			}
		}
		
		public AwardParameterViewModel AwardParameter {
			get {
				return (AwardParameterViewModel)this.ViewModelObject;
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (AwardParameterViewModel)model;
			casted.Title = this._Title;
			casted.Content = this._Content;
		}
		
		public override void Bind() {
			base.Bind();
			if (this._BindTitle) {
				this.BindTextToProperty(this, this._TitleInput, this.AwardParameter.TitleProperty);
			}
			if (this._BindContent) {
				this.BindTextToProperty(this, this._ContentInput, this.AwardParameter.ContentProperty);
			}
		}
	}
}
