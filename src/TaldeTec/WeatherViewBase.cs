/*
 * Base view for the weather panel, tied to a WeatherViewModel. Hidden serialized fields hold
 * starting values that InitializeViewModel copies into the model, Text references and
 * only-when-changed flags configure each binding, and the _Bind toggles switch each binding on or
 * off. Bind then links the text values to their Text components and routes IsRefreshView and
 * WeatherType changes to overridable handlers, which WeatherView uses for the refresh. The
 * ExecuteRefreshData overloads stamp the model as Sender before sending the command.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Views;
    using System;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    public class WeatherViewBase : ViewBase
    {
        
        /// <summary>
        /// Starting values for the model, serialized with the object but hidden; they matter only
        /// when InitializeViewModel runs.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Temperature;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsRefreshView;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _WindDirection;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Humidity;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public int _WeatherType;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Weather;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Windpower;
        
        /// <summary>
        /// Text targets for the bound string properties; FormerlySerializedAs lets data stored
        /// under the name _Weatherinput load into this field.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Weather")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Weatherinput")]
        protected UnityEngine.UI.Text _WeatherInput;
        
        /// <summary>
        /// Passed as the last argument of the IsRefreshView BindProperty call in Bind.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshView")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshViewonlyWhenChanged")]
        protected bool _IsRefreshViewOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("Temperature")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Temperatureinput")]
        protected UnityEngine.UI.Text _TemperatureInput;
        
        [uFrame.MVVM.Attributes.UFGroup("WindDirection")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_WindDirectioninput")]
        protected UnityEngine.UI.Text _WindDirectionInput;
        
        /// <summary>
        /// Same role as _IsRefreshViewOnlyWhenChanged, but for the WeatherType binding.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("WeatherType")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_WeatherTypeonlyWhenChanged")]
        protected bool _WeatherTypeOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFGroup("Windpower")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Windpowerinput")]
        protected UnityEngine.UI.Text _WindpowerInput;
        
        [uFrame.MVVM.Attributes.UFGroup("Humidity")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Humidityinput")]
        protected UnityEngine.UI.Text _HumidityInput;
        /// <summary>
        /// Each _Bind flag defaults to true; clearing one skips that property's binding in Bind,
        /// leaving its Text or handler unconnected.
        /// </summary>
        [UFToggleGroup("Weather")]
        [UnityEngine.HideInInspector()]
        public bool _BindWeather = true;
        [UFToggleGroup("IsRefreshView")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsRefreshView = true;
        [UFToggleGroup("Temperature")]
        [UnityEngine.HideInInspector()]
        public bool _BindTemperature = true;
        [UFToggleGroup("WindDirection")]
        [UnityEngine.HideInInspector()]
        public bool _BindWindDirection = true;
        [UFToggleGroup("WeatherType")]
        [UnityEngine.HideInInspector()]
        public bool _BindWeatherType = true;
        [UFToggleGroup("Windpower")]
        [UnityEngine.HideInInspector()]
        public bool _BindWindpower = true;
        [UFToggleGroup("Humidity")]
        [UnityEngine.HideInInspector()]
        public bool _BindHumidity = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(WeatherViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject; the cast throws if a model of another type is attached.
        /// </summary>
        public WeatherViewModel Weather {
            get {
                return ((WeatherViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs the base first, then copies each serialized starting value into the model, e.g.
        /// _WeatherType 2 makes the model's WeatherType 2; Forecasts has no field and is not seeded
        /// here.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            WeatherViewModel vModel = ((WeatherViewModel)(model));
            vModel.Temperature = this._Temperature;
            vModel.IsRefreshView = this._IsRefreshView;
            vModel.WindDirection = this._WindDirection;
            vModel.Humidity = this._Humidity;
            vModel.WeatherType = this._WeatherType;
            vModel.Weather = this._Weather;
            vModel.Windpower = this._Windpower;
        }
        
        /// <summary>
        /// Each call passes a property holder read from Weather, so the model must be attached and
        /// its own Bind must have created the holders first, or a null holder is passed.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindWeather) {
                this.BindTextToProperty(this._WeatherInput, this.Weather.WeatherProperty);
            }
            if (this._BindIsRefreshView) {
                // IsRefreshView and WeatherType are the only properties routed to handler methods
                // instead of Text; the bool after the handler is the matching only-when-changed
                // flag.
                ViewBindings.BindProperty(this, this.Weather.IsRefreshViewProperty, this.IsRefreshViewChanged, this._IsRefreshViewOnlyWhenChanged);
            }
            if (this._BindTemperature) {
                this.BindTextToProperty(this._TemperatureInput, this.Weather.TemperatureProperty);
            }
            if (this._BindWindDirection) {
                this.BindTextToProperty(this._WindDirectionInput, this.Weather.WindDirectionProperty);
            }
            if (this._BindWeatherType) {
                ViewBindings.BindProperty(this, this.Weather.WeatherTypeProperty, this.WeatherTypeChanged, this._WeatherTypeOnlyWhenChanged);
            }
            if (this._BindWindpower) {
                this.BindTextToProperty(this._WindpowerInput, this.Weather.WindpowerProperty);
            }
            if (this._BindHumidity) {
                this.BindTextToProperty(this._HumidityInput, this.Weather.HumidityProperty);
            }
        }
        
        /// <summary>
        /// Empty hook called through the IsRefreshView binding; WeatherView overrides it to redraw
        /// the icon and forecast rows when the value is true.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1) {
        }
        
        /// <summary>
        /// Empty hook for the WeatherType binding; override it to react to type changes.
        /// </summary>
        public virtual void WeatherTypeChanged(int arg1) {
        }
        
        /// <summary>
        /// Builds a new command, sets Sender to the attached model, then sends it through the
        /// model's RefreshData signal; the model's own ExecuteRefreshData sends without setting
        /// Sender.
        /// </summary>
        public virtual void ExecuteRefreshData() {
			var command = new RefreshDataCommand();
			command.Sender = Weather;
			Weather.RefreshData.OnNext(command);
        }
        
        /// <summary>
        /// Takes a caller-made command and overwrites any Sender it already has with the attached
        /// model before sending.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command) {
			command.Sender = Weather;
			Weather.RefreshData.OnNext(command);
        }
    }
}
