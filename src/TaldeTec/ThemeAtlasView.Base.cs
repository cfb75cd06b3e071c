/*
 * Binds a view to a ThemeAtlasGuiViewModel. InitializeViewModel writes the inspector _RouteId into
 * the model. Bind connects the model's ThemeAtlasItems collection to child views under
 * _ThemeAtlasItemsParent and RouteId to RouteIdChanged, each only when its _Bind toggle is set.
 * Creation, add, remove and change hooks are virtual for subclasses. ExecuteRefresh pushes a
 * RefreshCommand with the model as sender into the Refresh stream.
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
    public class ThemeAtlasViewBase : ViewBase {
        
        /// <summary>
        /// Inspector value written into the model's RouteId at initialization; ThemeAtlasView first
        /// sets it from the model so that the model's route survives.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _RouteId;
        
        /// <summary>
        /// Parent transform for item views built from ThemeAtlasItems.
        /// </summary>
        [SerializeField()]
        [UFGroup("ThemeAtlasItems")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ThemeAtlasItemsparent")]
        protected Transform _ThemeAtlasItemsParent;
        
        [SerializeField()]
        [UFGroup("ThemeAtlasItems")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_ThemeAtlasItemsviewFirst")]
        protected bool _ThemeAtlasItemsViewFirst;
        
        [SerializeField()]
        [UFGroup("RouteId")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteIdonlyWhenChanged")]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// Read once in Bind; false skips the collection binding, so no item views are created or
        /// removed.
        /// </summary>
        [UFToggleGroup("ThemeAtlasItems")]
        [HideInInspector()]
        public bool _BindThemeAtlasItems = true;
        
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
                return typeof(ThemeAtlasGuiViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model; throws InvalidCastException for any other model type.
        /// </summary>
        public ThemeAtlasGuiViewModel ThemeAtlasGui {
            get {
                return (ThemeAtlasGuiViewModel)ViewModelObject;
            }
        }
        
        [SerializeField()]
        private ThemeAtlasObj _ThemeAtlasObj;
        
        /// <summary>
        /// Returns the serialized reference if set, otherwise the result of EnsureComponent, which
        /// is cached; ThemeAtlasView uses this component's game object as the item template.
        /// </summary>
        public virtual ThemeAtlasObj ThemeAtlasObj {
            get {
                return _ThemeAtlasObj ?? (_ThemeAtlasObj = ViewBindings.EnsureComponent<ThemeAtlasObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            ThemeAtlasGuiViewModel vm = (ThemeAtlasGuiViewModel)model;
            vm.RouteId = _RouteId;
        }
        
        public override void Bind() {
            base.Bind();
            if (_BindThemeAtlasItems) {
                ViewBindings.BindToViewCollection(this, this.ThemeAtlasGui.ThemeAtlasItems, this.ThemeAtlasItemsCreateView, this.ThemeAtlasItemsAdded, this.ThemeAtlasItemsRemoved, _ThemeAtlasItemsParent, _ThemeAtlasItemsViewFirst);
            }
            if (_BindRouteId) {
                ViewBindings.BindProperty(this, this.ThemeAtlasGui.RouteIdProperty, this.RouteIdChanged, _RouteIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Default factory called by the collection binding for each item model; subclasses
        /// override it.
        /// </summary>
        public virtual ViewBase ThemeAtlasItemsCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void ThemeAtlasItemsAdded(ViewBase view) {
        }
        
        public virtual void ThemeAtlasItemsRemoved(ViewBase view) {
        }
        
        public virtual void RouteIdChanged(int arg1) {
        }
        
        public virtual void ExecuteRefresh() {
            ThemeAtlasGui.Refresh.OnNext(new RefreshCommand {
                    Sender = ThemeAtlasGui,
            });
        }
        
        /// <summary>
        /// Sender is always replaced by the bound model; the command's other fields are passed on
        /// as given.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = ThemeAtlasGui;
            ThemeAtlasGui.Refresh.OnNext(command);
        }
    }
}
