/*
 * Base view for a forecast row, tied to a WeatherItemViewModel. Its hidden serialized fields hold
 * starting values for each view-model property, and InitializeViewModel copies them into the model
 * when it is set up. Bind adds nothing beyond the base class, so rows are updated by direct calls
 * such as SetViewMode rather than by bindings.
 */
namespace TaldeTec
{
    using uFrame.MVVM.Views;
    using System;
    using UnityEngine;
    using uFrame.MVVM.ViewModels;
    public class WeatherItemViewBase : ViewBase
    {
        
        /// <summary>
        /// Hidden from the inspector but serialized, so these values persist with the object and
        /// reach the view model only through InitializeViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public bool _IsToday;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Daytemp;
        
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
        public string _LowTem;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Date;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _HighTem;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        public string _Day;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(WeatherItemViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to ViewModelObject; the cast throws if a model of another type is attached.
        /// </summary>
        public WeatherItemViewModel WeatherItem {
            get {
                return ((WeatherItemViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Calls the base first, then overwrites each model property with the matching serialized
        /// field, e.g. _IsToday true makes vModel.IsToday true.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            WeatherItemViewModel vModel = ((WeatherItemViewModel)(model));
            vModel.IsToday = this._IsToday;
            vModel.Daytemp = this._Daytemp;
            vModel.WeatherType = this._WeatherType;
            vModel.Weather = this._Weather;
            vModel.LowTem = this._LowTem;
            vModel.Date = this._Date;
            vModel.HighTem = this._HighTem;
            vModel.Day = this._Day;
        }
        
        /// <summary>
        /// Only the base bindings apply; no row property is bound here.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
