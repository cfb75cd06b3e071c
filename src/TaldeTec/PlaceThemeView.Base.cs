/*
 * Binds a view to a PlaceThemeItemViewModel for one place entry. InitializeViewModel writes the
 * five inspector values into the model, replacing what it held. Bind ties IsGet to a UI Toggle and
 * PlaceName to a Text. It routes PlaceId, PlaceThemeIcon and PlaceIcon changes to empty virtual
 * hooks for subclasses, each binding only when its _Bind toggle is set. ExecuteClickPlace sends a
 * ClickPlaceCommand into the model's ClickPlace stream with the model as sender.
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
    public class PlaceThemeViewBase : ViewBase {
        
        /// <summary>
        /// Inspector defaults for the model; InitializeViewModel copies this field and the next
        /// four into it.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public Texture2D _PlaceIcon;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public Texture2D _PlaceThemeIcon;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public bool _IsGet;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _PlaceId;
        
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _PlaceName;
        
        /// <summary>
        /// Toggle passed to the IsGet binding in Bind; if it is left unassigned, the binding
        /// receives null.
        /// </summary>
        [SerializeField()]
        [UFGroup("IsGet")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_IsGettoggle")]
        protected Toggle _IsGetToggle;
        
        [SerializeField()]
        [UFGroup("PlaceId")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected bool _PlaceIdOnlyWhenChanged;
        
        [SerializeField()]
        [UFGroup("PlaceThemeIcon")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceThemeIcononlyWhenChanged")]
        protected bool _PlaceThemeIconOnlyWhenChanged;
        
        [SerializeField()]
        [UFGroup("PlaceIcon")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceIcononlyWhenChanged")]
        protected bool _PlaceIconOnlyWhenChanged;
        
        /// <summary>
        /// Text component that shows PlaceName through the text binding in Bind.
        /// </summary>
        [SerializeField()]
        [UFGroup("PlaceName")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_PlaceNameinput")]
        protected Text _PlaceNameInput;
        
        /// <summary>
        /// Each of these toggles is read once in Bind; setting one false skips that binding, so its
        /// hook or UI element is not updated from the model.
        /// </summary>
        [UFToggleGroup("IsGet")]
        [HideInInspector()]
        public bool _BindIsGet = true;
        
        [UFToggleGroup("PlaceId")]
        [HideInInspector()]
        public bool _BindPlaceId = true;
        
        [UFToggleGroup("PlaceThemeIcon")]
        [HideInInspector()]
        public bool _BindPlaceThemeIcon = true;
        
        [UFToggleGroup("PlaceIcon")]
        [HideInInspector()]
        public bool _BindPlaceIcon = true;
        
        [UFToggleGroup("PlaceName")]
        [HideInInspector()]
        public bool _BindPlaceName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(PlaceThemeItemViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model, used by Bind and ExecuteClickPlace; a model of another type
        /// throws InvalidCastException.
        /// </summary>
        public PlaceThemeItemViewModel PlaceThemeItem {
            get {
                return (PlaceThemeItemViewModel)ViewModelObject;
            }
        }
        
        [SerializeField()]
        private PlaceThemeImageObj _PlaceThemeImageObj;
        
        /// <summary>
        /// Resolved lazily: returns the serialized reference if set, otherwise the result of
        /// EnsureComponent, which is then cached in the field.
        /// </summary>
        public virtual PlaceThemeImageObj PlaceThemeImageObj {
            get {
                return _PlaceThemeImageObj ?? (_PlaceThemeImageObj = ViewBindings.EnsureComponent<PlaceThemeImageObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            PlaceThemeItemViewModel vm = (PlaceThemeItemViewModel)model;
            vm.PlaceIcon = _PlaceIcon;
            vm.PlaceThemeIcon = _PlaceThemeIcon;
            vm.IsGet = _IsGet;
            vm.PlaceId = _PlaceId;
            vm.PlaceName = _PlaceName;
        }
        
        public override void Bind() {
            base.Bind();
            // The property hooks bound below are the subclass's entry points for PlaceId and the
            // two textures.
            if (_BindIsGet) {
                UGUIExtensions.BindToggleToProperty(this, _IsGetToggle, this.PlaceThemeItem.IsGetProperty);
            }
            if (_BindPlaceId) {
                ViewBindings.BindProperty(this, this.PlaceThemeItem.PlaceIdProperty, this.PlaceIdChanged, _PlaceIdOnlyWhenChanged);
            }
            if (_BindPlaceThemeIcon) {
                ViewBindings.BindProperty(this, this.PlaceThemeItem.PlaceThemeIconProperty, this.PlaceThemeIconChanged, _PlaceThemeIconOnlyWhenChanged);
            }
            if (_BindPlaceIcon) {
                ViewBindings.BindProperty(this, this.PlaceThemeItem.PlaceIconProperty, this.PlaceIconChanged, _PlaceIconOnlyWhenChanged);
            }
            if (_BindPlaceName) {
                UGUIExtensions.BindTextToProperty(this, _PlaceNameInput, this.PlaceThemeItem.PlaceNameProperty);
            }
        }
        
        /// <summary>
        /// Empty here; PlaceThemeView overrides it to forward the id to PlaceThemeImageObj.
        /// </summary>
        public virtual void PlaceIdChanged(int arg1) {
        }
        
        public virtual void PlaceThemeIconChanged(Texture2D arg1) {
        }
        
        public virtual void PlaceIconChanged(Texture2D arg1) {
        }
        
        public virtual void ExecuteClickPlace() {
            PlaceThemeItem.ClickPlace.OnNext(new ClickPlaceCommand {
                    Sender = PlaceThemeItem,
            });
        }
        
        /// <summary>
        /// Sender is overwritten with the bound model before the command is pushed.
        /// </summary>
        public virtual void ExecuteClickPlace(ClickPlaceCommand command) {
            command.Sender = PlaceThemeItem;
            PlaceThemeItem.ClickPlace.OnNext(command);
        }
    }
}
