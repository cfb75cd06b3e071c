/*
 * Connects a view to a CollectExchangeViewModel. Route values set in the inspector are copied into
 * the view model when it is initialized. Bind then links RouteId and IsRefreshView to overridable
 * change handlers, and links RouteName to a UI Text. The Execute methods turn calls into
 * RefreshData and ExChangeItem commands. Each command gets the view model as Sender before it is
 * pushed into that view model's command stream.
 */
using UnityEngine;
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using System;


namespace TaldeTec {
    public class CollectExchangeViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Starting value that InitializeViewModel copies into the view model's RouteId. It is
        /// hidden in the inspector but still serialized with the view.
        /// </summary>
        [UnityEngine.SerializeFieldAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _RouteId;
        
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.SerializeFieldAttribute()]
        [UnityEngine.HideInInspector()]
        public string _RouteName;
        
        [UnityEngine.SerializeFieldAttribute()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public bool _IsRefreshView;
        
        /// <summary>
        /// Passed as the last argument of BindProperty for RouteId. FormerlySerializedAs keeps
        /// values that were saved under the older lowercase field name.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroupAttribute("RouteId")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RouteIdonlyWhenChanged")]
        [UnityEngine.SerializeFieldAttribute()]
        [UnityEngine.HideInInspector()]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// Text component bound to RouteName in Bind. It is only used when _BindRouteName is true.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroupAttribute("RouteName")]
        [UnityEngine.SerializeFieldAttribute()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RouteNameinput")]
        protected UnityEngine.UI.Text _RouteNameInput;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("IsRefreshView")]
        [UnityEngine.SerializeFieldAttribute()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshViewonlyWhenChanged")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        /// <summary>
        /// These toggles default to true. Setting one to false makes Bind skip that binding
        /// entirely, so its change handler is never wired up.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("RouteId")]
        public bool _BindRouteId = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("RouteName")]
        [UnityEngine.HideInInspector()]
        public bool _BindRouteName = true;
        
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("IsRefreshView")]
        public bool _BindIsRefreshView = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(TaldeTec.CollectExchangeViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject to this view's view model type. It throws InvalidCastException if
        /// another view model type is attached, and returns null when ViewModelObject is null.
        /// </summary>
        public TaldeTec.CollectExchangeViewModel CollectExchange {
            get {
                return ((TaldeTec.CollectExchangeViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs after base initialization, so the inspector values overwrite what the model holds;
        /// for example, _RouteId 3 makes viewModel.RouteId 3.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            TaldeTec.CollectExchangeViewModel viewModel = ((TaldeTec.CollectExchangeViewModel)(model));
            viewModel.RouteId = this._RouteId;
            viewModel.RouteName = this._RouteName;
            viewModel.IsRefreshView = this._IsRefreshView;
        }
        
        /// <summary>
        /// RouteName goes straight into a Text with no handler, while RouteId and IsRefreshView
        /// route each change to the virtual handlers below.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindRouteId == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.CollectExchange.RouteIdProperty, this.RouteIdChanged, this._RouteIdOnlyWhenChanged);
            }
            if ((this._BindRouteName == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._RouteNameInput, this.CollectExchange.RouteNameProperty);
            }
            if ((this._BindIsRefreshView == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.CollectExchange.IsRefreshViewProperty, this.IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to react to the RouteId value that the binding
        /// from Bind passes in.
        /// </summary>
        public virtual void RouteIdChanged(int arg1) {
        }
        
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        
        /// <summary>
        /// Sets Sender to this view's view model, replacing whatever the caller set, then pushes
        /// the command into the RefreshData stream. It needs a view model to be attached.
        /// </summary>
        public virtual void ExecuteRefreshData(TaldeTec.RefreshDataCommand command) {
            command.Sender = this.CollectExchange;
            this.CollectExchange.RefreshData.OnNext(command);
        }
        
        public virtual void ExecuteExChangeItem(TaldeTec.ExChangeItemCommand command) {
            command.Sender = this.CollectExchange;
            this.CollectExchange.ExChangeItem.OnNext(command);
        }
        
        /// <summary>
        /// Builds the command from a bare argument. For example, ExecuteRefreshData(true) sends a
        /// RefreshDataCommand with Argument true and Sender set to the view model.
        /// </summary>
        public virtual void ExecuteRefreshData(bool arg) {
            this.CollectExchange.RefreshData.OnNext(new TaldeTec.RefreshDataCommand() {
                        Sender = this.CollectExchange, 
                        Argument = arg});
        }
        
        public virtual void ExecuteExChangeItem(int arg) {
            this.CollectExchange.ExChangeItem.OnNext(new TaldeTec.ExChangeItemCommand() {
                        Sender = this.CollectExchange, 
                        Argument = arg});
        }
    }
}
