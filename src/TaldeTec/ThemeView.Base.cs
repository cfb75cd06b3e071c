/*
 * Binds a view to a ThemeGuiViewModel describing one theme. InitializeViewModel writes five
 * inspector values, including RouteId, into the model. Bind, for each set _Bind toggle, routes
 * RouteId and IsLike changes to virtual hooks and fills three Text components from PlayTime,
 * Introduction and Name. It also binds the PlaceThemeItems collection to child views under
 * _PlaceThemeItemsParent. The comment button, like button and place item components are resolved
 * lazily. ExecuteRefresh pushes a RefreshCommand with the model as sender into the Refresh stream.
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
    public class ThemeViewBase : ViewBase {
        
        /// <summary>
        /// Inspector defaults; InitializeViewModel copies this field and the next four into the
        /// model, replacing its values.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public bool _IsLike;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _PlayTime;
        
        /// <summary>
        /// Written into the model's RouteId at initialization, overwriting any route the model
        /// held.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _RouteId;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Introduction;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Name;
        
        [SerializeField()]
        [UFGroup("RouteId")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_RouteIdonlyWhenChanged")]
        protected bool _RouteIdOnlyWhenChanged;
        
        /// <summary>
        /// Parent transform for item views built from PlaceThemeItems.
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
        [UFGroup("IsLike")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsLikeonlyWhenChanged")]
        protected bool _IsLikeOnlyWhenChanged;
        
        /// <summary>
        /// This and the next two Text components are filled from PlayTime, Introduction and Name by
        /// the text bindings in Bind.
        /// </summary>
        [SerializeField()]
        [UFGroup("PlayTime")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlayTimeinput")]
        protected Text _PlayTimeInput;
        
        [SerializeField()]
        [UFGroup("Introduction")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Introductioninput")]
        protected Text _IntroductionInput;
        
        [SerializeField()]
        [UFGroup("Name")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_Nameinput")]
        protected Text _NameInput;
        
        /// <summary>
        /// Read once in Bind; setting one false skips that binding, so its hook or Text is not
        /// updated from the model.
        /// </summary>
        [UFToggleGroup("RouteId")]
        [HideInInspector()]
        public bool _BindRouteId = true;
        
        [UFToggleGroup("PlaceThemeItems")]
        [HideInInspector()]
        public bool _BindPlaceThemeItems = true;
        
        [UFToggleGroup("IsLike")]
        [HideInInspector()]
        public bool _BindIsLike = true;
        
        [UFToggleGroup("PlayTime")]
        [HideInInspector()]
        public bool _BindPlayTime = true;
        
        [UFToggleGroup("Introduction")]
        [HideInInspector()]
        public bool _BindIntroduction = true;
        
        [UFToggleGroup("Name")]
        [HideInInspector()]
        public bool _BindName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ThemeGuiViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model; throws InvalidCastException for any other model type.
        /// </summary>
        public ThemeGuiViewModel ThemeGui {
            get {
                return (ThemeGuiViewModel)ViewModelObject;
            }
        }
        
        [SerializeField()]
        private ThemeCommentBtn _ThemeCommentBtn;
        
        /// <summary>
        /// This getter and the two below return the serialized reference if set, otherwise the
        /// result of EnsureComponent, cached in the field.
        /// </summary>
        public virtual ThemeCommentBtn ThemeCommentBtn {
            get {
                return _ThemeCommentBtn ?? (_ThemeCommentBtn = ViewBindings.EnsureComponent<ThemeCommentBtn>(this.gameObject));
            }
        }
        
        [SerializeField()]
        private ThemeLikeBtn _ThemeLikeBtn;
        
        public virtual ThemeLikeBtn ThemeLikeBtn {
            get {
                return _ThemeLikeBtn ?? (_ThemeLikeBtn = ViewBindings.EnsureComponent<ThemeLikeBtn>(this.gameObject));
            }
        }
        
        [SerializeField()]
        private PlaceItemObj _PlaceItemObj;
        
        public virtual PlaceItemObj PlaceItemObj {
            get {
                return _PlaceItemObj ?? (_PlaceItemObj = ViewBindings.EnsureComponent<PlaceItemObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // base runs first, so these five copies are the last writes to the model in this
            // method.
            base.InitializeViewModel(model);
            ThemeGuiViewModel vm = (ThemeGuiViewModel)model;
            vm.IsLike = _IsLike;
            vm.PlayTime = _PlayTime;
            vm.RouteId = _RouteId;
            vm.Introduction = _Introduction;
            vm.Name = _Name;
        }
        
        public override void Bind() {
            base.Bind();
            // RouteId is bound before the item collection; ThemeView reacts to it by configuring
            // the like button and sending a Refresh.
            if (_BindRouteId) {
                ViewBindings.BindProperty(this, this.ThemeGui.RouteIdProperty, this.RouteIdChanged, _RouteIdOnlyWhenChanged);
            }
            if (_BindPlaceThemeItems) {
                ViewBindings.BindToViewCollection(this, this.ThemeGui.PlaceThemeItems, this.PlaceThemeItemsCreateView, this.PlaceThemeItemsAdded, this.PlaceThemeItemsRemoved, _PlaceThemeItemsParent, _PlaceThemeItemsViewFirst);
            }
            if (_BindIsLike) {
                ViewBindings.BindProperty(this, this.ThemeGui.IsLikeProperty, this.IsLikeChanged, _IsLikeOnlyWhenChanged);
            }
            if (_BindPlayTime) {
                UGUIExtensions.BindTextToProperty(this, _PlayTimeInput, this.ThemeGui.PlayTimeProperty);
            }
            if (_BindIntroduction) {
                UGUIExtensions.BindTextToProperty(this, _IntroductionInput, this.ThemeGui.IntroductionProperty);
            }
            if (_BindName) {
                UGUIExtensions.BindTextToProperty(this, _NameInput, this.ThemeGui.NameProperty);
            }
        }
        
        public virtual void RouteIdChanged(int arg1) {
        }
        
        /// <summary>
        /// Default factory: InstantiateView picks the view for each item model, and ThemeView does
        /// not override it.
        /// </summary>
        public virtual ViewBase PlaceThemeItemsCreateView(ViewModel viewModel) {
            return this.InstantiateView(viewModel);
        }
        
        public virtual void PlaceThemeItemsAdded(ViewBase view) {
        }
        
        public virtual void PlaceThemeItemsRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Empty here and in ThemeView, so IsLike changes update nothing on screen.
        /// </summary>
        public virtual void IsLikeChanged(bool arg1) {
        }
        
        public virtual void ExecuteRefresh() {
            ThemeGui.Refresh.OnNext(new RefreshCommand {
                    Sender = ThemeGui,
            });
        }
        
        /// <summary>
        /// Sender is always replaced by the bound model; the command's other fields are passed on
        /// as given.
        /// </summary>
        public virtual void ExecuteRefresh(RefreshCommand command) {
            command.Sender = ThemeGui;
            ThemeGui.Refresh.OnNext(command);
        }
    }
}
