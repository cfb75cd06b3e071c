/*
 * Binds a travel note item's view model to its scene object. InitializeViewModel seeds the model's
 * TravelNoteId, NotePicture and NoteName from inspector fields. Bind then routes TravelNoteId and
 * NotePicture to empty virtual handlers for subclasses and NoteName to a Text component, each only
 * if its _Bind flag is set. ExecuteClickNote sends a ClickNoteCommand from this view model.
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
    public class TravelNoteItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Backing field for the NotePictureImage accessor. It stays null until assigned in the
        /// inspector or resolved on first access.
        /// </summary>
        [SerializeField]
        private NotePictureImage _NotePictureImage;
        
        /// <summary>
        /// Seed value written into the model's TravelNoteId during InitializeViewModel. The default
        /// 0 is copied as well.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _TravelNoteId;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public Texture2D _NotePicture;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _NoteName;
        
        /// <summary>
        /// Passed as onlyWhenChanged when TravelNoteId is bound to its handler, and false by
        /// default.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_TravelNoteIdonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("TravelNoteId")]
        protected bool _TravelNoteIdOnlyWhenChanged = false;
        
        [SerializeField]
        [FormerlySerializedAs("_NotePictureonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("NotePicture")]
        protected bool _NotePictureOnlyWhenChanged = false;
        
        /// <summary>
        /// Target Text for NoteName, used when _BindNoteName is true.
        /// </summary>
        [FormerlySerializedAs("_NoteNameinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("NoteName")]
        protected Text _NoteNameInput;
        
        /// <summary>
        /// Checked in Bind and true by default, so all three properties are bound unless a flag is
        /// cleared.
        /// </summary>
        [UFToggleGroup("TravelNoteId")]
        [HideInInspector()]
        public bool _BindTravelNoteId = true;
        
        [UFToggleGroup("NotePicture")]
        [HideInInspector()]
        public bool _BindNotePicture = true;
        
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
                return typeof(TravelNoteItemViewModel);
            }
        }
        
        public TravelNoteItemViewModel TravelNoteItem {
            get {
                // Null when no view model is attached, and throws if the model is not a
                // TravelNoteItemViewModel.
                return ((TravelNoteItemViewModel)(ViewModelObject));
            }
        }
        
        public virtual NotePictureImage NotePictureImage {
            get {
                // Uses the serialized reference when present. Otherwise it asks EnsureComponent
                // for one on this game object and caches it, so later calls skip the lookup.
                return _NotePictureImage ?? (_NotePictureImage = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<NotePictureImage>(gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel  model) {
            // Base initialization runs first, and the inspector seeds then replace the model's
            // values; for example, a _TravelNoteId of 3 makes the model's TravelNoteId 3.
            base.InitializeViewModel(model);
            var concreteViewModel = (TravelNoteItemViewModel)model;
            concreteViewModel.TravelNoteId = _TravelNoteId;
            concreteViewModel.NotePicture = _NotePicture;
            concreteViewModel.NoteName = _NoteName;
        }
        
        public override void Bind() {
            base.Bind();
            // Bindings
            if (_BindTravelNoteId) {
                // The handler receives the id, and the onlyWhenChanged flag goes to BindProperty
                // unchanged.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, TravelNoteItem.TravelNoteIdProperty, TravelNoteIdChanged, _TravelNoteIdOnlyWhenChanged);
            }
            if (_BindNotePicture) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, TravelNoteItem.NotePictureProperty, NotePictureChanged, _NotePictureOnlyWhenChanged);
            }
            if (_BindNoteName) {
                this.BindTextToProperty(_NoteNameInput, TravelNoteItem.NoteNameProperty);
            }
        }
        
        /// <summary>
        /// Empty hook for subclasses to react to id changes.
        /// </summary>
        public virtual void TravelNoteIdChanged(int arg1) {
            
        }
        
        public virtual void NotePictureChanged(UnityEngine.Texture2D arg1) {
            
        }
        
        public virtual void ExecuteClickNote() {
            // Wraps this view model as Sender in a new command and pushes it onto ClickNote.
            TravelNoteItem.ClickNote.OnNext(new ClickNoteCommand() { Sender = TravelNoteItem });
        }
        
        public virtual void ExecuteClickNote(ClickNoteCommand command) {
            // Sets Sender before OnNext, replacing any value the caller put there.
            command.Sender = TravelNoteItem;
            TravelNoteItem.ClickNote.OnNext(command);
        }
    }
}
