/*
 * Defines a view model that holds a boolean refresh flag and a collection of
 * SituationItemViewModel children, each backed by a uFrame property object. Bind creates both
 * backing objects, so the typed accessors and Read/Write only work after Bind has run. Read and
 * Write mirror each other by key, and the child collection is serialized only on deep streams.
 * FillProperties exposes both members to the framework.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;


using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UniRx;
using uFrame.Kernel.Serialization;


namespace TaldeTec
{
    public class GeneralSituationViewModelBase : uFrame.MVVM.ViewModels.ViewModel
    {
        
        private P<System.Boolean> _IsRefreshProperty;
        
        private ModelCollection<SituationItemViewModel> _SituationItems;

        public GeneralSituationViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<System.Boolean> IsRefreshProperty
        {
            get { return _IsRefreshProperty; }
            set { _IsRefreshProperty = value; }
        }
        
        public virtual System.Boolean IsRefresh
        {
            // Reads through the P wrapper, so it throws if Bind has not yet created
            // _IsRefreshProperty.
            get	{ return IsRefreshProperty.Value; }
            set	{ IsRefreshProperty.Value = value; }
        }

        public virtual ModelCollection<SituationItemViewModel> SituationItems
        {
            get { return _SituationItems; }
            set { _SituationItems = value; }
        }

        public override void Bind()
        {
            base.Bind();
            // These name strings match the serialization keys used in Read and Write.
            _IsRefreshProperty = new P<System.Boolean>(this, "IsRefresh");        
            _SituationItems = new ModelCollection<SituationItemViewModel>(this, "SituationItems");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            IsRefresh = stream.DeserializeBool("IsRefresh");
            // On a shallow stream the existing items are left as they are rather than cleared.
            if(stream.DeepSerialize)
            {
                // Clearing first stops a repeated deep Read from appending duplicates to the items
                // already present.
                SituationItems.Clear();
                SituationItems.AddRange(stream.DeserializeObjectArray<SituationItemViewModel>("SituationItems"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsRefresh", IsRefresh);
            if(stream.DeepSerialize)
            {
                stream.SerializeArray("SituationItems", SituationItems);
            }        
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);            
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._IsRefreshProperty, false, false,false,false));
            // The collection is registered with its first two flags set to true, unlike the scalar
            // flag above.
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(this._SituationItems, true, true,false,false));

        }
        
    }

}
