/*
 * Holds the display data for one item of a figure set meal: three strings (name, detail icon name,
 * cover) and three integers (figure count, complete count, set meal id). Bind creates a backing
 * object for each value, and each plain-typed property reads and writes through that object's
 * Value. Read and Write copy each value to or from a serializer stream under the same key string
 * that Bind gives the object. FillProperties lists all six objects for the framework, and the
 * class declares no commands. Bind has to run before any typed accessor, Read or Write, because
 * those go through the backing objects.
 */
using UnityEngine;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.Json;
using uFrame.Kernel.Serialization;
namespace TaldeTec{ 
    public class FigureSetMealItemViewModelBase : ViewModel {
        
        /// <summary>
        /// The constructor leaves this unset, so only Bind or the NameProperty setter assigns it;
        /// the other five backing fields below follow the same rule.
        /// </summary>
        private P<string> _NameProperty;
        
        private P<int> _FigureNumProperty;
        
        private P<string> _DetailIconNameProperty;
        
        private P<string> _CoverProperty;
        
        private P<int> _CompleteNumProperty;
        
        private P<int> _SetMealIdProperty;
        
        public FigureSetMealItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Exposes the backing object itself so a caller can swap it out. A later Bind overwrites
        /// any object set here, and Name then works on whichever object is current.
        /// </summary>
        public virtual P<string> NameProperty {
            get {
                return this._NameProperty;
            }
            set {
                this._NameProperty = value;
            }
        }
        
        public virtual P<int> FigureNumProperty {
            get {
                return this._FigureNumProperty;
            }
            set {
                this._FigureNumProperty = value;
            }
        }
        
        public virtual P<string> DetailIconNameProperty {
            get {
                return this._DetailIconNameProperty;
            }
            set {
                this._DetailIconNameProperty = value;
            }
        }
        
        public virtual P<string> CoverProperty {
            get {
                return this._CoverProperty;
            }
            set {
                this._CoverProperty = value;
            }
        }
        
        public virtual P<int> CompleteNumProperty {
            get {
                return this._CompleteNumProperty;
            }
            set {
                this._CompleteNumProperty = value;
            }
        }
        
        public virtual P<int> SetMealIdProperty {
            get {
                return this._SetMealIdProperty;
            }
            set {
                this._SetMealIdProperty = value;
            }
        }
        
        /// <summary>
        /// Goes through NameProperty.Value, so it throws NullReferenceException while NameProperty
        /// is still null, for example before Bind has run. The five typed accessors below behave
        /// the same way with their own backing objects.
        /// </summary>
        public virtual string Name {
            get {
                return this.NameProperty.Value;
            }
            set {
                this.NameProperty.Value = value;
            }
        }
        
        public virtual int FigureNum {
            get {
                return this.FigureNumProperty.Value;
            }
            set {
                this.FigureNumProperty.Value = value;
            }
        }
        
        public virtual string DetailIconName {
            get {
                return this.DetailIconNameProperty.Value;
            }
            set {
                this.DetailIconNameProperty.Value = value;
            }
        }
        
        public virtual string Cover {
            get {
                return this.CoverProperty.Value;
            }
            set {
                this.CoverProperty.Value = value;
            }
        }
        
        public virtual int CompleteNum {
            get {
                return this.CompleteNumProperty.Value;
            }
            set {
                this.CompleteNumProperty.Value = value;
            }
        }
        
        public virtual int SetMealId {
            get {
                return this.SetMealIdProperty.Value;
            }
            set {
                this.SetMealIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates a fresh backing object for each value, with this
        /// view model as owner and a name string equal to the serialization key. Running Bind again
        /// replaces every earlier object, so values held in those objects are no longer reached
        /// through these properties.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._NameProperty = new P<string>(this, "Name");
            this._FigureNumProperty = new P<int>(this, "FigureNum");
            this._DetailIconNameProperty = new P<string>(this, "DetailIconName");
            this._CoverProperty = new P<string>(this, "Cover");
            this._CompleteNumProperty = new P<int>(this, "CompleteNum");
            this._SetMealIdProperty = new P<int>(this, "SetMealId");
        }
        
        /// <summary>
        /// Reads the same six keys that Write stores and assigns them through the typed setters,
        /// which need the backing objects from Bind.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Name = stream.DeserializeString("Name");
            this.FigureNum = stream.DeserializeInt("FigureNum");
            this.DetailIconName = stream.DeserializeString("DetailIconName");
            this.Cover = stream.DeserializeString("Cover");
            this.CompleteNum = stream.DeserializeInt("CompleteNum");
            this.SetMealId = stream.DeserializeInt("SetMealId");
        }
        
        /// <summary>
        /// Each key must match the one Read expects. Renaming a key in only one of the two methods
        /// means saved data no longer comes back into that property.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Name", this.Name);
            stream.SerializeInt("FigureNum", this.FigureNum);
            stream.SerializeString("DetailIconName", this.DetailIconName);
            stream.SerializeString("Cover", this.Cover);
            stream.SerializeInt("CompleteNum", this.CompleteNum);
            stream.SerializeInt("SetMealId", this.SetMealId);
        }
        
        /// <summary>
        /// Registers no commands beyond the base class's.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Appends the six current backing objects after the base entries, each with all four flags
        /// false. These are null if Bind has not run and nothing was set through the property
        /// setters.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._DetailIconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CoverProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CompleteNumProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SetMealIdProperty, false, false, false, false));
        }
    }
}
