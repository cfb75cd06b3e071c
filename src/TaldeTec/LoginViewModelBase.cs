namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// User name and password of the login form; Login signs in with them. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class LoginViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _UsernameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _PasswordProperty;
        
        /// <summary>
        /// Null until Bind. ExecuteLogin throws NullReferenceException before then.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<LoginCommand> _Login;
        
        public LoginViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> UsernameProperty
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
        
        public virtual uFrame.MVVM.ViewModels.P<string> PasswordProperty
        {
            get
            {
                return this._PasswordProperty;
            }
            set
            {
                this._PasswordProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LoginCommand> Login
        {
            get
            {
                return this._Login;
            }
            set
            {
                this._Login = value;
            }
        }
        
        /// <summary>
        /// Username and Password read and write through their property objects, so both throw
        /// before Bind.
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
        
        public virtual string Password
        {
            get
            {
                return this.PasswordProperty.Value;
            }
            set
            {
                this.PasswordProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.Login = new uFrame.MVVM.ViewModels.Signal<LoginCommand>(this);
            this._UsernameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Username");
            this._PasswordProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Password");
        }
        
        /// <summary>
        /// A new LoginCommand is created empty here. Username and Password are not copied into it
        /// by this method.
        /// </summary>
        public virtual void ExecuteLogin()
        {
            this.Login.OnNext(new LoginCommand());
        }
        
        /// <summary>
        /// The keys and their order must mirror Write. Both Username and Password pass through the
        /// stream under their own names.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.Username = stream.DeserializeString("Username");
            this.Password = stream.DeserializeString("Password");
        }
        
        /// <summary>
        /// Writes the same two keys that Read expects, in the same order.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Username", this.Username);
            stream.SerializeString("Password", this.Password);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered under the name Login with a void parameter type, because the command
            // takes no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Login", this.Login) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both form fields are registered with all four flags false.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._UsernameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._PasswordProperty, false, false, false, false));
        }
    }
}
