/*
 * Holds one figure entry shown for a set meal: an obtained flag, an icon name, a Unity Vector2
 * position and two integer ids. Bind creates a named backing object for each of the five values,
 * and each typed property reads or writes that object's Value. Read and Write move the five values
 * to or from a serializer stream under the same names Bind uses. FillProperties lists the five
 * objects for the framework, and the class declares no commands. Any typed access, Read or Write
 * made before Bind finds null backing objects and throws.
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
    public class SetMealShowFigureItemViewModelBase : ViewModel {
        
        private P<bool> _IsObtainProperty;
        
        private P<string> _IconNameProperty;
        
        /// <summary>
        /// Holds a UnityEngine.Vector2, so the position is two floats. Read and Write use the
        /// stream's Vector2 methods for it rather than the int or string ones.
        /// </summary>
        private P<Vector2> _PosProperty;
        
        private P<int> _ExploreIdProperty;
        
        private P<int> _FigureIdProperty;
        
        public SetMealShowFigureItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual P<bool> IsObtainProperty {
            get {
                return this._IsObtainProperty;
            }
            set {
                this._IsObtainProperty = value;
            }
        }
        
        public virtual P<string> IconNameProperty {
            get {
                return this._IconNameProperty;
            }
            set {
                this._IconNameProperty = value;
            }
        }
        
        /// <summary>
        /// Settable so a caller can swap the backing object; a later Bind replaces it again.
        /// </summary>
        public virtual P<Vector2> PosProperty {
            get {
                return this._PosProperty;
            }
            set {
                this._PosProperty = value;
            }
        }
        
        public virtual P<int> ExploreIdProperty {
            get {
                return this._ExploreIdProperty;
            }
            set {
                this._ExploreIdProperty = value;
            }
        }
        
        public virtual P<int> FigureIdProperty {
            get {
                return this._FigureIdProperty;
            }
            set {
                this._FigureIdProperty = value;
            }
        }
        
        public virtual bool IsObtain {
            get {
                return this.IsObtainProperty.Value;
            }
            set {
                this.IsObtainProperty.Value = value;
            }
        }
        
        public virtual string IconName {
            get {
                return this.IconNameProperty.Value;
            }
            set {
                this.IconNameProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Because Vector2 is a struct, a caller gets a copy. Changing its x or y does not update
        /// the stored value; only assigning a whole new Vector2 through this setter does.
        /// </summary>
        public virtual Vector2 Pos {
            get {
                return this.PosProperty.Value;
            }
            set {
                this.PosProperty.Value = value;
            }
        }
        
        public virtual int ExploreId {
            get {
                return this.ExploreIdProperty.Value;
            }
            set {
                this.ExploreIdProperty.Value = value;
            }
        }
        
        public virtual int FigureId {
            get {
                return this.FigureIdProperty.Value;
            }
            set {
                this.FigureIdProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates the five backing objects. Their name strings match
        /// the keys used by Read and Write. Calling Bind again discards the earlier objects along
        /// with the values held in them.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this._IsObtainProperty = new P<bool>(this, "IsObtain");
            this._IconNameProperty = new P<string>(this, "IconName");
            this._PosProperty = new P<Vector2>(this, "Pos");
            this._ExploreIdProperty = new P<int>(this, "ExploreId");
            this._FigureIdProperty = new P<int>(this, "FigureId");
        }
        
        /// <summary>
        /// Assigns through the typed setters, so Bind must already have created the backing
        /// objects. The five keys must equal those in Write for a saved entry to round-trip.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.IsObtain = stream.DeserializeBool("IsObtain");
            this.IconName = stream.DeserializeString("IconName");
            this.Pos = stream.DeserializeVector2("Pos");
            this.ExploreId = stream.DeserializeInt("ExploreId");
            this.FigureId = stream.DeserializeInt("FigureId");
        }
        
        /// <summary>
        /// Writes the same five keys in the same order as Read; a position such as (3.5, -2) is
        /// stored as one Vector2 entry under "Pos".
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("IsObtain", this.IsObtain);
            stream.SerializeString("IconName", this.IconName);
            stream.SerializeVector2("Pos", this.Pos);
            stream.SerializeInt("ExploreId", this.ExploreId);
            stream.SerializeInt("FigureId", this.FigureId);
        }
        
        /// <summary>
        /// Declares no commands beyond the base class's.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        /// <summary>
        /// Appends the five current backing objects after the base entries, each with all four
        /// flags false, like the scalar values of the other view models here.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._IsObtainProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IconNameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PosProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ExploreIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._FigureIdProperty, false, false, false, false));
        }
    }
}
