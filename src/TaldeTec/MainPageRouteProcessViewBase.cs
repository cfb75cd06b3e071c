/*
 * Generated uFrame view base for a MainPageRouteProcessViewModel. Inspector fields seed the view
 * model's ProcessValue, RouteName and ProcessStr in InitializeViewModel, and Bind then links those
 * properties to a Slider and two Text elements. Each link is switched on by its own _Bind toggle.
 * The ProcessValue toggle also subscribes ProcessValueChanged, an empty hook that subclasses
 * override to react to progress updates.
 */
using UnityEngine;

namespace TaldeTec {
    using System;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.IOC;
    using uFrame.Kernel;
    using ViewModelBase = uFrame.MVVM.ViewModels.ViewModel;
    using uFrame.MVVM.Attributes;
    using uFrame.Kernel.Serialization;
    using UnityEngine.UI;
    using UnityEngine.Serialization;
    using UniRx;
    using UnityEngine.EventSystems;
    
    
    /// <summary>
    /// A base class for displaying MainPageRouteProcess.
    /// </summary>
    public class MainPageRouteProcessViewBase : uFrame.MVVM.Views.ViewBase {
        /// <summary>        /// Field/Property getter/setter for Process Value.        /// </summary>

        [UnityEngine.SerializeField()]

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]

        [UnityEngine.HideInInspector()]
        public float _ProcessValue;

        /// <summary>
        /// _RouteName and _ProcessStr below, like _ProcessValue above, are starting values set in
        /// the inspector and copied into the view model by InitializeViewModel.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]

        [UnityEngine.SerializeField()]

        [UnityEngine.HideInInspector()]
        public string _RouteName;

        [UnityEngine.HideInInspector()]

        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]

        [UnityEngine.SerializeField()]
        public string _ProcessStr;
        /// <summary>
        /// Slider bound to ProcessValue when _BindProcessValue is set. FormerlySerializedAs keeps
        /// values that were saved under the older lower-case field name.
        /// </summary>
        [FormerlySerializedAs("_ProcessValueslider")]
        [HideInInspector()]

        [SerializeField()]

        [UFGroup("ProcessValue")]
        protected UnityEngine.UI.Slider _ProcessValueSlider;

        /// <summary>
        /// Text element bound to ProcessStr when _BindProcessStr is set; the attribute keeps data
        /// saved under the older name.
        /// </summary>
        [UFGroup("ProcessStr")]

        [SerializeField()]

        [HideInInspector()]
        [FormerlySerializedAs("_ProcessStrinput")]
        protected UnityEngine.UI.Text _ProcessStrInput;

        /// <summary>
        /// Passed as the third argument of BindProperty for the ProcessValueChanged subscription;
        /// the slider binding does not use it.
        /// </summary>
        [SerializeField()]

        [HideInInspector()]

        [UFGroup("ProcessValue")]
        [FormerlySerializedAs("_ProcessValueonlyWhenChanged")]
        protected bool _ProcessValueOnlyWhenChanged;

        /// <summary>
        /// Text element bound to RouteName when _BindRouteName is set.
        /// </summary>
        [FormerlySerializedAs("_RouteNameinput")]
        [SerializeField()]

        [HideInInspector()]

        [UFGroup("RouteName")]
        protected UnityEngine.UI.Text _RouteNameInput;

        /// <summary>
        /// These toggles choose which bindings Bind creates, and all three default to true.
        /// _BindProcessValue gates both the slider link and the ProcessValueChanged callback.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("ProcessValue")]

        [UnityEngine.HideInInspector()]
        public bool _BindProcessValue = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ProcessStr")]

        [UnityEngine.HideInInspector()]
        public bool _BindProcessStr = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("RouteName")]

        [UnityEngine.HideInInspector()]
        public bool _BindRouteName = true;
        
        /// <summary>
        /// Gets the default identifier of this view.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                // Tells the framework which view model type this view expects.
                // MainPageRouteProcess casts ViewModelObject to this same type.
                return typeof(MainPageRouteProcessViewModel);
            }
        }
        
        public MainPageRouteProcessViewModel MainPageRouteProcess {
            get {
                return ((MainPageRouteProcessViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Initialize the actual view model for this ViewBase
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast assumes the model is a MainPageRouteProcessViewModel. The three assignments
            // then replace the model's values with the serialized inspector values.
            var viewModel = ((MainPageRouteProcessViewModel)(model));
            viewModel.ProcessValue = this._ProcessValue;
            viewModel.RouteName = this._RouteName;
            viewModel.ProcessStr = this._ProcessStr;
        }
        
        public override void Bind() {
            base.Bind();
            if ((_BindProcessValue == true)) {
                this.BindSliderToProperty(_ProcessValueSlider, MainPageRouteProcess.ProcessValueProperty);
            }
            if ((_BindProcessStr == true)) {
                this.BindTextToProperty(_ProcessStrInput, MainPageRouteProcess.ProcessStrProperty);
            }
            if ((_BindProcessValue == true)) {
                // Subscribes ProcessValueChanged to ProcessValue, so an override such as the one
                // in MainPageRouteProcessView receives each value the property delivers.
                this.BindProperty(MainPageRouteProcess.ProcessValueProperty, ProcessValueChanged, _ProcessValueOnlyWhenChanged);
            }
            if ((_BindRouteName == true)) {
                this.BindTextToProperty(_RouteNameInput, MainPageRouteProcess.RouteNameProperty);
            }
        }
        /// <summary>
        /// Empty by default. Overriding it is how subclasses respond to progress, and it is called
        /// only if _BindProcessValue was true when Bind ran.
        /// </summary>
        public virtual void ProcessValueChanged(float arg1) {
        }
    }
}
