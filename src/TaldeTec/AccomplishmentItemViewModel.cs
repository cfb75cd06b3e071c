/*
 * Holds one accomplishment's data as observable properties plus a ClickAccomplishment signal,
 * which AccomplishmentItemView displays and sends clicks through. Each plain property such as Name
 * or State reads and writes the Value of its matching P wrapper, so a change made through it
 * reaches whatever the view bound to that wrapper in its own Bind. The wrappers and the signal are
 * created only in Bind, so Bind must run before any property is read or set. Read and Write carry
 * every field except BadgePicture through a serializer stream, and FillCommands and FillProperties
 * report the signal and the wrappers to the base class.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using TaldeTec;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AccomplishmentItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        /// <summary>
        /// Backing wrapper for BadgePicture; like every P field below, it stays null until Bind
        /// creates it.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> _BadgePictureProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _GetTimeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _GradeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _IdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ConditionProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _StateProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _OrderProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        /// <summary>
        /// Stream of click commands that AccomplishmentItemViewBase pushes into; it is created in
        /// Bind, not in the constructor.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<ClickAccomplishmentCommand> _ClickAccomplishment;
        
        /// <summary>
        /// Only passes the event aggregator to the base class; no wrapper or signal exists yet when
        /// the constructor returns, which is why Bind must follow.
        /// </summary>
        public AccomplishmentItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        /// <summary>
        /// The setter swaps the whole wrapper, so a view that bound to the old instance in its Bind
        /// keeps listening to that one and no longer sees changes made through the new one.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D> BadgePictureProperty
        {
            get
            {
                return _BadgePictureProperty;
            }
            set
            {
                _BadgePictureProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> GetTimeProperty
        {
            get
            {
                return _GetTimeProperty;
            }
            set
            {
                _GetTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> GradeProperty
        {
            get
            {
                return _GradeProperty;
            }
            set
            {
                _GradeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> IdProperty
        {
            get
            {
                return _IdProperty;
            }
            set
            {
                _IdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ConditionProperty
        {
            get
            {
                return _ConditionProperty;
            }
            set
            {
                _ConditionProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> StateProperty
        {
            get
            {
                return _StateProperty;
            }
            set
            {
                _StateProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> OrderProperty
        {
            get
            {
                return _OrderProperty;
            }
            set
            {
                _OrderProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return _NameProperty;
            }
            set
            {
                _NameProperty = value;
            }
        }
        
        /// <summary>
        /// Reading or writing this goes through BadgePictureProperty, so it throws a
        /// NullReferenceException before Bind has run; the same holds for every plain property
        /// below.
        /// </summary>
        public virtual UnityEngine.Texture2D BadgePicture
        {
            get
            {
                return this.BadgePictureProperty.Value;
            }
            set
            {
                this.BadgePictureProperty.Value = value;
            }
        }
        
        public virtual string GetTime
        {
            get
            {
                return this.GetTimeProperty.Value;
            }
            set
            {
                this.GetTimeProperty.Value = value;
            }
        }
        
        public virtual int Grade
        {
            get
            {
                return this.GradeProperty.Value;
            }
            set
            {
                this.GradeProperty.Value = value;
            }
        }
        
        public virtual int Id
        {
            get
            {
                return this.IdProperty.Value;
            }
            set
            {
                this.IdProperty.Value = value;
            }
        }
        
        public virtual string Condition
        {
            get
            {
                return this.ConditionProperty.Value;
            }
            set
            {
                this.ConditionProperty.Value = value;
            }
        }
        
        /// <summary>
        /// This is the int that AccomplishmentItemView receives in StateChanged and passes to
        /// AccomplishmentImage.SetState; this class puts no range on it.
        /// </summary>
        public virtual int State
        {
            get
            {
                return this.StateProperty.Value;
            }
            set
            {
                this.StateProperty.Value = value;
            }
        }
        
        public virtual int Order
        {
            get
            {
                return this.OrderProperty.Value;
            }
            set
            {
                this.OrderProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ClickAccomplishmentCommand> ClickAccomplishment
        {
            get
            {
                return _ClickAccomplishment;
            }
            set
            {
                _ClickAccomplishment = value;
            }
        }
        
        /// <summary>
        /// Creates the signal and all eight wrappers, each with this view model as owner and its
        /// name string. If Bind ran a second time, fresh instances would replace these, and views
        /// bound to the old ones would be cut off.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.ClickAccomplishment = new uFrame.MVVM.ViewModels.Signal<ClickAccomplishmentCommand>(this);
            _BadgePictureProperty = new uFrame.MVVM.ViewModels.P<UnityEngine.Texture2D>(this, "BadgePicture");
            _GetTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "GetTime");
            _GradeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Grade");
            _IdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Id");
            _ConditionProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Condition");
            _StateProperty = new uFrame.MVVM.ViewModels.P<int>(this, "State");
            _OrderProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Order");
            _NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
        }
        
        /// <summary>
        /// Leaves Sender at its default, whereas
        /// AccomplishmentItemViewBase.ExecuteClickAccomplishment sets Sender to this view model
        /// before pushing, so a handler that reads Sender sees different values depending on which
        /// method fired.
        /// </summary>
        public virtual void ExecuteClickAccomplishment()
        {
            this.ClickAccomplishment.OnNext(new ClickAccomplishmentCommand());
        }
        
        /// <summary>
        /// Reads fields under the same keys that Write uses, so a key renamed in one method must be
        /// renamed in the other. The values are assigned through the properties, which requires
        /// Bind to have run and notifies any bound view. BadgePicture is neither read nor written,
        /// so it keeps its current value.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.GetTime = stream.DeserializeString("GetTime");
            this.Grade = stream.DeserializeInt("Grade");
            this.Id = stream.DeserializeInt("Id");
            this.Condition = stream.DeserializeString("Condition");
            this.State = stream.DeserializeInt("State");
            this.Order = stream.DeserializeInt("Order");
            this.Name = stream.DeserializeString("Name");
        }
        
        /// <summary>
        /// Writes the seven non-picture fields under the keys that Read looks up; strings and ints
        /// use the matching Serialize calls.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("GetTime", this.GetTime);
            stream.SerializeInt("Grade", this.Grade);
            stream.SerializeInt("Id", this.Id);
            stream.SerializeString("Condition", this.Condition);
            stream.SerializeInt("State", this.State);
            stream.SerializeInt("Order", this.Order);
            stream.SerializeString("Name", this.Name);
        }
        
        /// <summary>
        /// Registers the signal under the name "ClickAccomplishment"; ParameterType typeof(void)
        /// marks the command as taking no argument.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ClickAccomplishment", this.ClickAccomplishment) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists all eight wrappers with the four flags false. AccomplishmentsViewModelBase lists
        /// its scalar sum with the same flags and its item collection with the first two flags
        /// true.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BadgePictureProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GetTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_GradeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ConditionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_StateProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_OrderProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type that AccomplishmentItemViewBase casts its ViewModelObject to and that
    /// AccomplishmentsViewModelBase holds in its collection.
    /// </summary>
    public class AccomplishmentItemViewModel : AccomplishmentItemViewModelBase
    {
        public AccomplishmentItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
