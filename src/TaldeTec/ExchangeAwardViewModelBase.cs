/*
 * Holds one award id as a P<int> property object and one AddUserAward signal, both created by
 * Bind. AwardId reads and writes through the property object, and Read and Write carry it under
 * the key "AwardId". The command list names the signal with no parameter. Bind must run before
 * AwardId, ExecuteAddUserAward, Read or Write is used.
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
    /// An award that can be exchanged; AddUserAward gives it to the user. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class ExchangeAwardViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<int> _AwardIdProperty;
        
        private uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand> _AddUserAward;
        
        public ExchangeAwardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> AwardIdProperty
        {
            get
            {
                return this._AwardIdProperty;
            }
            set
            {
                this._AwardIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand> AddUserAward
        {
            get
            {
                return this._AddUserAward;
            }
            set
            {
                this._AddUserAward = value;
            }
        }
        
        public virtual int AwardId
        {
            get
            {
                return this.AwardIdProperty.Value;
            }
            set
            {
                this.AwardIdProperty.Value = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created through the public virtual setter, while the property object
            // is assigned straight to its field, so an overriding AddUserAward setter sees the new
            // signal.
            this.AddUserAward = new uFrame.MVVM.ViewModels.Signal<AddUserAwardCommand>(this);
            this._AwardIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "AwardId");
        }
        
        public virtual void ExecuteAddUserAward()
        {
            // Sends a new command with none of its members set here, so Sender stays as the
            // command's constructor leaves it; BoxObjBase, by contrast, sets Sender before its
            // OnNext.
            this.AddUserAward.OnNext(new AddUserAwardCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.AwardId = stream.DeserializeInt("AwardId");
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("AwardId", this.AwardId);
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void records that the command carries no argument, matching the
            // parameterless ExecuteAddUserAward.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("AddUserAward", this.AddUserAward) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Only AwardId is listed; the signal appears in FillCommands instead.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AwardIdProperty, false, false, false, false));
        }
    }
}
