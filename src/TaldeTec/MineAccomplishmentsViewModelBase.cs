namespace TaldeTec
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using UnityEngine;
    using UniRx;
    
    /// <summary>
    /// The user's accomplishments. The property objects, collections and signals are null until
    /// Bind runs.
    /// </summary>
    public class MineAccomplishmentsViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel> _AccomplishmentItems;
        
        private uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand> _GetAccomplishments;
        
        public MineAccomplishmentsViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel> AccomplishmentItems
        {
            get
            {
                return this._AccomplishmentItems;
            }
            set
            {
                this._AccomplishmentItems = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand> GetAccomplishments
        {
            get
            {
                return this._GetAccomplishments;
            }
            set
            {
                this._GetAccomplishments = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal is created here, not in the constructor, so ExecuteGetAccomplishments and
            // FillCommands meet a null signal if they run before Bind.
            this.GetAccomplishments = new uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand>(this);
            this._AccomplishmentItems = new uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel>(this, "AccomplishmentItems");
        }
        
        /// <summary>
        /// Each call publishes a fresh GetAccomplishmentsCommand with no payload.
        /// </summary>
        public virtual void ExecuteGetAccomplishments()
        {
            this.GetAccomplishments.OnNext(new GetAccomplishmentsCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // Clear first so a repeated deep read replaces the items instead of appending
                // duplicates. A shallow read leaves the collection unchanged.
                this.AccomplishmentItems.Clear();
                this.AccomplishmentItems.AddRange(stream.DeserializeObjectArray<AccomplishmentItemViewModel>("AccomplishmentItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // The key must stay "AccomplishmentItems" to match Read.
                stream.SerializeArray("AccomplishmentItems", this.AccomplishmentItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType is void because the command carries no argument.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAccomplishments", this.GetAccomplishments) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Passes the backing field, so this must run after Bind or the entry holds null.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._AccomplishmentItems, true, true, false, false));
        }
    }
}
