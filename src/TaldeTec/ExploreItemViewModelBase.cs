/*
 * Holds one explore point's five scalar values and its list of figure items for binding and
 * serialization. Bind creates a P object for each scalar and a ModelCollection for the figures,
 * each named after its serialization key; the plain properties go through those objects, so none
 * of them work before Bind. Read and Write always handle the scalars but handle the figure items
 * only when the stream is deep-serializing. FillProperties lists all six for the framework.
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
    /// One explore point of a route with the figures that can be found there. The property objects,
    /// collections and signals are null until Bind runs.
    /// </summary>
    public class ExploreItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _ExploreIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _EventTypeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsCompleteProperty;
        
        /// <summary>
        /// Child figure view models of this point; filled by a deep Read or by callers, and
        /// serialized as an array only on deep writes.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<ExploreFigureItemViewModel> _ExploreFigureItems;
        
        public ExploreItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty
        {
            get
            {
                return this._IconNameProperty;
            }
            set
            {
                this._IconNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> ExploreIdProperty
        {
            get
            {
                return this._ExploreIdProperty;
            }
            set
            {
                this._ExploreIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> EventTypeProperty
        {
            get
            {
                return this._EventTypeProperty;
            }
            set
            {
                this._EventTypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty
        {
            get
            {
                return this._NameProperty;
            }
            set
            {
                this._NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsCompleteProperty
        {
            get
            {
                return this._IsCompleteProperty;
            }
            set
            {
                this._IsCompleteProperty = value;
            }
        }
        
        /// <summary>
        /// Setting this replaces the collection Bind created; a later deep Read clears and fills
        /// whichever collection is held at that time.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.ModelCollection<ExploreFigureItemViewModel> ExploreFigureItems
        {
            get
            {
                return this._ExploreFigureItems;
            }
            set
            {
                this._ExploreFigureItems = value;
            }
        }
        
        public virtual string IconName
        {
            get
            {
                return this.IconNameProperty.Value;
            }
            set
            {
                this.IconNameProperty.Value = value;
            }
        }
        
        public virtual int ExploreId
        {
            get
            {
                return this.ExploreIdProperty.Value;
            }
            set
            {
                this.ExploreIdProperty.Value = value;
            }
        }
        
        public virtual string EventType
        {
            get
            {
                return this.EventTypeProperty.Value;
            }
            set
            {
                this.EventTypeProperty.Value = value;
            }
        }
        
        public virtual string Name
        {
            get
            {
                return this.NameProperty.Value;
            }
            set
            {
                this.NameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Like the other plain properties, reads IsCompleteProperty.Value, so it throws
        /// NullReferenceException before Bind.
        /// </summary>
        public virtual bool IsComplete
        {
            get
            {
                return this.IsCompleteProperty.Value;
            }
            set
            {
                this.IsCompleteProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Every name matches the key used in Read and Write, including "ExploreFigureItems" for
        /// the collection.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._ExploreIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "ExploreId");
            this._EventTypeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "EventType");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._IsCompleteProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsComplete");
            this._ExploreFigureItems = new uFrame.MVVM.ViewModels.ModelCollection<ExploreFigureItemViewModel>(this, "ExploreFigureItems");
        }
        
        /// <summary>
        /// Scalars are read in the same order and under the same keys that Write uses.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.IconName = stream.DeserializeString("IconName");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.EventType = stream.DeserializeString("EventType");
            this.Name = stream.DeserializeString("Name");
            this.IsComplete = stream.DeserializeBool("IsComplete");
            // On a shallow read the figure list is left exactly as it was; only a deep read
            // touches it.
            if (stream.DeepSerialize)
            {
                // Clearing first makes a deep read replace rather than append: with three figures
                // held and two in the stream, the list ends with those two, not five.
                this.ExploreFigureItems.Clear();
                this.ExploreFigureItems.AddRange(stream.DeserializeObjectArray<ExploreFigureItemViewModel>("ExploreFigureItems"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeString("EventType", this.EventType);
            stream.SerializeString("Name", this.Name);
            stream.SerializeBool("IsComplete", this.IsComplete);
            // A shallow write leaves the figures out entirely, so a shallow Read of that data
            // keeps the receiver's current figure list.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("ExploreFigureItems", this.ExploreFigureItems);
            }
        }
        
        /// <summary>
        /// No commands are declared for an explore item.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._EventTypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsCompleteProperty, false, false, false, false));
            // The figure collection is the only entry listed with two true flags; the five scalars
            // all carry four false ones.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._ExploreFigureItems, true, true, false, false));
        }
    }
}
