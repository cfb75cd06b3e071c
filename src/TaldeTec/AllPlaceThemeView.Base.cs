/*
 * Binds a view to an AllPlaceThemeGuiViewModel. At initialization the inspector's _RouteId is
 * written into the model. Bind then connects the model's PlaceThemeItems collection to child views
 * and its RouteId property to RouteIdChanged, each only when its _Bind toggle is set. The create,
 * add, remove and change hooks are empty virtual methods for subclasses to fill in. ExecuteRefresh
 * pushes a RefreshCommand into the model's Refresh stream with the model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.IOC;
using UniRx;
using uFrame.MVVM.Bindings;


namespace TaldeTec {
    public class AllPlaceThemeViewBase : ViewBase {
        
        /// <summary>
        /// Inspector value that InitializeViewModel copies into the model's RouteId, replacing
        /// whatever the model held.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _RouteId;
        
        /// <summary>
        /// Transform handed to the collection binding as the parent for item views created from
        /// PlaceThemeItems.
        /// </summary>
        [SerializeField()]
        [UFGroup("PlaceThemeItems")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceThemeItemsparent")]
        protected Transform _PlaceThemeItemsParent;
        
        [SerializeField()]
        [UFGroup("PlaceThemeItems")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceThemeItemsviewFirst")]
        protected bool _PlaceThemeItemsViewFirst;
        
        [SerializeField()]
        [UFGroup("RouteId")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteIdonlyWhenChanged")]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// Read once in Bind; when false the PlaceThemeItems binding is never made, so none of the
        /// PlaceThemeItems hooks run.
        /// </summary>
        [UFToggleGroup("PlaceThemeItems")]
        [HideInInspector()]
        public bool _BindPlaceThemeItems = true;
        
        [UFToggleGroup("RouteId")]
        [HideInInspector()]
        public bool _BindRouteId = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(AllPlaceThemeGuiViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model; a model of another type throws InvalidCastException here.
        /// </summary>
        public AllPlaceThemeGuiViewModel AllPlaceThemeGui {
            get {
                return (AllPlaceThemeGuiViewModel)ViewModelObject;
            }
        }
        
        [SerializeField()]
        private AllPlaceItemObj _AllPlaceItemObj;
        
        /// <summary>
        /// Returns the serialized reference if set; otherwise it gets the component through
        /// EnsureComponent and caches it in the field for later calls.
        /// </summary>
        public virtual AllPlaceItemObj AllPlaceItemObj {
            get {
                return _AllPlaceItemObj ?? (_AllPlaceItemObj = ViewBindings.EnsureComponent<AllPlaceItemObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            AllPlaceThemeGuiViewModel vm = (AllPlaceThemeGuiViewModel)model;
            vm.RouteId = _RouteId;
        }
        
        public override void Bind() {
            base.Bind();
            if (_BindPlaceThemeItems) {
                ViewBindings.BindToViewCollection(this, this.AllPlaceThemeGui.PlaceThemeItems, this.PlaceThemeItemsCreateView, this.PlaceThemeItemsAdded, this.PlaceThemeItemsRemoved, _PlaceThemeItemsParent, _PlaceThemeItemsViewFirst);
            }
            if (_BindRouteId) {
                ViewBindings.BindProperty(this, this.AllPlaceThemeGui.RouteIdProperty, this.RouteIdChanged, _RouteIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Default factory for item views, called by the collection binding for each item model;
        /// subclasses override it to pick a template.
        /// </summary>
        public virtual ViewBase PlaceThemeItemsCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void PlaceThemeItemsAdded(ViewBase view) {
        }
        
        public virtual void PlaceThemeItemsRemoved(ViewBase view) {
        }
        
        public virtual void RouteIdChanged(int arg1) {
        }
        
        public virtual void ExecuteRefresh() {
            AllPlaceThemeGui.Refresh.OnNext(new RefreshCommand {
                    Sender = AllPlaceThemeGui,
            });
        }
        
        /// <summary>
        /// The caller's command keeps its other fields, but Sender is always overwritten with the
        /// bound model.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = AllPlaceThemeGui;
            AllPlaceThemeGui.Refresh.OnNext(command);
        }
    }
}
