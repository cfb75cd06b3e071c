/*
 * Holds the bindable state of a travel note label item: a label, a name, a play time, two integer
 * ids and a picture, each in a P<T> observable property, plus a ClickNote signal carrying
 * ClickNoteCommand. Bind creates the signal and all six wrappers, and every plain accessor and
 * ExecuteClickNote goes through them, so Bind must run first. Read and Write carry the three
 * strings and both ids under fixed keys and leave the picture out. FillCommands and FillProperties
 * describe the signal and the six wrappers to the base ViewModel.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    
    
    /// <summary>
    /// Keeps TravelNoteId and NoteId as two separate int properties, each with its own wrapper, its
    /// own key and its own entry in the property list.
    /// </summary>
    public class TravelNoteLabelItemViewModelBase : ViewModel
    {
        
        private P<string> _NoteLabelProperty;
        
        private P<string> _NoteNameProperty;
        
        private P<int> _TravelNoteIdProperty;
        
        private P<int> _NoteIdProperty;
        
        private P<UnityEngine.Texture2D> _NotePictureProperty;
        
        private P<string> _PlayTimeProperty;
        
        /// <summary>
        /// Null until Bind assigns it through the ClickNote setter; the six wrapper fields above
        /// are likewise null until Bind.
        /// </summary>
        private Signal<ClickNoteCommand> _ClickNote;
        
        public TravelNoteLabelItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> NoteLabelProperty
        {
            get
            {
                return this._NoteLabelProperty;
            }
            set
            {
                this._NoteLabelProperty = value;
            }
        }
        
        public virtual P<string> NoteNameProperty
        {
            get
            {
                return this._NoteNameProperty;
            }
            set
            {
                this._NoteNameProperty = value;
            }
        }
        
        public virtual P<int> TravelNoteIdProperty
        {
            get
            {
                return this._TravelNoteIdProperty;
            }
            set
            {
                this._TravelNoteIdProperty = value;
            }
        }
        
        public virtual P<int> NoteIdProperty
        {
            get
            {
                return this._NoteIdProperty;
            }
            set
            {
                this._NoteIdProperty = value;
            }
        }
        
        public virtual P<UnityEngine.Texture2D> NotePictureProperty
        {
            get
            {
                return this._NotePictureProperty;
            }
            set
            {
                this._NotePictureProperty = value;
            }
        }
        
        public virtual P<string> PlayTimeProperty
        {
            get
            {
                return this._PlayTimeProperty;
            }
            set
            {
                this._PlayTimeProperty = value;
            }
        }
        
        /// <summary>
        /// Shortcut to NoteLabelProperty.Value; in this class the wrapper is null before Bind, so
        /// this throws NullReferenceException. The other five value accessors follow the same
        /// pattern.
        /// </summary>
        public virtual string NoteLabel
        {
            get
            {
                return this.NoteLabelProperty.Value;
            }
            set
            {
                this.NoteLabelProperty.Value = value;
            }
        }
        
        public virtual string NoteName
        {
            get
            {
                return this.NoteNameProperty.Value;
            }
            set
            {
                this.NoteNameProperty.Value = value;
            }
        }
        
        public virtual int TravelNoteId
        {
            get
            {
                return this.TravelNoteIdProperty.Value;
            }
            set
            {
                this.TravelNoteIdProperty.Value = value;
            }
        }
        
        public virtual int NoteId
        {
            get
            {
                return this.NoteIdProperty.Value;
            }
            set
            {
                this.NoteIdProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Texture2D NotePicture
        {
            get
            {
                return this.NotePictureProperty.Value;
            }
            set
            {
                this.NotePictureProperty.Value = value;
            }
        }
        
        public virtual string PlayTime
        {
            get
            {
                return this.PlayTimeProperty.Value;
            }
            set
            {
                this.PlayTimeProperty.Value = value;
            }
        }
        
        public virtual Signal<ClickNoteCommand> ClickNote
        {
            get
            {
                return this._ClickNote;
            }
            set
            {
                this._ClickNote = value;
            }
        }
        
        /// <summary>
        /// After base.Bind, the signal is created first and then the wrappers; each name string
        /// equals the accessor name and, except for NotePicture, the key used by Read and Write, so
        /// a rename must keep all three in step.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.ClickNote = new Signal<ClickNoteCommand>(this);
            this._NoteLabelProperty = new P<string>(this, "NoteLabel");
            this._NoteNameProperty = new P<string>(this, "NoteName");
            this._TravelNoteIdProperty = new P<int>(this, "TravelNoteId");
            this._NoteIdProperty = new P<int>(this, "NoteId");
            this._NotePictureProperty = new P<UnityEngine.Texture2D>(this, "NotePicture");
            this._PlayTimeProperty = new P<string>(this, "PlayTime");
        }
        
        /// <summary>
        /// Each call publishes a fresh ClickNoteCommand on ClickNote; calling it before Bind
        /// dereferences a null signal.
        /// </summary>
        public virtual void ExecuteClickNote()
        {
            this.ClickNote.OnNext(new ClickNoteCommand());
        }
        
        /// <summary>
        /// Reads NoteLabel, NoteName, TravelNoteId, NoteId and PlayTime through their accessors,
        /// which needs Bind first; NotePicture is not read and keeps its current value.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.NoteLabel = stream.DeserializeString("NoteLabel");
            this.NoteName = stream.DeserializeString("NoteName");
            this.TravelNoteId = stream.DeserializeInt("TravelNoteId");
            this.NoteId = stream.DeserializeInt("NoteId");
            this.PlayTime = stream.DeserializeString("PlayTime");
        }
        
        /// <summary>
        /// Writes the same five keys Read expects, ints with SerializeInt and strings with
        /// SerializeString, after the base state; a Write followed by Read restores every value
        /// except the picture.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("NoteLabel", this.NoteLabel);
            stream.SerializeString("NoteName", this.NoteName);
            stream.SerializeInt("TravelNoteId", this.TravelNoteId);
            stream.SerializeInt("NoteId", this.NoteId);
            stream.SerializeString("PlayTime", this.PlayTime);
        }
        
        /// <summary>
        /// Adds "ClickNote" with void as its parameter type, matching ExecuteClickNote, which takes
        /// no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickNote", this.ClickNote)
                    {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists all six wrappers in field order, the picture included, with four false flags each;
        /// the fields are read directly, so before Bind they would still be null.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NoteLabelProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_TravelNoteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NotePictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
        }
    }
}
