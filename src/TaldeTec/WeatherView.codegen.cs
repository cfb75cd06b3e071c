/*
 * Defines the weather view model's state: seven observable values (temperature, a refresh flag,
 * wind direction, humidity, an integer weather type, weather text and wind power), a collection of
 * forecast-row models, and a RefreshData command signal. Bind creates every property holder, the
 * collection and the signal, so it must run before any plain accessor, Read, Write or
 * FillProperties is used. Read and Write move the seven values by name through a serializer stream
 * and include the forecasts only on deep serialization, while FillCommands and FillProperties
 * register the same members for the framework.
 */
namespace TaldeTec {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.Views;
    using uFrame.MVVM.ViewModels;
    using uFrame.Kernel.Serialization;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    
    
    public class WeatherViewModelBase : ViewModel {
        
        /// <summary>
        /// Backing observable holders; each stays null until Bind creates it.
        /// </summary>
        private P<string> _TemperatureProperty;
        
        private P<bool> _IsRefreshViewProperty;
        
        private P<string> _WindDirectionProperty;
        
        private P<string> _HumidityProperty;
        
        private P<int> _WeatherTypeProperty;
        
        private P<string> _WeatherProperty;
        
        private P<string> _WindpowerProperty;
        
        /// <summary>
        /// Forecast row models; WeatherView reads them one per row by index.
        /// </summary>
        private ModelCollection<WeatherItemViewModel> _Forecasts;
        
        /// <summary>
        /// Signal carrying RefreshDataCommand instances; ExecuteRefreshData pushes a new command
        /// into it.
        /// </summary>
        private Signal<RefreshDataCommand> _RefreshData;
        
        public WeatherViewModelBase(IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        /// <summary>
        /// Replacing a holder through this setter discards the one Bind created; the plain accessor
        /// below then reads and writes the new holder.
        /// </summary>
        public virtual P<string> TemperatureProperty {
            get {
                return this._TemperatureProperty;
            }
            set {
                this._TemperatureProperty = value;
            }
        }
        
        public virtual P<bool> IsRefreshViewProperty {
            get {
                return this._IsRefreshViewProperty;
            }
            set {
                this._IsRefreshViewProperty = value;
            }
        }
        
        public virtual P<string> WindDirectionProperty {
            get {
                return this._WindDirectionProperty;
            }
            set {
                this._WindDirectionProperty = value;
            }
        }
        
        public virtual P<string> HumidityProperty {
            get {
                return this._HumidityProperty;
            }
            set {
                this._HumidityProperty = value;
            }
        }
        
        public virtual P<int> WeatherTypeProperty {
            get {
                return this._WeatherTypeProperty;
            }
            set {
                this._WeatherTypeProperty = value;
            }
        }
        
        public virtual P<string> WeatherProperty {
            get {
                return this._WeatherProperty;
            }
            set {
                this._WeatherProperty = value;
            }
        }
        
        public virtual P<string> WindpowerProperty {
            get {
                return this._WindpowerProperty;
            }
            set {
                this._WindpowerProperty = value;
            }
        }
        
        /// <summary>
        /// Plain accessors read and write the holder's Value, so they throw NullReferenceException
        /// if called before Bind has created the holder.
        /// </summary>
        public virtual string Temperature {
            get {
                return this.TemperatureProperty.Value;
            }
            set {
                this.TemperatureProperty.Value = value;
            }
        }
        
        public virtual bool IsRefreshView {
            get {
                return this.IsRefreshViewProperty.Value;
            }
            set {
                this.IsRefreshViewProperty.Value = value;
            }
        }
        
        public virtual string WindDirection {
            get {
                return this.WindDirectionProperty.Value;
            }
            set {
                this.WindDirectionProperty.Value = value;
            }
        }
        
        public virtual string Humidity {
            get {
                return this.HumidityProperty.Value;
            }
            set {
                this.HumidityProperty.Value = value;
            }
        }
        
        public virtual int WeatherType {
            get {
                return this.WeatherTypeProperty.Value;
            }
            set {
                this.WeatherTypeProperty.Value = value;
            }
        }
        
        public virtual string Weather {
            get {
                return this.WeatherProperty.Value;
            }
            set {
                this.WeatherProperty.Value = value;
            }
        }
        
        public virtual string Windpower {
            get {
                return this.WindpowerProperty.Value;
            }
            set {
                this.WindpowerProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the values, the collection has no Value wrapper; callers add and remove rows on
        /// it directly.
        /// </summary>
        public virtual ModelCollection<WeatherItemViewModel> Forecasts {
            get {
                return this._Forecasts;
            }
            set {
                this._Forecasts = value;
            }
        }
        
        public virtual Signal<RefreshDataCommand> RefreshData {
            get {
                return this._RefreshData;
            }
            set {
                this._RefreshData = value;
            }
        }
        
        /// <summary>
        /// Calls base.Bind first, then creates the signal, each property holder with its name
        /// string and the collection; the name strings match the keys used in Read and Write.
        /// Running Bind again replaces every holder, dropping earlier values.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.RefreshData = new Signal<RefreshDataCommand>(this);
            this._TemperatureProperty = new P<string>(this, "Temperature");
            this._IsRefreshViewProperty = new P<bool>(this, "IsRefreshView");
            this._WindDirectionProperty = new P<string>(this, "WindDirection");
            this._HumidityProperty = new P<string>(this, "Humidity");
            this._WeatherTypeProperty = new P<int>(this, "WeatherType");
            this._WeatherProperty = new P<string>(this, "Weather");
            this._WindpowerProperty = new P<string>(this, "Windpower");
            this._Forecasts = new ModelCollection<WeatherItemViewModel>(this, "Forecasts");
        }
        
        /// <summary>
        /// Sends a fresh command without setting Sender; the WeatherViewBase overloads set Sender
        /// to the model before sending.
        /// </summary>
        public virtual void ExecuteRefreshData() {
            this.RefreshData.OnNext(new RefreshDataCommand());
        }
        
        /// <summary>
        /// Calls the base first and reads each value under the same key Write uses; the keys on
        /// both sides must match for values to round-trip.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Temperature = stream.DeserializeString("Temperature");
            this.IsRefreshView = stream.DeserializeBool("IsRefreshView");
            this.WindDirection = stream.DeserializeString("WindDirection");
            this.Humidity = stream.DeserializeString("Humidity");
            this.WeatherType = stream.DeserializeInt("WeatherType");
            this.Weather = stream.DeserializeString("Weather");
            this.Windpower = stream.DeserializeString("Windpower");
            // Forecasts are read only on deep serialization; the list is cleared first so loaded
            // rows replace, not append to, the current ones. On a shallow read the existing rows
            // stay as they are.
            if (stream.DeepSerialize) {
                this.Forecasts.Clear();
                this.Forecasts.AddRange(stream.DeserializeObjectArray < WeatherItemViewModel>("Forecasts"));
            }
        }
        
        /// <summary>
        /// Mirrors Read: calls the base, then writes the seven values under the same keys in the
        /// same order.
        /// </summary>
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeString("Temperature", this.Temperature);
            stream.SerializeBool("IsRefreshView", this.IsRefreshView);
            stream.SerializeString("WindDirection", this.WindDirection);
            stream.SerializeString("Humidity", this.Humidity);
            stream.SerializeInt("WeatherType", this.WeatherType);
            stream.SerializeString("Weather", this.Weather);
            stream.SerializeString("Windpower", this.Windpower);
            // Rows are written only on deep serialization, matching the condition in Read.
            if (stream.DeepSerialize) {
                stream.SerializeArray < WeatherItemViewModel>("Forecasts", this.Forecasts);
            }
        }
        
        /// <summary>
        /// Adds RefreshData under the name "RefreshData" with ParameterType typeof(void), after the
        /// base entries.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("RefreshData", this.RefreshData) {
                        ParameterType = typeof(void)});
        }
        
        /// <summary>
        /// Adds the base entries, then each property holder in declaration order; only the
        /// Forecasts entry passes true for the first two flags.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._TemperatureProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._IsRefreshViewProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WindDirectionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._HumidityProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WeatherTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WeatherProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._WindpowerProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._Forecasts, true, true, false, false));
        }
    }
}
