/*
 * Holds the state of the set-password form: two password strings, each wrapped in an observable
 * P<string>, and a SetPassword signal that views publish commands on. Bind creates the signal and
 * both properties, so the Password1 and Password2 accessors, Read and ExecuteSetPassword only work
 * after Bind. Read and Write persist the two strings under keys equal to their property names.
 * FillCommands and FillProperties list the signal and properties for the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class SetPasswordViewModelBase : ViewModel
    {
        private P<string> _Password1Property;

        private P<string> _Password2Property;

        private Signal<SetPasswordCommand> _SetPassword;

        public SetPasswordViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<string> Password1Property
        {
            get
            {
                return this._Password1Property;
            }
            set
            {
                this._Password1Property = value;
            }
        }
        
        public virtual P<string> Password2Property
        {
            get
            {
                return this._Password2Property;
            }
            set
            {
                this._Password2Property = value;
            }
        }

        /// <summary>
        /// Delegates to Password1Property, which is null until Bind, so reading or writing earlier
        /// throws a NullReferenceException; Password2 behaves the same way.
        /// </summary>
        public virtual string Password1
        {
            get
            {
                return this.Password1Property.Value;
            }
            set
            {
                this.Password1Property.Value = value;
            }
        }

        public virtual string Password2
        {
            get
            {
                return this.Password2Property.Value;
            }
            set
            {
                this.Password2Property.Value = value;
            }
        }
        
        public virtual Signal<SetPasswordCommand> SetPassword
        {
            get
            {
                return this._SetPassword;
            }
            set
            {
                this._SetPassword = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.SetPassword = new Signal<SetPasswordCommand>(this);
            // Read restores values through these wrappers, so Bind must have run before a saved
            // state is read.
            this._Password1Property = new P<string>(this, "Password1");
            this._Password2Property = new P<string>(this, "Password2");
        }
        
        public virtual void ExecuteSetPassword()
        {
            // Publishes a command with no Sender set.
            this.SetPassword.OnNext(new SetPasswordCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
                base.Read(stream);
            Password1 = stream.DeserializeString("Password1");
            Password2 = stream.DeserializeString("Password2");
        }
        
        public override void Write(ISerializerStream stream)
        {
                base.Write(stream);
            stream.SerializeString("Password1", Password1);
            stream.SerializeString("Password2", Password2);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered with a void parameter type, since SetPasswordCommand carries no data.
            list.Add(new ViewModelCommandInfo("SetPassword", this.SetPassword){
                    ParameterType=typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both properties are listed with all four flags false, matching the login-by-code
            // view model.
            list.Add(new ViewModelPropertyInfo(this._Password1Property, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Password2Property, false, false, false, false));
        }
    }
}
