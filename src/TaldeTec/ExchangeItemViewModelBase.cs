/*
 * Holds five reactive values for an exchangeable item: icon name, exchange flag, name, type and
 * id. Each value is wrapped in a P<T> that Bind creates, and each is exposed both as the wrapper
 * and as a plain value. Read and Write move the same five values to and from a serializer stream
 * under matching keys. FillProperties lists the wrappers for the framework, and no commands are
 * added. Bind has to run before the plain value accessors, Read or Write, because the wrappers are
 * null until then.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Views;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;


namespace TaldeTec {
    // <summary>
    // Simple item for exchangeing.
    // </summary>
    public class ExchangeItemViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Backing wrapper fields. They stay null until Bind assigns them, and the plain accessors
        /// below read through them.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<string> _IconNameProperty;
        
        private uFrame.MVVM.ViewModels.P<bool> _IsExchangeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _TypeProperty;
        
        private uFrame.MVVM.ViewModels.P<int> _IdProperty;
        
        /// <summary>
        /// Only hands the event aggregator to the base. None of the five wrappers exists when the
        /// constructor ends.
        /// </summary>
        public ExchangeItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// The setter replaces the whole wrapper rather than its value. Code that kept the old
        /// wrapper still holds that old object. FillProperties reports whichever wrapper the field
        /// holds at the moment it runs.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<string> IconNameProperty {
            get {
                return this._IconNameProperty;
            }
            set {
                this._IconNameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<bool> IsExchangeProperty {
            get {
                return this._IsExchangeProperty;
            }
            set {
                this._IsExchangeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
            get {
                return this._NameProperty;
            }
            set {
                this._NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> TypeProperty {
            get {
                return this._TypeProperty;
            }
            set {
                this._TypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> IdProperty {
            get {
                return this._IdProperty;
            }
            set {
                this._IdProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes Value on the wrapper, so the change goes through P&lt;T&gt; rather than
        /// a plain field. Before Bind the wrapper is null, and any use throws
        /// NullReferenceException.
        /// </summary>
        public virtual string IconName {
            get {
                return this.IconNameProperty.Value;
            }
            set {
                this.IconNameProperty.Value = value;
            }
        }
        
        public virtual bool IsExchange {
            get {
                return this.IsExchangeProperty.Value;
            }
            set {
                this.IsExchangeProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return this.NameProperty.Value;
            }
            set {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual int Type {
            get {
                return this.TypeProperty.Value;
            }
            set {
                this.TypeProperty.Value = value;
            }
        }
        
        public virtual int Id {
            get {
                return this.IdProperty.Value;
            }
            set {
                this.IdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Runs base.Bind first, then creates each wrapper under a name that matches its serializer
        /// key in Read and Write. Calling Bind again swaps in five fresh wrappers and drops the old
        /// ones.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._IconNameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "IconName");
            this._IsExchangeProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "IsExchange");
            this._NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            this._TypeProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Type");
            this._IdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "Id");
        }
        
        /// <summary>
        /// Reads the keys in the same order Write uses, after the base data. Each value goes
        /// through the plain setter, so the existing wrappers get new values instead of being
        /// replaced.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.IconName = stream.DeserializeString("IconName");
            this.IsExchange = stream.DeserializeBool("IsExchange");
            this.Name = stream.DeserializeString("Name");
            this.Type = stream.DeserializeInt("Type");
            this.Id = stream.DeserializeInt("Id");
        }
        
        /// <summary>
        /// Writes the base data first, then IconName, IsExchange, Name, Type and Id, so Read can
        /// restore them in that same order.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeBool("IsExchange", this.IsExchange);
            stream.SerializeString("Name", this.Name);
            stream.SerializeInt("Type", this.Type);
            stream.SerializeInt("Id", this.Id);
        }
        
        /// <summary>
        /// Adds nothing beyond the base list, because this item has no commands of its own.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Registers all five wrappers with the same four false flags, in the order Bind creates
        /// them. If this runs before Bind, the entries hold null wrappers.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IconNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IsExchangeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_TypeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_IdProperty, false, false, false, false));
        }
    }
}
