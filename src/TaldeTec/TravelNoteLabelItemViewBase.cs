/*
 * Binds a travel note label item's view model to its scene object. InitializeViewModel copies six
 * inspector values, including NoteId and TravelNoteId, into the model. Bind connects NotePicture,
 * NoteLabel and NoteId to empty virtual handlers, and NoteName and PlayTime to Text components,
 * each guarded by its _Bind flag. Two accessors resolve NoteLabelObj and
 * TravelNoteLabelItemPicture lazily, and ExecuteClickNote sends a ClickNoteCommand carrying this
 * view model.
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
    public class TravelNoteLabelItemViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Cached components, each null until set in the inspector or resolved by its accessor.
        /// </summary>
        [SerializeField]
        private NoteLabelObj _NoteLabelObj;
        
        [SerializeField]
        private TravelNoteLabelItemPicture _TravelNoteLabelItemPicture;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _NoteLabel;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _NoteName;
        
        /// <summary>
        /// Copied into the model's TravelNoteId in InitializeViewModel, but unlike NoteId it gets
        /// no binding in Bind.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _TravelNoteId;
        
        /// <summary>
        /// Seed for NoteId, copied even when it is 0.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public int _NoteId;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public Texture2D _NotePicture;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _PlayTime;
        
        /// <summary>
        /// Forwarded as onlyWhenChanged to BindProperty when NotePicture is bound.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_NotePictureonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("NotePicture")]
        protected bool _NotePictureOnlyWhenChanged = false;
        
        /// <summary>
        /// Text bound to NoteName, used only when _BindNoteName is true.
        /// </summary>
        [FormerlySerializedAs("_NoteNameinput")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("NoteName")]
        protected Text _NoteNameInput;
        
        [FormerlySerializedAs("_NoteLabelonlyWhenChanged")]
        [SerializeField]
        [HideInInspector()]
        [UFGroup("NoteLabel")]
        protected bool _NoteLabelOnlyWhenChanged = false;
        
        /// <summary>
        /// Text bound to PlayTime when _BindPlayTime is true.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_PlayTimeinput")]
        [HideInInspector()]
        [UFGroup("PlayTime")]
        protected Text _PlayTimeInput;
        
        [SerializeField]
        [FormerlySerializedAs("_NoteIdonlyWhenChanged")]
        [HideInInspector()]
        [UFGroup("NoteId")]
        protected bool _NoteIdOnlyWhenChanged = false;
        
        /// <summary>
        /// These flags are read in Bind and are all true by default. Clearing one before binding
        /// leaves that property unconnected.
        /// </summary>
        [UFToggleGroup("NotePicture")]
        [HideInInspector()]
        public bool _BindNotePicture = true;
        
        [UFToggleGroup("NoteName")]
        [HideInInspector()]
        public bool _BindNoteName = true;
        
        [UFToggleGroup("NoteLabel")]
        [HideInInspector()]
        public bool _BindNoteLabel = true;
        
        [UFToggleGroup("PlayTime")]
        [HideInInspector()]
        public bool _BindPlayTime = true;
        
        [UFToggleGroup("NoteId")]
        [HideInInspector()]
        public bool _BindNoteId = true;

        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(TravelNoteLabelItemViewModel);
            }
        }
        
        public TravelNoteLabelItemViewModel TravelNoteLabelItem {
            get {
                // Cast of ViewModelObject: null without a model, and InvalidCastException for a
                // different view model type.
                return ((TravelNoteLabelItemViewModel)(ViewModelObject));
            }
        }
        
        public virtual NoteLabelObj NoteLabelObj {
            get {
                // Returns the serialized NoteLabelObj if set. Otherwise it asks EnsureComponent
                // for one on this game object and stores it, so the lookup runs once.
                return _NoteLabelObj ?? (_NoteLabelObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<NoteLabelObj>(gameObject));
            }
        }
        
        public virtual TravelNoteLabelItemPicture TravelNoteLabelItemPicture {
            get {
                // The same lazy pattern for the picture component, cached in its own field.
                return _TravelNoteLabelItemPicture ?? (_TravelNoteLabelItemPicture = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<TravelNoteLabelItemPicture>(gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel  model) {
            // Base setup runs first, and then each inspector seed overwrites the matching model
            // property, with nulls and empty strings copied as they are.
            base.InitializeViewModel(model);
            var concreteViewModel = (TravelNoteLabelItemViewModel)model;
            concreteViewModel.NoteLabel = _NoteLabel;
            concreteViewModel.NoteName = _NoteName;
            concreteViewModel.TravelNoteId = _TravelNoteId;
            concreteViewModel.NoteId = _NoteId;
            concreteViewModel.NotePicture = _NotePicture;
            concreteViewModel.PlayTime = _PlayTime;
        }
        
        public override void Bind() {
            base.Bind();
            // Bindings
            if (_BindNotePicture) {
                // NotePicture, NoteLabel and NoteId reach overridable handlers, while NoteName and
                // PlayTime are shown through Text components.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<UnityEngine.Texture2D>(this, TravelNoteLabelItem.NotePictureProperty, NotePictureChanged, _NotePictureOnlyWhenChanged);
            }
            if (_BindNoteName) {
                this.BindTextToProperty(_NoteNameInput, TravelNoteLabelItem.NoteNameProperty);
            }
            if (_BindNoteLabel) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this, TravelNoteLabelItem.NoteLabelProperty, NoteLabelChanged, _NoteLabelOnlyWhenChanged);
            }
            if (_BindPlayTime) {
                this.BindTextToProperty(_PlayTimeInput, TravelNoteLabelItem.PlayTimeProperty);
            }
            if (_BindNoteId) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this, TravelNoteLabelItem.NoteIdProperty, NoteIdChanged, _NoteIdOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hooks that subclasses override to react to changes.
        /// </summary>
        public virtual void NotePictureChanged(UnityEngine.Texture2D arg1) {
            
        }
        
        public virtual void NoteLabelChanged(string arg1) {
            
        }
        
        public virtual void NoteIdChanged(int arg1) {
            
        }
        
        public virtual void ExecuteClickNote() {
            // Creates a ClickNoteCommand with this view model as Sender and pushes it onto
            // ClickNote.
            TravelNoteLabelItem.ClickNote.OnNext(new ClickNoteCommand() { Sender = TravelNoteLabelItem });
        }
        
        public virtual void ExecuteClickNote(ClickNoteCommand command) {
            // Sender is forced to this view model, replacing any value from the caller, before
            // OnNext.
            command.Sender = TravelNoteLabelItem;
            TravelNoteLabelItem.ClickNote.OnNext(command);
        }
    }
}
