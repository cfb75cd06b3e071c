/*
 * Connects a Unity view to a ScenicSpotGuiViewModel through uFrame MVVM. InitializeViewModel
 * copies the values set on the serialized underscore fields into the view model. Bind then handles
 * each property whose _Bind flag is true: string display properties are tied to uGUI Text
 * elements, and the others are routed to overridable Changed handlers. The two ExecuteRefreshData
 * overloads push a RefreshDataCommand onto the view model's RefreshData stream, with that view
 * model as Sender. Subclasses override the empty Changed handlers to react to updates.
 */
namespace TaldeTec
{
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Attributes;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using UnityEngine;
    
    
    public class ScenicSpotGuiViewBase : uFrame.MVVM.Views.ViewBase
    {
        
        /// <summary>
        /// Starting value for the view model's WeatherType. It is serialized but hidden from
        /// Unity's default inspector, and InitializeViewModel copies it, like every other field in
        /// the View Model Properties group, onto the view model.
        /// </summary>
        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public int _WeatherType;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Time;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Brief;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _SceneIcon;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public string _Traffic;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _SceneName;

        /// <summary>
        /// _GetData and _IsRefresh seed the view model's boolean properties. Later changes to those
        /// properties reach GetDataChanged and IsRefreshChanged, not a Text element.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _GetData;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        public bool _IsRefresh;

        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("View Model Properties")]
        [UnityEngine.HideInInspectorAttribute()]
        public string _Location;

        /// <summary>
        /// Passed as the last argument of the BindProperty call for IsRefresh. FormerlySerializedAs
        /// lets data saved under _IsRefreshonlyWhenChanged still load into this field. The
        /// SceneIcon, GetData and WeatherType OnlyWhenChanged flags work the same way for their
        /// bindings.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("IsRefresh")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshonlyWhenChanged")]
        protected bool _IsRefreshOnlyWhenChanged;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("SceneIcon")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SceneIcononlyWhenChanged")]
        protected bool _SceneIconOnlyWhenChanged;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("GetData")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GetDataonlyWhenChanged")]
        protected bool _GetDataOnlyWhenChanged;

        /// <summary>
        /// uGUI Text that Bind ties to the view model's Time string. The Location, Brief, Traffic
        /// and SceneName Input fields fill the same role for their properties, and each also keeps
        /// older saved data through its FormerlySerializedAs name.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Time")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Timeinput")]
        protected UnityEngine.UI.Text _TimeInput;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Location")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Locationinput")]
        protected UnityEngine.UI.Text _LocationInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Brief")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Briefinput")]
        protected UnityEngine.UI.Text _BriefInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("Traffic")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Trafficinput")]
        protected UnityEngine.UI.Text _TrafficInput;

        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("WeatherType")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_WeatherTypeonlyWhenChanged")]
        protected bool _WeatherTypeOnlyWhenChanged;

        [UnityEngine.HideInInspectorAttribute()]
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroupAttribute("SceneName")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SceneNameinput")]
        protected UnityEngine.UI.Text _SceneNameInput;

        /// <summary>
        /// Each _Bind flag defaults to true and gates exactly one block in Bind. Setting one false
        /// skips that property's binding entirely; for example, _BindTraffic = false means
        /// _TrafficInput is never linked to the view model.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("IsRefresh")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindIsRefresh = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("SceneIcon")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindSceneIcon = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("GetData")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindGetData = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Time")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindTime = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Location")]
        public bool _BindLocation = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Brief")]
        public bool _BindBrief = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("Traffic")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindTraffic = true;

        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("WeatherType")]
        [UnityEngine.HideInInspectorAttribute()]
        public bool _BindWeatherType = true;

        [UnityEngine.HideInInspectorAttribute()]
        [uFrame.MVVM.Attributes.UFToggleGroupAttribute("SceneName")]
        public bool _BindSceneName = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the uFrame base class which view model type this view expects. ScenicSpotGui casts
        /// ViewModelObject to this same type.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(ScenicSpotGuiViewModel);
            }
        }
        
        /// <summary>
        /// Typed access to the current view model. The cast yields null when ViewModelObject is
        /// null and throws InvalidCastException when it holds a different view model type.
        /// </summary>
        public ScenicSpotGuiViewModel ScenicSpotGui
        {
            get
            {
                return ((ScenicSpotGuiViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Lets the base class initialize first, then copies the nine serialized starting values
        /// onto the supplied view model, so inspector settings become its initial state. For
        /// example, _WeatherType = 3 and _Time = "08:00" in the inspector give vm.WeatherType 3 and
        /// vm.Time "08:00".
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            ScenicSpotGuiViewModel vm = ((ScenicSpotGuiViewModel)(model));
            vm.WeatherType = this._WeatherType;
            vm.Time = this._Time;
            vm.Brief = this._Brief;
            vm.SceneIcon = this._SceneIcon;
            vm.Traffic = this._Traffic;
            vm.SceneName = this._SceneName;
            vm.GetData = this._GetData;
            vm.IsRefresh = this._IsRefresh;
            vm.Location = this._Location;
        }
        
        /// <summary>
        /// Runs base.Bind first, then adds one binding per enabled flag. Time, Location, Brief,
        /// Traffic and SceneName use BindTextToProperty with their Text field. IsRefresh,
        /// SceneIcon, GetData and WeatherType use BindProperty with their Changed handler and
        /// OnlyWhenChanged flag. SceneIcon is a string but is sent to a handler, not a Text
        /// element.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((this._BindIsRefresh == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicSpotGui.IsRefreshProperty, this.IsRefreshChanged, this._IsRefreshOnlyWhenChanged);
            }
            if ((this._BindSceneIcon == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicSpotGui.SceneIconProperty, this.SceneIconChanged, this._SceneIconOnlyWhenChanged);
            }
            if ((this._BindGetData == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicSpotGui.GetDataProperty, this.GetDataChanged, this._GetDataOnlyWhenChanged);
            }
            if ((this._BindTime == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TimeInput, this.ScenicSpotGui.TimeProperty);
            }
            if ((this._BindLocation == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._LocationInput, this.ScenicSpotGui.LocationProperty);
            }
            if ((this._BindBrief == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._BriefInput, this.ScenicSpotGui.BriefProperty);
            }
            if ((this._BindTraffic == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TrafficInput, this.ScenicSpotGui.TrafficProperty);
            }
            if ((this._BindWeatherType == true))
            {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.ScenicSpotGui.WeatherTypeProperty, this.WeatherTypeChanged, this._WeatherTypeOnlyWhenChanged);
            }
            if ((this._BindSceneName == true))
            {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SceneNameInput, this.ScenicSpotGui.SceneNameProperty);
            }
        }
        
        /// <summary>
        /// Empty hook called through the IsRefresh binding; override it in a subclass to react.
        /// SceneIconChanged, GetDataChanged and WeatherTypeChanged below are the same kind of hook
        /// for their own bindings.
        /// </summary>
        public virtual void IsRefreshChanged(bool arg1)
        {
        }
        
        public virtual void SceneIconChanged(string arg1)
        {
        }
        
        public virtual void GetDataChanged(bool arg1)
        {
        }
        
        public virtual void WeatherTypeChanged(int arg1)
        {
        }
        
        /// <summary>
        /// Overload that needs no caller-built command. It sets Sender to the current view model,
        /// so the published command carries the view model that issued it.
        /// </summary>
        public virtual void ExecuteRefreshData()
        {
            this.ScenicSpotGui.RefreshData.OnNext(new RefreshDataCommand() {
                        Sender = this.ScenicSpotGui});
        }
        
        /// <summary>
        /// Overwrites any Sender the caller already set, so the published command's Sender is
        /// always this view's view model. A null command throws at the assignment, before anything
        /// is published.
        /// </summary>
        public virtual void ExecuteRefreshData(RefreshDataCommand command)
        {
            command.Sender = this.ScenicSpotGui;
            this.ScenicSpotGui.RefreshData.OnNext(command);
        }
    }
}
