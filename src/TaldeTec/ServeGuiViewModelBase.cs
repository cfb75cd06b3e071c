/*
 * Holds a single GetAllServes signal, which Bind creates and FillCommands registers under the name
 * "GetAllServes". Read and Write add no state of their own.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The serves screen; GetAllServes loads the serves. The property objects, collections and
    /// signals are null until Bind runs.
    /// </summary>
    public class ServeGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.Signal<GetAllServesCommand> _GetAllServes;
        
        public ServeGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAllServesCommand> GetAllServes
        {
            get
            {
                return this._GetAllServes;
            }
            set
            {
                this._GetAllServes = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created after base.Bind. Until Bind runs GetAllServes is null, so
            // ExecuteGetAllServes would throw NullReferenceException.
            this.GetAllServes = new uFrame.MVVM.ViewModels.Signal<GetAllServesCommand>(this);
        }
        
        public virtual void ExecuteGetAllServes()
        {
            // Each call sends a new GetAllServesCommand, with no data, through the signal.
            this.GetAllServes.OnNext(new GetAllServesCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            // There are no fields to serialize here, so only the base state is read and written.
            base.Read(stream);
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) records that this command carries no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAllServes", this.GetAllServes) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
