namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// Whether the user is an administrator. The property objects, collections and signals are null
    /// until Bind runs.
    /// </summary>
    public class IsAdministratorViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<bool> _IsAdministratorProperty;
        
        /// <summary>
        /// Null until Bind. ExecuteGetAdministrator throws NullReferenceException before then.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand> _GetAdministrator;
        
        public IsAdministratorViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsAdministratorProperty
        {
            get
            {
                return this._IsAdministratorProperty;
            }
            set
            {
                this._IsAdministratorProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand> GetAdministrator
        {
            get
            {
                return this._GetAdministrator;
            }
            set
            {
                this._GetAdministrator = value;
            }
        }
        
        /// <summary>
        /// Reads and writes go through IsAdministratorProperty.Value, so this accessor throws
        /// before Bind.
        /// </summary>
        public virtual bool IsAdministrator
        {
            get
            {
                return this.IsAdministratorProperty.Value;
            }
            set
            {
                this.IsAdministratorProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Bind creates both the signal and the property object. Every other member here
            // depends on them.
            this.GetAdministrator = new uFrame.MVVM.ViewModels.Signal<GetAdministratorCommand>(this);
            this._IsAdministratorProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsAdministrator");
        }
        
        /// <summary>
        /// Sends a new, empty GetAdministratorCommand through the signal. The command carries no
        /// value from this view model.
        /// </summary>
        public virtual void ExecuteGetAdministrator()
        {
            this.GetAdministrator.OnNext(new GetAdministratorCommand());
        }
        
        /// <summary>
        /// The one flag is read under the same key that Write uses. Read sets it through the
        /// accessor, so Bind must already have run.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.IsAdministrator = stream.DeserializeBool("IsAdministrator");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsAdministrator", this.IsAdministrator);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Registered with a void parameter type, because the command takes no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAdministrator", this.GetAdministrator) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsAdministratorProperty, false, false, false, false));
        }
    }
}
