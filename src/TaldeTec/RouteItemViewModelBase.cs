/*
 * uFrame view model for one route entry, holding eight data properties (three ints, four strings,
 * one bool) and no commands. Each property has a P<T> reactive wrapper plus a plain accessor that
 * goes through the wrapper's Value, so none of them work until Bind has created the wrappers. Read
 * and Write store all eight by string key in the same order, and FillProperties registers them
 * with identical flags. RouteElementViewModelBase keeps these items in its RouteItems collection.
 */
using System.Collections.Generic;

using UnityEngine;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;




namespace TaldeTec {
    public class RouteItemViewModelBase : ViewModel {
        /// <summary>
        /// These backing fields stay null until Bind assigns them, and the public P&lt;T&gt;
        /// setters can also replace them from outside.
        /// </summary>
        private P<int> _RouteIdProperty;
        
        private P<int> _RouteTypeProperty;
        
        private P<string> _NameProperty;
        
        private P<string> _IntroProperty;
        
        private P<bool> _IsChooseProperty;
        
        private P<string> _TimeProperty;
        
        private P<string> _ProcessProperty;
        
        private P<int> _PlaceCountProperty;
        
        public RouteItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Represents the property for RouteId
        /// </summary>
        public virtual P<int> RouteIdProperty {
            get {
                return _RouteIdProperty;
            }
            set {
                _RouteIdProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for RouteType
        /// </summary>
        public virtual P<int> RouteTypeProperty {
            get {
                return _RouteTypeProperty;
            }
            set {
                _RouteTypeProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for Name
        /// </summary>
        public virtual P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for Intro
        /// </summary>
        public virtual P<string> IntroProperty {
            get {
                return _IntroProperty;
            }
            set {
                _IntroProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for IsChoose
        /// </summary>
        public virtual P<bool> IsChooseProperty {
            get {
                return _IsChooseProperty;
            }
            set {
                _IsChooseProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for Time
        /// </summary>
        public virtual P<string> TimeProperty {
            get {
                return _TimeProperty;
            }
            set {
                _TimeProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for Process
        /// </summary>
        public virtual P<string> ProcessProperty {
            get {
                return _ProcessProperty;
            }
            set {
                _ProcessProperty = value;
            }
        }
        
        /// <summary>
        /// Represents the property for PlaceCount
        /// </summary>
        public virtual P<int> PlaceCountProperty {
            get {
                return _PlaceCountProperty;
            }
            set {
                _PlaceCountProperty = value;
            }
        }
        
        /// <summary>
        /// Every plain accessor from here down dereferences its P&lt;T&gt; wrapper, so reading or
        /// assigning any of them before Bind throws NullReferenceException.
        /// </summary>
        public virtual int RouteId {
            get {
                return RouteIdProperty.Value;
            }
            set {
                RouteIdProperty.Value = value;
            }
        }
        
        public virtual int RouteType {
            get {
                return RouteTypeProperty.Value;
            }
            set {
                RouteTypeProperty.Value = value;
            }
        }
        
        public virtual string Name {
            get {
                return NameProperty.Value;
            }
            set {
                NameProperty.Value = value;
            }
        }
        
        public virtual string Intro {
            get {
                return IntroProperty.Value;
            }
            set {
                IntroProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Nothing in this class ties IsChoose across items, so each item keeps its own value
        /// independently of its siblings.
        /// </summary>
        public virtual bool IsChoose {
            get {
                return IsChooseProperty.Value;
            }
            set {
                IsChooseProperty.Value = value;
            }
        }
        
        public virtual string Time {
            get {
                return TimeProperty.Value;
            }
            set {
                TimeProperty.Value = value;
            }
        }
        
        public virtual string Process {
            get {
                return ProcessProperty.Value;
            }
            set {
                ProcessProperty.Value = value;
            }
        }
        
        /// <summary>
        /// PlaceCount has no range check here, so any int value, including a negative one, is
        /// stored as given.
        /// </summary>
        public virtual int PlaceCount {
            get {
                return PlaceCountProperty.Value;
            }
            set {
                PlaceCountProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Only data properties are created, with no Signal fields, which matches the empty
        /// FillCommands below. A second call replaces all eight wrappers, so stored values and
        /// anything attached to the old wrappers are left behind.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // data
            this._RouteIdProperty = new P<int>(this, "RouteId");
            this._RouteTypeProperty = new P<int>(this, "RouteType");
            this._NameProperty = new P<string>(this, "Name");
            this._IntroProperty = new P<string>(this, "Intro");
            this._IsChooseProperty = new P<bool>(this, "IsChoose");
            this._TimeProperty = new P<string>(this, "Time");
            this._ProcessProperty = new P<string>(this, "Process");
            this._PlaceCountProperty = new P<int>(this, "PlaceCount");
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // Keys are looked up by name, and each value passes through its virtual public setter,
            // so a subclass override of a setter runs during loading.
            this.RouteId = stream.DeserializeInt("RouteId");
            this.RouteType = stream.DeserializeInt("RouteType");
            this.Name = stream.DeserializeString("Name");
            this.Intro = stream.DeserializeString("Intro");
            this.IsChoose = stream.DeserializeBool("IsChoose");
            // Time and Process are plain strings, so no parsing or validation happens here and
            // whatever text was written is restored.
            this.Time = stream.DeserializeString("Time");
            this.Process = stream.DeserializeString("Process");
            this.PlaceCount = stream.DeserializeInt("PlaceCount");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Writes the same eight keys that Read expects, so adding a property means extending
            // Bind, Read, Write and FillProperties together.
            stream.SerializeInt("RouteId", this.RouteId);
            stream.SerializeInt("RouteType", this.RouteType);
            stream.SerializeString("Name", this.Name);
            stream.SerializeString("Intro", this.Intro);
            stream.SerializeBool("IsChoose", this.IsChoose);
            stream.SerializeString("Time", this.Time);
            stream.SerializeString("Process", this.Process);
            stream.SerializeInt("PlaceCount", this.PlaceCount);
        }
        
        /// <summary>
        /// Adds nothing beyond the base list, because this view model has no commands.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            // All eight entries use the same four false flags, unlike the RouteItems collection
            // entry in RouteElementViewModelBase.
            list.Add(new ViewModelPropertyInfo(this._RouteIdProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._RouteTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._NameProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IntroProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsChooseProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TimeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._ProcessProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PlaceCountProperty, false, false, false, false));
        }
    }
}
