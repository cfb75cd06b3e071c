/*
 * Holds the screen's food store items as one ModelCollection that exists only once Bind has run,
 * and takes part in the view model cycle. Bind creates the collection, FillProperties lists it,
 * and Read and Write move its items through a serializer stream only when that stream is deep.
 * Read goes through the property and clears it first, so it needs Bind to have run.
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
    /// All food stores of the scenic area, one item per store. The property objects, collections
    /// and signals are null until Bind runs.
    /// </summary>
    public class AllStoreFoodGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.ModelCollection<StoreFoodItemViewModel> _StoreFoodItems;
        
        public AllStoreFoodGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<StoreFoodItemViewModel> StoreFoodItems
        {
            get
            {
                return this._StoreFoodItems;
            }
            set
            {
                this._StoreFoodItems = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // Each Bind replaces the collection with a new, empty one named StoreFoodItems,
            // dropping the items the earlier one held.
            this._StoreFoodItems = new uFrame.MVVM.ViewModels.ModelCollection<StoreFoodItemViewModel>(this, "StoreFoodItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // Clearing first makes the stream's items replace the current ones instead of
                // adding to them; a shallow stream leaves the items untouched.
                this.StoreFoodItems.Clear();
                this.StoreFoodItems.AddRange(stream.DeserializeObjectArray<StoreFoodItemViewModel>("StoreFoodItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("StoreFoodItems", this.StoreFoodItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // This passes the backing field, so called before Bind it registers a null collection.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._StoreFoodItems, true, true, false, false));
        }
    }
}
