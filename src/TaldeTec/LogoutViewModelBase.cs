namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// Logout signs the user out. The property objects, collections and signals are null until Bind
    /// runs.
    /// </summary>
    public class LogoutViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        /// <summary>
        /// Null until Bind. ExecuteLogout throws NullReferenceException before then.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<LogoutCommand> _Logout;
        
        public LogoutViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<LogoutCommand> Logout
        {
            get
            {
                return this._Logout;
            }
            set
            {
                this._Logout = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this.Logout = new uFrame.MVVM.ViewModels.Signal<LogoutCommand>(this);
        }
        
        /// <summary>
        /// Sends a new, empty LogoutCommand. The command carries no data from this view model.
        /// </summary>
        public virtual void ExecuteLogout()
        {
            this.Logout.OnNext(new LogoutCommand());
        }
        
        /// <summary>
        /// This element has no state of its own, so Read and Write only delegate to the base class.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered under the name Logout with a void parameter type, because the command
            // takes no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Logout", this.Logout) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
