/*
 * View model holding sign state (a time, a flag and a count) as observable properties, plus two
 * command signals, ClickSign and GetUserSign. All five members are created in Bind, so the value
 * accessors and Execute methods throw NullReferenceException if called before Bind runs. Read and
 * Write persist only IsSign and SignCount, so SignTime is neither saved nor restored. FillCommands
 * and FillProperties describe these members to the base ViewModel.
 */
namespace TaldeTec
{
	using UniRx; 
	using System.Collections.Generic; 
	using uFrame; 
	using uFrame.Kernel; 
	using uFrame.Kernel.Serialization; 
	using uFrame.MVVM; 
	using uFrame.MVVM.ViewModels; 
	using uFrame.MVVM.Services; 
	using TaldeTec; 
	
	
	
    public class UserSignViewModelBase : ViewModel
    {
        
        /// <summary>
        /// Backing fields stay null until Bind assigns them.
        /// </summary>
        private P<System.DateTime> _SignTimeProperty;

        private P<bool> _IsSignProperty;

        private P<int> _SignCountProperty;
        
        public UserSignViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<System.DateTime> SignTimeProperty
        {
            get
            {
                return _SignTimeProperty;
            }
            set
            {
                _SignTimeProperty = value;
            }
        }
        
        public virtual P<bool> IsSignProperty
        {
            get
            {
                return _IsSignProperty;
            }
            set
            {
                _IsSignProperty = value;
            }
        }
        
        public virtual P<int> SignCountProperty
        {
            get
            {
                return _SignCountProperty;
            }
            set
            {
                _SignCountProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through SignTimeProperty.Value, so Bind must have created the property
        /// first.
        /// </summary>
        public virtual System.DateTime SignTime
        {
            get
            {
                return SignTimeProperty.Value;
            }
            set
            {
                SignTimeProperty.Value = value;
            }
        }
        
        public virtual bool IsSign
        {
            get
            {
                return IsSignProperty.Value;
            }
            set
            {
                IsSignProperty.Value = value;
            }
        }
        
        public virtual int SignCount
        {
            get
            {
                return SignCountProperty.Value;
            }
            set
            {
                SignCountProperty.Value = value;
            }
        }
        
        private Signal<ClickSignCommand> _ClickSign;
        
        private Signal<GetUserSignCommand> _GetUserSign;
        
        public virtual Signal<ClickSignCommand> ClickSign
        {
            get
            {
                return _ClickSign;
            }
            set
            {
                _ClickSign = value;
            }
        }
        
        public virtual Signal<GetUserSignCommand> GetUserSign
        {
            get
            {
                return _GetUserSign;
            }
            set
            {
                _GetUserSign = value;
            }
        }

        /// <summary>
        /// Base Bind runs first, then both signals and all three properties are created. Each
        /// property gets the name that Read, Write and the property list refer to.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            ClickSign = new Signal<ClickSignCommand>(this);
            GetUserSign = new Signal<GetUserSignCommand>(this);
            _SignTimeProperty = new P<System.DateTime>(this, "SignTime");
            _IsSignProperty = new P<bool>(this, "IsSign");
            _SignCountProperty = new P<int>(this, "SignCount");
        }

        /// <summary>
        /// Unlike the views' Execute helpers, this publishes the command without setting a Sender.
        /// </summary>
        public virtual void ExecuteClickSign()
        {
            ClickSign.OnNext(new ClickSignCommand());
        }

        public virtual void ExecuteGetUserSign()
        {
            GetUserSign.OnNext(new GetUserSignCommand());
        }

        /// <summary>
        /// Uses the same keys Write uses. SignTime has no key, so deserializing leaves its current
        /// value unchanged.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsSign = stream.DeserializeBool("IsSign");
            SignCount = stream.DeserializeInt("SignCount");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsSign", IsSign);
            stream.SerializeInt("SignCount", SignCount);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) marks both commands as taking no argument.
            list.Add(new ViewModelCommandInfo("ClickSign", ClickSign) { ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("GetUserSign", GetUserSign) { ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All three properties are registered with the same four false flags.
            list.Add(new ViewModelPropertyInfo(_SignTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_IsSignProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_SignCountProperty, false, false, false, false));
        }
    }
}
