/*
 * Holds a single collection of label item view models and exposes it to uFrame. Bind creates the
 * collection, FillProperties registers it, and Read and Write move it through a serializer stream
 * under the key TravelNoteLabelItems. Bind must run before Read, Write or FillProperties, because
 * each of them uses the collection Bind creates.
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
    /// All travel notes of the scenic area, one label item per note. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class AllTravelNoteGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.ModelCollection<TravelNoteLabelItemViewModel> _TravelNoteLabelItems;
        
        public AllTravelNoteGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<TravelNoteLabelItemViewModel> TravelNoteLabelItems
        {
            get
            {
                return this._TravelNoteLabelItems;
            }
            set
            {
                this._TravelNoteLabelItems = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The collection gets this view model as owner and the name TravelNoteLabelItems, the
            // same string Read and Write use as the stream key.
            this._TravelNoteLabelItems = new uFrame.MVVM.ViewModels.ModelCollection<TravelNoteLabelItemViewModel>(this, "TravelNoteLabelItems");
        }
        
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            // Items are read only on a deep pass, as Write writes them; on a shallow pass the
            // current list is left as it is.
            if (stream.DeepSerialize)
            {
                // Clearing first makes the stream's array replace the list instead of adding to
                // it; an empty array leaves the list empty.
                this.TravelNoteLabelItems.Clear();
                this.TravelNoteLabelItems.AddRange(stream.DeserializeObjectArray<TravelNoteLabelItemViewModel>("TravelNoteLabelItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("TravelNoteLabelItems", this.TravelNoteLabelItems);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The collection is registered with its first two flags true, while the plain value
            // properties in the other view models pass false throughout.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._TravelNoteLabelItems, true, true, false, false));
        }
    }
}
