/*
 * Unity view base for a RouteInfoViewModel. The inspector RouteName seeds the model, and Bind
 * mirrors RouteNameProperty into a Text component when _BindRouteName is set. Two ExecuteRefresh
 * overloads publish a RefreshCommand on the model's Refresh signal with the model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UniRx;
using Kernel = global::uFrame.Kernel;
using uFrame.MVVM.ViewModels;




namespace TaldeTec {
    public class RouteInfoViewBase : ViewBase {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _RouteName;
        
        [UFGroup("RouteName")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_RouteNameinput")]
        protected Text _RouteNameInput;
        
        [UFToggleGroup("RouteName")]
        [HideInInspector]
        public bool _BindRouteName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(RouteInfoViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast of ViewModelObject, so it throws for any model type other than
        /// RouteInfoViewModel.
        /// </summary>
        public RouteInfoViewModel RouteInfo {
            get {
                return (RouteInfoViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vm = (RouteInfoViewModel)model;
            // Written through the model's RouteName setter, which dereferences RouteNameProperty,
            // so the model's Bind must already have created that property.
            vm.RouteName = this._RouteName;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindRouteName) {
                this.BindTextToProperty(this._RouteNameInput, RouteInfo.RouteNameProperty);
            }
        }
        
        /// <summary>
        /// Represents the execution of the TaldeTec.RouteInfoViewModel.RefreshCommand().
        /// </summary>
        /// <param name="command">
        /// The sender can be overriden if neccessary.
        /// By default it is the view's corresponding TaldeTec.RouteInfoViewModel.
        /// </param>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            // Any Sender set by the caller is replaced with this view's model.
            command.Sender = this.RouteInfo;
            this.RouteInfo.Refresh.OnNext(command);
        }
        
        /// <summary>
        /// Represents a helper method for executing TaldeTec.RouteInfoViewModel.RefreshCommand().
        /// </summary>
        public virtual void ExecuteRefresh() {
            // Sends a new command with no Argument, unlike the int overload in
            // ExploreInfoViewBase.
            this.RouteInfo.Refresh.OnNext(new RefreshCommand() {
                        Sender = this.RouteInfo});
        }
    }
}
