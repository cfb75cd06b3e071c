/*
 * View model for a screen showing one award item. It holds use time, id, introduction, icon and
 * name as reactive P<T> properties, plus a GetData signal carrying GetDataCommand. Bind creates
 * the signal and all five properties, so it must come before any accessor, ExecuteGetData, Read or
 * Write. Read and Write stream only the four string and int values; ItemIcon, a Texture2D, is
 * registered in FillProperties but never goes through the stream. FillCommands exposes GetData by
 * name with a void parameter type.
 */
using System.Collections.Generic;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.ViewModels;
using uFrame.Kernel.Serialization;
using uFrame.Kernel;
using UnityEngine;

namespace TaldeTec
{
    public class ShowAwardGuiViewModelBase : ViewModel
    {
        /// <summary>
        /// Null until Bind; ExecuteGetData and any subscriber to GetData depend on Bind creating
        /// it.
        /// </summary>
        private Signal<GetDataCommand> _GetData;
        private P<string> _UseTimeProperty;
        private P<int> _ItemIdProperty;
        private P<string> _ItemIntroProperty;
        private P<Texture2D> _ItemIconProperty;
        private P<string> _ItemNameProperty;
    
        public ShowAwardGuiViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual P<string> UseTimeProperty
        {
            get
            {
                return _UseTimeProperty;
            }
            set
            {
                _UseTimeProperty = value;
            }
        }
        
        public virtual P<int> ItemIdProperty
        {
            get
            {
                return _ItemIdProperty;
            }
            set
            {
                _ItemIdProperty = value;
            }
        }
        
        public virtual P<string> ItemIntroProperty
        {
            get
            {
                return _ItemIntroProperty;
            }
            set
            {
                _ItemIntroProperty = value;
            }
        }
        
        public virtual P<Texture2D> ItemIconProperty
        {
            get
            {
                return _ItemIconProperty;
            }
            set
            {
                _ItemIconProperty = value;
            }
        }
        
        public virtual P<string> ItemNameProperty
        {
            get
            {
                return _ItemNameProperty;
            }
            set
            {
                _ItemNameProperty = value;
            }
        }
        
        public virtual string UseTime
        {
            get
            {
                return UseTimeProperty.Value;
            }
            set
            {
                UseTimeProperty.Value = value;
            }
        }
        
        public virtual int ItemId
        {
            get
            {
                return ItemIdProperty.Value;
            }
            set
            {
                ItemIdProperty.Value = value;
            }
        }
        
        public virtual string ItemIntro
        {
            get
            {
                return ItemIntroProperty.Value;
            }
            set
            {
                ItemIntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Forwards to ItemIconProperty like the others, but Read and Write never touch it, so its
        /// value is kept only in memory.
        /// </summary>
        public virtual Texture2D ItemIcon
        {
            get
            {
                return ItemIconProperty.Value;
            }
            set
            {
                ItemIconProperty.Value = value;
            }
        }
        
        public virtual string ItemName
        {
            get
            {
                return ItemNameProperty.Value;
            }
            set
            {
                ItemNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter lets a caller replace the signal; ExecuteGetData then publishes on whichever
        /// Signal is current.
        /// </summary>
        public virtual Signal<GetDataCommand> GetData
        {
            get
            {
                return _GetData;
            }
            set
            {
                _GetData = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // GetData is assigned through its virtual property setter, unlike the five properties
            // below, so an override of that setter sees this assignment.
            GetData = new Signal<GetDataCommand>(this);
            _UseTimeProperty = new P<string>(this, "UseTime");
            _ItemIdProperty = new P<int>(this, "ItemId");
            _ItemIntroProperty = new P<string>(this, "ItemIntro");
            _ItemIconProperty = new P<Texture2D>(this, "ItemIcon");
            _ItemNameProperty = new P<string>(this, "ItemName");
        }
        
        public virtual void ExecuteGetData()
        {
            // Publishes a new GetDataCommand with none of its members set; GetData subscribers
            // receive it.
            this.GetData.OnNext(new GetDataCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Only four values are read; with Write having stored ItemId 7 under the key ItemId,
            // the next line restores 7 into ItemIdProperty.
            this.UseTime = stream.DeserializeString("UseTime");
            this.ItemId = stream.DeserializeInt("ItemId");
            this.ItemIntro = stream.DeserializeString("ItemIntro");
            this.ItemName = stream.DeserializeString("ItemName");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Writes exactly the four keys Read expects, in the same order.
            stream.SerializeString("UseTime", this.UseTime);
            stream.SerializeInt("ItemId", this.ItemId);
            stream.SerializeString("ItemIntro", this.ItemIntro);
            stream.SerializeString("ItemName", this.ItemName);
        }
        
        #region Serialization
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType typeof(void) lists GetData as a command with no parameter, matching
            // ExecuteGetData's empty signature.
            list.Add(new ViewModelCommandInfo("GetData", this.GetData){ParameterType = typeof(void)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // All five properties are registered, ItemIcon included, each with four false flags.
            list.Add(new ViewModelPropertyInfo(_UseTimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemIconProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ItemNameProperty, false, false, false, false));
        }
        #endregion
    }
}
