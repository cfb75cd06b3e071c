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
	public class ExchangeAwardViewBase : uFrame.MVVM.Views.ViewBase {
		
		[SerializeField()]
		[HideInInspector()]
		[UFGroup("View Model Properties")]
		public int _AwardId;
		
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		public override System.Type ViewModelType {
			get {
				return typeof(ExchangeAwardViewModel);
			}
		}
		
		public ExchangeAwardViewModel ExchangeAward {
			get {
				return (ExchangeAwardViewModel)this.ViewModelObject;
			}
		}
		
		protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
			base.InitializeViewModel(model);
			var casted = (ExchangeAwardViewModel)model;
			casted.AwardId = this._AwardId;
		}
		
		public override void Bind() {
			base.Bind();
		}
		
		public virtual void ExecuteAddUserAward() {
			var command = new AddUserAwardCommand() { Sender = this.ExchangeAward };
			this.ExchangeAward.AddUserAward.OnNext(command);
		}
		
		public virtual void ExecuteAddUserAward(AddUserAwardCommand command) {
			command.Sender = this.ExchangeAward;
			this.ExchangeAward.AddUserAward.OnNext(command);
		}
	}
}
