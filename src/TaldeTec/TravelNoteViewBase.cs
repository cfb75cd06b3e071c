/*
 * Binds the travel note GUI view model to its Text fields. InitializeViewModel copies five
 * inspector strings into the model. Bind attaches StartTime, Partner, PersonalPay and NoteName to
 * Text components, and attaches PlayTime both to the PlayTimeChanged handler and to a Text
 * component. Each binding is skipped when its _Bind flag is false.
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
    public class TravelNoteViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Seed strings copied into the model in InitializeViewModel, with null or empty values
        /// passed on unchanged.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _NoteName;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _PersonalPay;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _PlayTime;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _StartTime;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Partner;
        
        /// <summary>
        /// The onlyWhenChanged argument for the PlayTime handler binding. It has no effect on the
        /// Text binding of PlayTime.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_PlayTimeonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("PlayTime")]
        protected bool _PlayTimeOnlyWhenChanged = false;
        
        /// <summary>
        /// Text targets, each bound to the model property of the same name when its flag is set. An
        /// unassigned one is handed to BindTextToProperty as null.
        /// </summary>
        [FormerlySerializedAs("_StartTimeinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("StartTime")]
        protected Text _StartTimeInput;
        
        [SerializeField]
        [FormerlySerializedAs("_PlayTimeinput")]
        [HideInInspector()]
        [UFGroup("PlayTime")]
        protected Text _PlayTimeInput;
        
        [FormerlySerializedAs("_Partnerinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("Partner")]
        protected Text _PartnerInput;
        
        [SerializeField]
        [FormerlySerializedAs("_PersonalPayinput")]
        [HideInInspector()]
        [UFGroup("PersonalPay")]
        protected Text _PersonalPayInput;
        
        [SerializeField]
        [FormerlySerializedAs("_NoteNameinput")]
        [HideInInspector()]
        [UFGroup("NoteName")]
        protected Text _NoteNameInput;
        
        /// <summary>
        /// One flag governs both PlayTime bindings: setting it false drops the handler call and the
        /// Text update together.
        /// </summary>
        [UFToggleGroup("PlayTime")]
        [HideInInspector()]
        public bool _BindPlayTime = true;
        
        [UFToggleGroup("StartTime")]
        [HideInInspector()]
        public bool _BindStartTime = true;
        
        [UFToggleGroup("Partner")]
        [HideInInspector()]
        public bool _BindPartner = true;
        
        [UFToggleGroup("PersonalPay")]
        [HideInInspector()]
        public bool _BindPersonalPay = true;
        
        [UFToggleGroup("NoteName")]
        [HideInInspector()]
        public bool _BindNoteName = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                // Both the accessor below and InitializeViewModel cast to this type.
                return typeof(TravelNoteGuiViewModel);
            }
        }
        
        public TravelNoteGuiViewModel TravelNoteGui {
            get {
                // Null when no view model is attached, and throws on a model of another type.
                return ((TravelNoteGuiViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel  model) {
            // Base runs first, and then the five inspector strings overwrite the model's values;
            // for example, an empty _Partner makes the model's Partner empty.
            base.InitializeViewModel(model);
            var concreteViewModel = (TravelNoteGuiViewModel)model;
            concreteViewModel.NoteName = _NoteName;
            concreteViewModel.PersonalPay = _PersonalPay;
            concreteViewModel.PlayTime = _PlayTime;
            concreteViewModel.StartTime = _StartTime;
            concreteViewModel.Partner = _Partner;
        }
        
        public override void Bind() {
            base.Bind();
            // Bindings
            if (_BindPlayTime) {
                // PlayTime is bound here to the handler and again below to _PlayTimeInput, so a
                // PlayTime change reaches both.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<System.String>(this, TravelNoteGui.PlayTimeProperty, PlayTimeChanged, _PlayTimeOnlyWhenChanged);
            }
            if (_BindStartTime) {
                this.BindTextToProperty(_StartTimeInput, TravelNoteGui.StartTimeProperty);
            }
            if (_BindPlayTime) {
                this.BindTextToProperty(_PlayTimeInput, TravelNoteGui.PlayTimeProperty);
            }
            if (_BindPartner) {
                this.BindTextToProperty(_PartnerInput, TravelNoteGui.PartnerProperty);
            }
            if (_BindPersonalPay) {
                this.BindTextToProperty(_PersonalPayInput, TravelNoteGui.PersonalPayProperty);
            }
            if (_BindNoteName) {
                this.BindTextToProperty(_NoteNameInput, TravelNoteGui.NoteNameProperty);
            }
        }
        
        /// <summary>
        /// Empty hook called with the new PlayTime string, to be overridden for reactions beyond
        /// the Text display.
        /// </summary>
        public virtual void PlayTimeChanged(string arg1) {
            
        }
    }
}
