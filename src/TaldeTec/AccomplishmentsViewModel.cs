/*
 * Holds the data of the accomplishment list: a text sum, a collection of
 * AccomplishmentItemViewModel entries and a GetAccomplishments signal. AccomplishmentsViewBase
 * binds the sum to a Text control and binds the collection to child views. Adding an item makes
 * AccomplishmentsView instantiate an item view, and removing one makes it destroy that view's
 * GameObject. As in the item model, every wrapper is created in Bind, which must run before the
 * properties are used.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using TaldeTec;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class AccomplishmentsViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        private uFrame.MVVM.ViewModels.P<string> _AccomplishmentSumProperty;
        
        /// <summary>
        /// Collection of item view models; BindToViewCollection in AccomplishmentsViewBase mirrors
        /// each addition or removal with a child view.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel> _AccomplishmentItem;
        
        /// <summary>
        /// Signal that the view fires through ExecuteGetAccomplishments; nothing in this class
        /// subscribes to it.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand> _GetAccomplishments;
        
        public AccomplishmentsViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> AccomplishmentSumProperty
        {
            get
            {
                return _AccomplishmentSumProperty;
            }
            set
            {
                _AccomplishmentSumProperty = value;
            }
        }
        
        public virtual string AccomplishmentSum
        {
            get
            {
                return this.AccomplishmentSumProperty.Value;
            }
            set
            {
                this.AccomplishmentSumProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel> AccomplishmentItem
        {
            get
            {
                return _AccomplishmentItem;
            }
            set
            {
                _AccomplishmentItem = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand> GetAccomplishments
        {
            get
            {
                return _GetAccomplishments;
            }
            set
            {
                _GetAccomplishments = value;
            }
        }
        
        /// <summary>
        /// Creates the signal, the sum wrapper and the collection. AccomplishmentSum,
        /// AccomplishmentItem and GetAccomplishments return or go through these fields, so they are
        /// null or throw until this has run.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.GetAccomplishments = new uFrame.MVVM.ViewModels.Signal<GetAccomplishmentsCommand>(this);
            _AccomplishmentSumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "AccomplishmentSum");
            _AccomplishmentItem = new uFrame.MVVM.ViewModels.ModelCollection<AccomplishmentItemViewModel>(this, "AccomplishmentItem");
        }
        
        /// <summary>
        /// Leaves Sender at its default, unlike AccomplishmentsViewBase.ExecuteGetAccomplishments,
        /// which sets Sender to this view model.
        /// </summary>
        public virtual void ExecuteGetAccomplishments()
        {
            this.GetAccomplishments.OnNext(new GetAccomplishmentsCommand());
        }
        
        /// <summary>
        /// Always reads the sum, but reads the items only from a deep stream, so a shallow read
        /// leaves the current collection as it is.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Read(stream);
            this.AccomplishmentSum = stream.DeserializeString("AccomplishmentSum");
            if (stream.DeepSerialize)
            {
                // Clearing first makes the read list replace the held items instead of appending
                // to them: with three items held and two read, the collection ends with two.
                this.AccomplishmentItem.Clear();
                this.AccomplishmentItem.AddRange(stream.DeserializeObjectArray<AccomplishmentItemViewModel>("AccomplishmentItem"));
            }
        }
        
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("AccomplishmentSum", this.AccomplishmentSum);
            // Writes the items only on a deep stream, matching the check in Read, so shallow
            // writes and reads carry just the sum.
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<AccomplishmentItemViewModel>("AccomplishmentItem", this.AccomplishmentItem);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("GetAccomplishments", this.GetAccomplishments) {
                        ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AccomplishmentSumProperty, false, false, false, false));
            // Registers the collection with its first two flags true, unlike the sum here and
            // every property of AccomplishmentItemViewModelBase.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_AccomplishmentItem, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type that AccomplishmentsViewBase casts its ViewModelObject to.
    /// </summary>
    public class AccomplishmentsViewModel : AccomplishmentsViewModelBase
    {
        public AccomplishmentsViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
