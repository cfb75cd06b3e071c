/*
 * Declares two view-model bases on the uFrame MVVM kernel, plus one concrete subclass, that hold
 * reactive state for a view. Each keeps its values in P<T> property objects and ModelCollection
 * lists, exposes plain get/set wrappers over them, and offers a Signal that carries a command
 * message to subscribers. Bind must run before anything else, because it creates every property,
 * collection and signal object that the wrappers, Read, Write and the Fill methods then use. Read
 * and Write move the same named values to and from an ISerializerStream, and the Fill methods list
 * each property and command for the framework.
 */
namespace TaldeTec
{
    using System.Collections.Generic;
    using UniRx;
    using uFrame.Kernel;
    using uFrame.Kernel.Serialization;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    
    /// <summary>
    /// Holds a bool flag and a string for a view, two child view-model collections and one command
    /// signal that takes no parameter.
    /// </summary>
    public class BoatTicketViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        /// <summary>
        /// Stays null until Bind runs, so the Refresh wrapper fails with a NullReferenceException
        /// if used before then.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<bool> _RefreshProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        /// <summary>
        /// Child view models held by this view model; they are written and read with the stream
        /// only when it is in deep mode.
        /// </summary>
        private uFrame.MVVM.ViewModels.ModelCollection<BoatTicketQueryKeyViewModel> _BoatTicketQueryKeys;
        
        private uFrame.MVVM.ViewModels.ModelCollection<BoatTicketItemViewModel> _BoatTicketItems;
        
        /// <summary>
        /// Command channel that ExecuteChooseFlightNumber pushes into; whatever subscribes to it
        /// elsewhere does the actual work.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<ChooseFlightNumberCommand> _ChooseFlightNumber;
        
        /// <summary>
        /// Only forwards the event aggregator to the base class; no property object exists yet, so
        /// Bind is still required.
        /// </summary>
        public BoatTicketViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Returns the reactive property object itself, so callers can subscribe to changes rather
        /// than only read the current value.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.P<bool> RefreshProperty {
            get {
                return _RefreshProperty;
            }
            set {
                _RefreshProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        /// <summary>
        /// Reads and writes through RefreshProperty.Value, so setting it goes through the
        /// P&lt;bool&gt; object rather than a plain field.
        /// </summary>
        public virtual bool Refresh {
            get {
                return RefreshProperty.Value;
            }
            set {
                RefreshProperty.Value = value;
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
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<BoatTicketQueryKeyViewModel> BoatTicketQueryKeys {
            get {
                return _BoatTicketQueryKeys;
            }
            set {
                _BoatTicketQueryKeys = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.ModelCollection<BoatTicketItemViewModel> BoatTicketItems {
            get {
                return _BoatTicketItems;
            }
            set {
                _BoatTicketItems = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.Signal<ChooseFlightNumberCommand> ChooseFlightNumber {
            get {
                return _ChooseFlightNumber;
            }
            set {
                _ChooseFlightNumber = value;
            }
        }
        
        /// <summary>
        /// Runs the base binding first, then creates the signal, both properties and both
        /// collections, each tied to this view model and named with the same key that Read and
        /// Write use.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Goes through the virtual ChooseFlightNumber setter, unlike the lines below that
            // assign the backing fields directly, so a subclass that overrides that setter sees
            // this assignment.
            ChooseFlightNumber = new uFrame.MVVM.ViewModels.Signal<ChooseFlightNumberCommand>(this);
            _RefreshProperty = new uFrame.MVVM.ViewModels.P<bool>(this, "Refresh");
            _NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            _BoatTicketQueryKeys = new uFrame.MVVM.ViewModels.ModelCollection<BoatTicketQueryKeyViewModel>(this, "BoatTicketQueryKeys");
            _BoatTicketItems = new uFrame.MVVM.ViewModels.ModelCollection<BoatTicketItemViewModel>(this, "BoatTicketItems");
        }
        
        /// <summary>
        /// Sends a new, empty ChooseFlightNumberCommand to the signal's subscribers; the command
        /// carries no data of its own.
        /// </summary>
        public virtual void ExecuteChooseFlightNumber() {
            ChooseFlightNumber.OnNext(new ChooseFlightNumberCommand());
        }
        
        /// <summary>
        /// Restores state in the same key order that Write uses. Both scalars are always read,
        /// while the two collections are touched only when the stream is in deep mode.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.Refresh = stream.DeserializeBool("Refresh");
            this.Name = stream.DeserializeString("Name");
            // In shallow mode the collections keep whatever items they already hold, because this
            // block and the next are skipped.
            if ((stream.DeepSerialize == true)) {
                // Clearing before AddRange replaces the contents instead of appending. For
                // example, three stored items read into a collection that held two leave exactly
                // three.
                this.BoatTicketQueryKeys.Clear();
                this.BoatTicketQueryKeys.AddRange(stream.DeserializeObjectArray<BoatTicketQueryKeyViewModel>("BoatTicketQueryKeys"));
            }
            if ((stream.DeepSerialize == true)) {
                this.BoatTicketItems.Clear();
                this.BoatTicketItems.AddRange(stream.DeserializeObjectArray<BoatTicketItemViewModel>("BoatTicketItems"));
            }
        }
        
        /// <summary>
        /// Writes the two scalars under the keys "Refresh" and "Name", and the two collections only
        /// in deep mode. A key that is renamed here must also be renamed in Read, or that value
        /// comes back missing.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Refresh", Refresh);
            stream.SerializeString("Name", Name);
            // Each collection is written as an array of child view models, which Read rebuilds
            // with DeserializeObjectArray.
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray<BoatTicketQueryKeyViewModel>("BoatTicketQueryKeys", this.BoatTicketQueryKeys);
            }
            if ((stream.DeepSerialize == true)) {
                stream.SerializeArray<BoatTicketItemViewModel>("BoatTicketItems", this.BoatTicketItems);
            }
        }
        
        /// <summary>
        /// Registers the signal under the name "ChooseFlightNumber" with a void parameter type,
        /// matching ExecuteChooseFlightNumber, which sends a command without arguments.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("ChooseFlightNumber", ChooseFlightNumber) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Describes each property for the framework. The two scalars get all-false flags, while
        /// the two collections have their first two flags set to true.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_RefreshProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BoatTicketQueryKeys, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_BoatTicketItems, true, true, false, false));
        }
    }
    
    /// <summary>
    /// Holds ten independent scalar values for a view (nine strings and one int) and one command
    /// signal named Refresh. Unlike the other base class, here Refresh is a command rather than a
    /// bool property, and no collections are held, so Read and Write do not depend on deep mode.
    /// </summary>
    public class HotelGuiViewModelBase : uFrame.MVVM.ViewModels.ViewModel {
        
        private uFrame.MVVM.ViewModels.P<string> _ShopTimeProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _NameProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelLabelProperty;
        
        /// <summary>
        /// The only non-string value in this class, serialized with SerializeInt and DeserializeInt
        /// instead of the string calls.
        /// </summary>
        private uFrame.MVVM.ViewModels.P<int> _HotelIdProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _PhoneProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _HotelServicesProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SiteProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _ContentPicturesProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _SumProperty;
        
        private uFrame.MVVM.ViewModels.P<string> _PayProperty;
        
        /// <summary>
        /// Stays null until Bind runs, so calling ExecuteRefresh before binding fails when it
        /// reaches OnNext.
        /// </summary>
        private uFrame.MVVM.ViewModels.Signal<RefreshCommand> _Refresh;
        
        /// <summary>
        /// Only forwards the event aggregator; the property objects are created later in Bind.
        /// </summary>
        public HotelGuiViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ShopTimeProperty {
            get {
                return _ShopTimeProperty;
            }
            set {
                _ShopTimeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> NameProperty {
            get {
                return _NameProperty;
            }
            set {
                _NameProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelLabelProperty {
            get {
                return _HotelLabelProperty;
            }
            set {
                _HotelLabelProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<int> HotelIdProperty {
            get {
                return _HotelIdProperty;
            }
            set {
                _HotelIdProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PhoneProperty {
            get {
                return _PhoneProperty;
            }
            set {
                _PhoneProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> HotelServicesProperty {
            get {
                return _HotelServicesProperty;
            }
            set {
                _HotelServicesProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SiteProperty {
            get {
                return _SiteProperty;
            }
            set {
                _SiteProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> ContentPicturesProperty {
            get {
                return _ContentPicturesProperty;
            }
            set {
                _ContentPicturesProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> SumProperty {
            get {
                return _SumProperty;
            }
            set {
                _SumProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.ViewModels.P<string> PayProperty {
            get {
                return _PayProperty;
            }
            set {
                _PayProperty = value;
            }
        }
        
        /// <summary>
        /// Each plain wrapper from here down reads and writes the Value of its P&lt;T&gt; object,
        /// so it depends on Bind having created that object.
        /// </summary>
        public virtual string ShopTime {
            get {
                return ShopTimeProperty.Value;
            }
            set {
                ShopTimeProperty.Value = value;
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
        
        public virtual string HotelLabel {
            get {
                return HotelLabelProperty.Value;
            }
            set {
                HotelLabelProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Holds an int, so an unset value reads as whatever the P&lt;int&gt; object starts with
        /// rather than null.
        /// </summary>
        public virtual int HotelId {
            get {
                return HotelIdProperty.Value;
            }
            set {
                HotelIdProperty.Value = value;
            }
        }
        
        public virtual string Phone {
            get {
                return PhoneProperty.Value;
            }
            set {
                PhoneProperty.Value = value;
            }
        }
        
        public virtual string HotelServices {
            get {
                return HotelServicesProperty.Value;
            }
            set {
                HotelServicesProperty.Value = value;
            }
        }
        
        public virtual string Site {
            get {
                return SiteProperty.Value;
            }
            set {
                SiteProperty.Value = value;
            }
        }
        
        public virtual string ContentPictures {
            get {
                return ContentPicturesProperty.Value;
            }
            set {
                ContentPicturesProperty.Value = value;
            }
        }
        
        public virtual string Sum {
            get {
                return SumProperty.Value;
            }
            set {
                SumProperty.Value = value;
            }
        }
        
        public virtual string Pay {
            get {
                return PayProperty.Value;
            }
            set {
                PayProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Signal for a command with no parameter; despite the name, it has no link to any bool
        /// flag in this class.
        /// </summary>
        public virtual uFrame.MVVM.ViewModels.Signal<RefreshCommand> Refresh {
            get {
                return _Refresh;
            }
            set {
                _Refresh = value;
            }
        }
        
        /// <summary>
        /// Creates the signal and all ten properties after the base binding. Each string name
        /// passed here matches the key used in Read and Write.
        /// </summary>
        public override void Bind() {
            base.Bind();
            Refresh = new uFrame.MVVM.ViewModels.Signal<RefreshCommand>(this);
            _ShopTimeProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ShopTime");
            _NameProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Name");
            _HotelLabelProperty = new uFrame.MVVM.ViewModels.P<string>(this, "HotelLabel");
            _HotelIdProperty = new uFrame.MVVM.ViewModels.P<int>(this, "HotelId");
            _PhoneProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Phone");
            _HotelServicesProperty = new uFrame.MVVM.ViewModels.P<string>(this, "HotelServices");
            _SiteProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Site");
            _ContentPicturesProperty = new uFrame.MVVM.ViewModels.P<string>(this, "ContentPictures");
            _SumProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Sum");
            _PayProperty = new uFrame.MVVM.ViewModels.P<string>(this, "Pay");
        }
        
        /// <summary>
        /// Pushes a new RefreshCommand to whatever subscribes to the Refresh signal; this class
        /// does not act on it itself.
        /// </summary>
        public virtual void ExecuteRefresh() {
            Refresh.OnNext(new RefreshCommand());
        }
        
        /// <summary>
        /// Reads all ten values unconditionally, in the same order and under the same keys that
        /// Write emits.
        /// </summary>
        public override void Read(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Read(stream);
            this.ShopTime = stream.DeserializeString("ShopTime");
            this.Name = stream.DeserializeString("Name");
            this.HotelLabel = stream.DeserializeString("HotelLabel");
            // The key must stay matched with SerializeInt in Write, since the value is read back
            // as an int rather than a string.
            this.HotelId = stream.DeserializeInt("HotelId");
            this.Phone = stream.DeserializeString("Phone");
            this.HotelServices = stream.DeserializeString("HotelServices");
            this.Site = stream.DeserializeString("Site");
            this.ContentPictures = stream.DeserializeString("ContentPictures");
            this.Sum = stream.DeserializeString("Sum");
            this.Pay = stream.DeserializeString("Pay");
        }
        
        /// <summary>
        /// Writes every value on each call, with no deep-mode branch, because this class holds no
        /// child view models.
        /// </summary>
        public override void Write(uFrame.Kernel.Serialization.ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("ShopTime", ShopTime);
            stream.SerializeString("Name", Name);
            stream.SerializeString("HotelLabel", HotelLabel);
            stream.SerializeInt("HotelId", HotelId);
            stream.SerializeString("Phone", Phone);
            stream.SerializeString("HotelServices", HotelServices);
            stream.SerializeString("Site", Site);
            stream.SerializeString("ContentPictures", ContentPictures);
            stream.SerializeString("Sum", Sum);
            stream.SerializeString("Pay", Pay);
        }
        
        /// <summary>
        /// Registers the Refresh signal by name with a void parameter type, matching
        /// ExecuteRefresh.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelCommandInfo("Refresh", Refresh) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Lists all ten scalar properties with all-false flags, in the same order as Bind creates
        /// them.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModels.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ShopTimeProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_NameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HotelLabelProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HotelIdProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PhoneProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_HotelServicesProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SiteProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_ContentPicturesProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_SumProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModels.ViewModelPropertyInfo(_PayProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// Concrete type that adds nothing yet and only passes the aggregator up. Behaviour specific to
    /// the view can be added here without touching the base.
    /// </summary>
    public class HotelGuiViewModel : HotelGuiViewModelBase {
        
        public HotelGuiViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
