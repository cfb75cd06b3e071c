/*
 * Holds the state of the code-login form: the Username and Code strings, each wrapped in an
 * observable P<string>, and the GetCode and LoginByCode signals that views publish commands on.
 * Bind creates all four objects, so the string accessors, Read and the Execute methods only work
 * after Bind has run. Read and Write persist the two strings under their property names.
 * FillCommands and FillProperties list the signals and properties for the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class LoginByCodeViewModelBase : ViewModel
    {
        private P<string> _UsernameProperty;

        private P<string> _CodeProperty;

        private Signal<GetCodeCommand> _GetCode;

        private Signal<LoginByCodeCommand> _LoginByCode;

        public LoginByCodeViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual P<string> UsernameProperty
        {
            get
            {
                return this._UsernameProperty;
            }
            set
            {
                this._UsernameProperty = value;
            }
        }
        
        public virtual P<string> CodeProperty
        {
            get
            {
                return this._CodeProperty;
            }
            set
            {
                this._CodeProperty = value;
            }
        }

        /// <summary>
        /// Reads and writes go through UsernameProperty, so this throws a NullReferenceException
        /// before Bind has created it; GetCodeButton reads it every frame to check the number.
        /// </summary>
        public virtual string Username
        {
            get
            {
                return this.UsernameProperty.Value;
            }
            set
            {
                this.UsernameProperty.Value = value;
            }
        }

        public virtual string Code
        {
            get
            {
                return this.CodeProperty.Value;
            }
            set
            {
                this.CodeProperty.Value = value;
            }
        }
        
        public virtual Signal<GetCodeCommand> GetCode
        {
            get
            {
                return this._GetCode;
            }
            set
            {
                this._GetCode = value;
            }
        }
        
        public virtual Signal<LoginByCodeCommand> LoginByCode
        {
            get
            {
                return this._LoginByCode;
            }
            set
            {
                this._LoginByCode = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The names given to the P<string> wrappers here match the keys used by Read and
            // Write.
            this.GetCode = new Signal<GetCodeCommand>(this);
            this.LoginByCode = new Signal<LoginByCodeCommand>(this);
            this._UsernameProperty = new P<string>(this, "Username");
            this._CodeProperty = new P<string>(this, "Code");
        }
        
        public virtual void ExecuteGetCode()
        {
            // Publishes a command with no Sender, unlike the GetCodeButtonBase helpers, which set
            // it to this view model.
            this.GetCode.OnNext(new GetCodeCommand());
        }
        
        public virtual void ExecuteLoginByCode()
        {
            this.LoginByCode.OnNext(new LoginByCodeCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
                base.Read(stream);
            // The assignment goes through the property wrapper, which must already exist from
            // Bind.
            Username = stream.DeserializeString("Username");
            Code = stream.DeserializeString("Code");
        }
        
        public override void Write(ISerializerStream stream)
        {
                base.Write(stream);
            stream.SerializeString("Username", Username);
            stream.SerializeString("Code", Code);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are registered with a void parameter type, since their command classes
            // carry no data.
            list.Add(new ViewModelCommandInfo("GetCode", this.GetCode){
                    ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("LoginByCode", this.LoginByCode){
                    ParameterType=typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._UsernameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CodeProperty, false, false, false, false));
        }
    }
}
