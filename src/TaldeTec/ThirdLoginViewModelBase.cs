/*
 * Exposes the third-party login actions as three signals, LoginWX, LoginWEIBO and LoginQQ, each
 * carrying an empty command type. Bind creates the signals and the Execute methods publish a fresh
 * command on them, so those methods need Bind to have run first. The view model has no properties
 * of its own, so Read, Write and FillProperties only defer to the base class. FillCommands lists
 * the three signals for the framework.
 */
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ThirdLoginViewModelBase : ViewModel
    {
        private Signal<LoginWXCommand> _LoginWX;

        private Signal<LoginWEIBOCommand> _LoginWEIBO;

        private Signal<LoginQQCommand> _LoginQQ;

        public ThirdLoginViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual Signal<LoginWXCommand> LoginWX
        {
            get
            {
                return this._LoginWX;
            }
            set
            {
                this._LoginWX = value;
            }
        }
        
        public virtual Signal<LoginWEIBOCommand> LoginWEIBO
        {
            get
            {
                return this._LoginWEIBO;
            }
            set
            {
                this._LoginWEIBO = value;
            }
        }
        
        public virtual Signal<LoginQQCommand> LoginQQ
        {
            get
            {
                return this._LoginQQ;
            }
            set
            {
                this._LoginQQ = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signals are null until these assignments, so an Execute method called before
            // Bind throws.
            this.LoginWX = new Signal<LoginWXCommand>(this);
            this.LoginWEIBO = new Signal<LoginWEIBOCommand>(this);
            this.LoginQQ = new Signal<LoginQQCommand>(this);
            
        }
        
        public virtual void ExecuteLoginWX()
        {
            // Publishes a new command without a Sender; the WEIBO and QQ methods do the same on
            // their own signals.
            this.LoginWX.OnNext(new LoginWXCommand());
        }
        
        public virtual void ExecuteLoginWEIBO()
        {
            this.LoginWEIBO.OnNext(new LoginWEIBOCommand());
        }
        
        public virtual void ExecuteLoginQQ()
        {
            this.LoginQQ.OnNext(new LoginQQCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
                base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
                base.Write(stream);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Each signal is listed under its property name with a void parameter type, since its
            // command carries no data.
            list.Add(new ViewModelCommandInfo("LoginWX", this.LoginWX){
                    ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("LoginWEIBO", this.LoginWEIBO){
                    ParameterType=typeof(void)});
            list.Add(new ViewModelCommandInfo("LoginQQ", this.LoginQQ){
                    ParameterType=typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
