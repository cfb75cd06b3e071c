/*
 * Holds the bindable state of a travel note item: an integer id, a picture and a name, each in a
 * P<T> observable property, plus a ClickNote signal carrying ClickNoteCommand. Bind must run
 * before the plain accessors or ExecuteClickNote are used, since it creates the signal and all
 * three wrappers. Read and Write persist only the id and the name, and the picture stays out of
 * the stream. FillCommands and FillProperties hand the signal and the three wrappers to the base
 * ViewModel.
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
    
    
    public class TravelNoteItemViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Null until Bind assigns it; the same holds for the other two wrapper fields and for
        /// _ClickNote.
        /// </summary>
        private P<int> _TravelNoteIdProperty;
        
        private P<UnityEngine.Texture2D> _NotePictureProperty;
        
        private P<string> _NoteNameProperty;
        
        private Signal<ClickNoteCommand> _ClickNote;
        
        public TravelNoteItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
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
        
        /// <summary>
        /// Goes through TravelNoteIdProperty.Value, so in this class using it before Bind throws
        /// NullReferenceException; NotePicture and NoteName work the same way.
        /// </summary>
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
        /// Creates ClickNote through its virtual setter, then assigns the three wrapper fields
        /// directly; each name string matches its accessor and, for TravelNoteId and NoteName, the
        /// serialization key.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.ClickNote = new Signal<ClickNoteCommand>(this);
            this._TravelNoteIdProperty = new P<int>(this, "TravelNoteId");
            this._NotePictureProperty = new P<UnityEngine.Texture2D>(this, "NotePicture");
            this._NoteNameProperty = new P<string>(this, "NoteName");
        }
        
        /// <summary>
        /// Publishes a new ClickNoteCommand on every call; it needs Bind to have created ClickNote.
        /// </summary>
        public virtual void ExecuteClickNote()
        {
            this.ClickNote.OnNext(new ClickNoteCommand());
        }
        
        /// <summary>
        /// Reads TravelNoteId as an int and NoteName as a string under the keys Write uses;
        /// NotePicture is not restored and keeps its current value.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            this.TravelNoteId = stream.DeserializeInt("TravelNoteId");
            this.NoteName = stream.DeserializeString("NoteName");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("TravelNoteId", this.TravelNoteId);
            stream.SerializeString("NoteName", this.NoteName);
        }
        
        /// <summary>
        /// Exposes ClickNote under the command name "ClickNote" with a void parameter type, as
        /// ExecuteClickNote takes no argument.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("ClickNote", this.ClickNote)
                    {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Registers the three wrappers in field order with four false flags each, the picture
        /// included even though it is not serialized.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_TravelNoteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NotePictureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_NoteNameProperty, false, false, false, false));
        }
    }
}
