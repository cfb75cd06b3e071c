/*
 * Keeps the screen's hotel label items in a single ModelCollection that is created by Bind and is
 * null before it. FillProperties registers that collection with the view model. Read and Write
 * carry its items through a serializer stream, and do so only for a deep stream. Since Read clears
 * and refills the collection through the property, Bind must come before it.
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
    /// All hotels of the scenic area, one label item per hotel. The property objects, collections
    /// and signals are null until Bind runs.
    /// </summary>
    public class AllTravelHotelGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.ModelCollection<TravelHotelLabelItemViewModel> _TravelHotelLabelItems;
        
        public AllTravelHotelGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TravelHotelLabelItemViewModel> TravelHotelLabelItems
        {
            get
            {
                return this._TravelHotelLabelItems;
            }
            set
            {
                this._TravelHotelLabelItems = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // A new empty collection on every Bind, so a second Bind discards the hotel labels
            // gathered so far.
            this._TravelHotelLabelItems = new uFrame.MVVM.ViewModels.ModelCollection<TravelHotelLabelItemViewModel>(this, "TravelHotelLabelItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // The clear makes a deep read a full replacement of the labels; without it the
                // read items would be appended to the old ones.
                this.TravelHotelLabelItems.Clear();
                this.TravelHotelLabelItems.AddRange(stream.DeserializeObjectArray<TravelHotelLabelItemViewModel>("TravelHotelLabelItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Writes under the same key Read looks up, so a written stream reads back into
                // this collection.
                stream.SerializeArray("TravelHotelLabelItems", this.TravelHotelLabelItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The backing field is handed over directly, so the entry is null if this runs before
            // Bind.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TravelHotelLabelItems, true, true, false, false));
        }
    }
}
