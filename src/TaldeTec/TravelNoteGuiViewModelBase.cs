/*
 * Holds five string values (NoteName, PersonalPay, PlayTime, StartTime and Partner), each kept in
 * a P<string> object and exposed again as a plain string property that reads and writes that
 * object's Value. Bind creates the five objects, so it has to run before any string property, Read
 * or Write is used. Read and Write move the five strings to and from a serializer stream under
 * keys equal to the property names. FillProperties lists the five objects for the base class, and
 * no commands are added.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame;
using UniRx;
using uFrame.Kernel;
using DG.Tweening;
using Vuforia;
using Inject = uFrame.IOC.InjectAttribute;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
namespace TaldeTec
{
    public class TravelNoteGuiViewModelBase : ViewModel
    {
        
        /// <summary>
        /// These backing fields stay null until Bind assigns them; the virtual setters below can
        /// also replace them.
        /// </summary>
        private P<string> _NoteNameProperty;
        
        private P<string> _PersonalPayProperty;
        
        private P<string> _PlayTimeProperty;
        
        private P<string> _StartTimeProperty;
        
        private P<string> _PartnerProperty;
        
        public TravelNoteGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        /// <summary>
        /// Exposes the P&lt;string&gt; object itself; assigning here swaps the object, and a later
        /// Bind overwrites whatever was assigned.
        /// </summary>
        public virtual P<string> NoteNameProperty
        {
            get
            {
                return _NoteNameProperty;
            }
            set
            {
                _NoteNameProperty = value;
            }
        }
        
        public virtual P<string> PersonalPayProperty
        {
            get
            {
                return _PersonalPayProperty;
            }
            set
            {
                _PersonalPayProperty = value;
            }
        }
        
        public virtual P<string> PlayTimeProperty
        {
            get
            {
                return _PlayTimeProperty;
            }
            set
            {
                _PlayTimeProperty = value;
            }
        }
        
        public virtual P<string> StartTimeProperty
        {
            get
            {
                return _StartTimeProperty;
            }
            set
            {
                _StartTimeProperty = value;
            }
        }
        
        public virtual P<string> PartnerProperty
        {
            get
            {
                return _PartnerProperty;
            }
            set
            {
                _PartnerProperty = value;
            }
        }

        /// <summary>
        /// Each string property forwards to the Value of its P&lt;string&gt; object, so using one
        /// before Bind dereferences a null field and throws NullReferenceException.
        /// </summary>
        public virtual string NoteName
        {
            get
            {
                return NoteNameProperty.Value;
            }
            set
            {
                NoteNameProperty.Value = value;
            }
        }
        
        public virtual string PersonalPay
        {
            get
            {
                return PersonalPayProperty.Value;
            }
            set
            {
                PersonalPayProperty.Value = value;
            }
        }
        
        public virtual string PlayTime
        {
            get
            {
                return PlayTimeProperty.Value;
            }
            set
            {
                PlayTimeProperty.Value = value;
            }
        }
        
        public virtual string StartTime
        {
            get
            {
                return StartTimeProperty.Value;
            }
            set
            {
                StartTimeProperty.Value = value;
            }
        }
        
        public virtual string Partner
        {
            get
            {
                return PartnerProperty.Value;
            }
            set
            {
                PartnerProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each object gets the same name that Read and Write use as the serializer key; for
            // example, "NoteName" goes with NoteName.
            _NoteNameProperty = new P<string>(this, "NoteName");
            _PersonalPayProperty = new P<string>(this, "PersonalPay");
            _PlayTimeProperty = new P<string>(this, "PlayTime");
            _StartTimeProperty = new P<string>(this, "StartTime");
            _PartnerProperty = new P<string>(this, "Partner");
        }

        /// <summary>
        /// Assigns through the string setters, so Bind must already have created the objects; base
        /// state is read before these five.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Keys and order mirror Write; keep both in step when adding or renaming a value.
            NoteName = stream.DeserializeString("NoteName");
            PersonalPay = stream.DeserializeString("PersonalPay");
            PlayTime = stream.DeserializeString("PlayTime");
            StartTime = stream.DeserializeString("StartTime");
            Partner = stream.DeserializeString("Partner");
        }

        /// <summary>
        /// Reads each value through the string getters, so it also needs Bind to have run; base
        /// state is written first, matching Read.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("NoteName", NoteName);
            stream.SerializeString("PersonalPay", PersonalPay);
            stream.SerializeString("PlayTime", PlayTime);
            stream.SerializeString("StartTime", StartTime);
            stream.SerializeString("Partner", Partner);
        }
        
        /// <summary>
        /// Adds no commands of its own, so the list holds only what the base adds.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all five objects after the base entries, each with the same four false flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Passes the backing fields directly, so before Bind each entry would receive null.
            list.Add(new ViewModelPropertyInfo(_NoteNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PersonalPayProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PlayTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_StartTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PartnerProperty, false, false, false, false));
        }
    }
}
