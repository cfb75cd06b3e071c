/*
 * Connects a hotel label item's view model to its scene object. InitializeViewModel copies values
 * set in the inspector into a new view model. Bind then wires each property whose _Bind toggle is
 * set, either to a Text component or to a virtual change handler that subclasses override. The two
 * ExecuteClick overloads push a ClickCommand carrying this view model into the model's Click
 * stream.
 */
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.IOC; 
using uFrame.MVVM.Attributes;
using UnityEngine.Serialization;

namespace TaldeTec
{
    public class TravelHotelLabelItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Cached component, null until set in the inspector or resolved by the HotelObj accessor.
        /// </summary>
        [SerializeField]
        private HotelObj _HotelObj;
        
        /// <summary>
        /// Starting value for the view model's Sum, copied into the model by InitializeViewModel
        /// like the other fields of this group.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Sum;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _HotelLabel;
        
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public string _PersonalPay;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public Texture2D _HotelPicture;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _HotelName;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _HotelId;
        
        /// <summary>
        /// Forwarded as the onlyWhenChanged argument when HotelPicture is bound to
        /// HotelPictureChanged. FormerlySerializedAs lets Unity load a value saved under the
        /// lowercase field name.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_HotelPictureonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("HotelPicture")]
        protected bool _HotelPictureOnlyWhenChanged = false;
        
        /// <summary>
        /// Text component kept in sync with HotelName when _BindHotelName is true. If it is left
        /// unassigned, null is what BindTextToProperty receives.
        /// </summary>
        [FormerlySerializedAs("_HotelNameinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("HotelName")]
        protected Text _HotelNameInput;
        
        [SerializeField]
        [FormerlySerializedAs("_HotelLabelonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("HotelLabel")]
        protected bool _HotelLabelOnlyWhenChanged = false;
        
        [UFGroup("HotelId")]
        [SerializeField]
        [FormerlySerializedAs("_HotelIdonlyWhenChanged")]
        [HideInInspector()]
        protected bool _HotelIdOnlyWhenChanged = false;
        
        [FormerlySerializedAs("_Suminput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("Sum")]
        protected Text _SumInput;
        
        [FormerlySerializedAs("_PersonalPayinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("PersonalPay")]
        protected Text _PersonalPayInput;
        
        /// <summary>
        /// Each _Bind flag defaults to true and is checked in Bind. Clearing one leaves that
        /// property's Text or handler unconnected.
        /// </summary>
        [UFToggleGroup("HotelPicture")]
        [HideInInspector()]
        public bool _BindHotelPicture = true;
        
        [UFToggleGroup("HotelName")]
        [HideInInspector()]
        public bool _BindHotelName = true;
        
        [UFToggleGroup("HotelLabel")]
        [HideInInspector()]
        public bool _BindHotelLabel = true;
        
        [UFToggleGroup("HotelId")]
        [HideInInspector()]
        public bool _BindHotelId = true;
        
        [UFToggleGroup("Sum")]
        [HideInInspector()]
        public bool _BindSum = true;
        
        [UFToggleGroup("PersonalPay")]
        [HideInInspector()]
        public bool _BindPersonalPay = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                // Tells the framework which view model type this view expects. InitializeViewModel
                // and the TravelHotelLabelItem accessor cast to this type.
                return typeof(TravelHotelLabelItemViewModel);
            }
        }
        
        public TravelHotelLabelItemViewModel TravelHotelLabelItem {
            get {
                // A direct cast: it yields null when no view model is set and throws if
                // ViewModelObject is of another type.
                return ((TravelHotelLabelItemViewModel)(ViewModelObject));
            }
        }
        
        public virtual HotelObj HotelObj {
            get {
                // Uses the serialized reference if set. Otherwise it asks EnsureComponent for one
                // on this game object and caches the result in _HotelObj, so later calls skip the
                // lookup.
                return _HotelObj ?? (_HotelObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<HotelObj>(gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel  model) {
            // The base runs first, and then the inspector values overwrite the model's properties.
            // The cast throws InvalidCastException for any other view model type.
            base.InitializeViewModel(model);
            var concreteViewModel = (TravelHotelLabelItemViewModel)model;
            concreteViewModel.Sum = _Sum;
            concreteViewModel.HotelLabel = _HotelLabel;
            concreteViewModel.PersonalPay = _PersonalPay;
            concreteViewModel.HotelPicture = _HotelPicture;
            concreteViewModel.HotelName = _HotelName;
            concreteViewModel.HotelId = _HotelId;
        }
        
        public override void Bind() {
            base.Bind();
            // Bindings
            if (_BindHotelPicture) {
                // HotelPicture, HotelLabel and HotelId go to overridable handlers, while
                // HotelName, Sum and PersonalPay go straight to Text components.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, TravelHotelLabelItem.HotelPictureProperty, HotelPictureChanged, _HotelPictureOnlyWhenChanged);
            }
            if (_BindHotelName) {
                this.BindTextToProperty(_HotelNameInput, TravelHotelLabelItem.HotelNameProperty);
            }
            if (_BindHotelLabel) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, TravelHotelLabelItem.HotelLabelProperty, HotelLabelChanged, _HotelLabelOnlyWhenChanged);
            }
            if (_BindHotelId) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, TravelHotelLabelItem.HotelIdProperty, HotelIdChanged, _HotelIdOnlyWhenChanged);
            }
            if (_BindSum) {
                this.BindTextToProperty(_SumInput, TravelHotelLabelItem.SumProperty);
            }
            if (_BindPersonalPay) {
                this.BindTextToProperty(_PersonalPayInput, TravelHotelLabelItem.PersonalPayProperty);
            }
        }
        
        /// <summary>
        /// Does nothing here. Subclasses override it to react to a new picture, which may be null.
        /// </summary>
        public virtual void HotelPictureChanged(UnityEngine.Texture2D arg1) {
            
        }
        
        public virtual void HotelLabelChanged(string arg1) {
            
        }
        
        public virtual void HotelIdChanged(int arg1) {
            
        }
        
        public virtual void ExecuteClick() {
            // Builds a new ClickCommand whose Sender is this view model and pushes it into the
            // Click stream with OnNext.
            TravelHotelLabelItem.Click.OnNext(new ClickCommand() { Sender = TravelHotelLabelItem });
        }
        
        public virtual void ExecuteClick(ClickCommand command) {
            // Any Sender already on the command is overwritten, so whatever handles Click sees
            // this view's model as the sender.
            command.Sender = TravelHotelLabelItem;
            TravelHotelLabelItem.Click.OnNext(command);
        }
    }
}
