/*
 * Pairs one collection of box item view models with a single parameterless GetAwardKnapsack
 * signal. Bind creates both. ExecuteGetAwardKnapsack pushes a new command into the signal, and
 * Read and Write move the collection only on deep passes under the key BoxItems. Calling any of
 * these members before Bind dereferences null.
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
    /// The award knapsack: the user's boxes and exchange items. The property objects, collections
    /// and signals are null until Bind runs.
    /// </summary>
    public class AwardKnapsackGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.ModelCollection<BoxItemObjViewModel> _BoxItems;
        
        private uFrame.MVVM.ViewModels.Signal<GetAwardKnapsackCommand> _GetAwardKnapsack;
        
        public AwardKnapsackGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<BoxItemObjViewModel> BoxItems
        {
            get
            {
                return this._BoxItems;
            }
            set
            {
                this._BoxItems = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAwardKnapsackCommand> GetAwardKnapsack
        {
            get
            {
                return this._GetAwardKnapsack;
            }
            set
            {
                this._GetAwardKnapsack = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signal goes through its virtual setter, while the collection is assigned to its
            // field, so an override of the BoxItems setter does not see this assignment.
            this.GetAwardKnapsack = new uFrame.MVVM.ViewModels.Signal<GetAwardKnapsackCommand>(this);
            this._BoxItems = new uFrame.MVVM.ViewModels.ModelCollection<BoxItemObjViewModel>(this, "BoxItems");
        }
        
        public virtual void ExecuteGetAwardKnapsack()
        {
            // Publishes a newly built GetAwardKnapsackCommand to the signal's subscribers; it
            // throws a null reference if Bind has not run.
            this.GetAwardKnapsack.OnNext(new GetAwardKnapsackCommand());
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // Clearing first makes a deep read replace the boxes instead of appending; a
                // shallow read leaves them untouched.
                this.BoxItems.Clear();
                this.BoxItems.AddRange(stream.DeserializeObjectArray<BoxItemObjViewModel>("BoxItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("BoxItems", this.BoxItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAwardKnapsack", this.GetAwardKnapsack) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registered with its first two flags true, the same as every collection in these view
            // models.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._BoxItems, true, true, false, false));
        }
    }
}
