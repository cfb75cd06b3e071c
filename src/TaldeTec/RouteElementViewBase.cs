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
    /// <summary>
    /// View for the route selector. It binds only IsRefreshView; the route list and the three
    /// commands are reached through RouteElement.
    /// </summary>
    public class RouteElementViewBase : ViewBase {
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsRefreshView;
        
        /// <summary>
        /// FormerlySerializedAs keeps inspector values stored under the older lower-case field
        /// name.
        /// </summary>
        [FormerlySerializedAs("_IsRefreshViewonlyWhenChanged")]
        [UFGroup("IsRefreshView")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        [UFToggleGroup("IsRefreshView")]
        [HideInInspector]
        public bool _BindIsRefreshView = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(RouteElementViewModel);
            }
        }
        
        public RouteElementViewModel RouteElement {
            get {
                return (RouteElementViewModel)this.ViewModelObject;
            }
        }
        
        /// <summary>
        /// Copies the inspector flag into the view model. The cast throws InvalidCastException
        /// unless the model is a RouteElementViewModel, as ViewModelType declares.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vm = (RouteElementViewModel)model;
            vm.IsRefreshView = this._IsRefreshView;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindIsRefreshView) {
                // Skipped when _BindIsRefreshView is off, and then IsRefreshViewChanged is never
                // called from here. That handler is empty in this class.
                this.BindProperty(RouteElement.IsRefreshViewProperty, this.IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Represents the binding for the IsRefreshView property to the TaldeTec.RouteElementViewModel's IsRefreshView.
        /// </summary>
        /// <param name="arg">The property value being changed.</param>
        public virtual void IsRefreshViewChanged(bool arg) {
        }
        
        /// <summary>
        /// Represents a helper method for executing TaldeTec.RouteElementViewModel.ResetMainRouteWhenLoginCommand().
        /// </summary>
        public virtual void ExecuteResetMainRouteWhenLogin() {
            // Sets Sender, which the view model's own ExecuteResetMainRouteWhenLogin does not.
            this.RouteElement.ResetMainRouteWhenLogin.OnNext(new ResetMainRouteWhenLoginCommand() {
                        Sender = this.RouteElement});
        }
        
        /// <summary>
        /// Represents a helper method for executing TaldeTec.RouteElementViewModel.RefrshRouteCommand().
        /// </summary>
        public virtual void ExecuteRefrshRoute() {
            this.RouteElement.RefrshRoute.OnNext(new RefrshRouteCommand() {
                        Sender = this.RouteElement});
        }
        
        /// <summary>
        /// Represents the execution of the TaldeTec.RouteElementViewModel.ResetMainRouteWhenLoginCommand().
        /// </summary>
        /// <param name="command">
        /// The sender can be overriden if neccessary.
        /// By default it is the view's corresponding TaldeTec.RouteElementViewModel.
        /// </param>
        public virtual void ExecuteResetMainRouteWhenLogin(ResetMainRouteWhenLoginCommand command) {
            // Overwrites whatever Sender the caller put on the command.
            command.Sender = this.RouteElement;
            this.RouteElement.ResetMainRouteWhenLogin.OnNext(command);
        }
        
        /// <summary>
        /// Represents the execution of the TaldeTec.RouteElementViewModel.RefrshRouteCommand().
        /// </summary>
        /// <param name="command">
        /// The sender can be overriden if neccessary.
        /// By default it is the view's corresponding TaldeTec.RouteElementViewModel.
        /// </param>
        public virtual void ExecuteRefrshRoute(RefrshRouteCommand command) {
            command.Sender = this.RouteElement;
            this.RouteElement.RefrshRoute.OnNext(command);
        }
        
        /// <summary>
        /// Represents the execution of the TaldeTec.RouteElementViewModel.SetMainRouteCommand(int argument).
        /// </summary>
        /// <param name="command">
        /// The sender can be overriden if neccessary.
        /// By default it is the view's corresponding TaldeTec.RouteElementViewModel.
        /// </param>
        public virtual void ExecuteSetMainRoute(SetMainRouteCommand command) {
            // The caller's Argument is kept; only Sender is replaced.
            command.Sender = this.RouteElement;
            this.RouteElement.SetMainRoute.OnNext(command);
        }
        
        /// <summary>
        /// Represents a helper method for executing TaldeTec.RouteElementViewModel.SetMainRouteCommand(int argument).
        /// </summary>
        public virtual void ExecuteSetMainRoute(int arg) {
            // The int becomes the command's Argument; for example, ExecuteSetMainRoute(2) sends
            // Argument = 2.
            this.RouteElement.SetMainRoute.OnNext(new SetMainRouteCommand() {
                        Sender = this.RouteElement, Argument = arg});
        }
    }
}
