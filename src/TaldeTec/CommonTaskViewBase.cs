/*
 * Base view for one common-task entry. Serialized default values seed the CommonTaskViewModel in
 * InitializeViewModel. Bind then connects its properties to UI widgets: Schedule to a Slider, the
 * four string properties to Text components, and Status and GradeTaskId to overridable change
 * hooks. Each binding is switched by its _Bind flag. Because seeding runs before Bind, the widgets
 * first show the serialized values until the model changes.
 */
namespace TaldeTec {
    using System;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class CommonTaskViewBase : ViewBase {
        
        /// <summary>
        /// Editor-assigned component; when left empty, the CommonTaskObj property fills it from
        /// this game object.
        /// </summary>
        [UnityEngine.SerializeField()]
        private CommonTaskObj _CommonTaskObj;
        
        /// <summary>
        /// Seed for the model's Schedule, which Bind connects to the slider.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public float _Schedule;
        
        /// <summary>
        /// Seed for GradeTaskId; it has no widget and reaches subclasses only through
        /// GradeTaskIdChanged.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _GradeTaskId;
        
        /// <summary>
        /// This field and the three string fields below seed the text properties that Bind shows in
        /// their matching Text components.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _CurrentValue;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _TargetValue;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _TaskName;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public string _GradeValue;
        
        /// <summary>
        /// Seed for Status, which is reported through StatusChanged.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.SerializeField()]
        public int _Status;
        
        /// <summary>
        /// Slider bound to Schedule; the slider's own range decides how the float value is
        /// displayed.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Schedule")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Scheduleslider")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Slider _ScheduleSlider;
        
        /// <summary>
        /// Despite its name, this is a Text display, not an input field; the same holds for the
        /// other Input fields below.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("CurrentValue")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentValueinput")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _CurrentValueInput;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("TargetValue")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TargetValueinput")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _TargetValueInput;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("GradeValue")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeValueinput")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _GradeValueInput;
        
        /// <summary>
        /// Passed as the third argument of BindProperty for the Status binding.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Status")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StatusonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _StatusOnlyWhenChanged;
        
        /// <summary>
        /// Passed as the third argument of BindProperty for the GradeTaskId binding.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("GradeTaskId")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeTaskIdonlyWhenChanged")]
        [UnityEngine.HideInInspector()]
        protected bool _GradeTaskIdOnlyWhenChanged;
        
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("TaskName")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_TaskNameinput")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.UI.Text _TaskNameInput;
        
        /// <summary>
        /// Each flag lets Bind skip one binding; when a flag is cleared, its widget or hook stays
        /// unconnected.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Schedule")]
        [UnityEngine.HideInInspector()]
        public bool _BindSchedule = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("CurrentValue")]
        [UnityEngine.HideInInspector()]
        public bool _BindCurrentValue = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("TargetValue")]
        [UnityEngine.HideInInspector()]
        public bool _BindTargetValue = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("GradeValue")]
        [UnityEngine.HideInInspector()]
        public bool _BindGradeValue = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Status")]
        [UnityEngine.HideInInspector()]
        public bool _BindStatus = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("GradeTaskId")]
        [UnityEngine.HideInInspector()]
        public bool _BindGradeTaskId = true;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("TaskName")]
        [UnityEngine.HideInInspector()]
        public bool _BindTaskName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(CommonTaskViewModel);
            }
        }
        
        public CommonTaskViewModel CommonTask {
            get {
                // A plain cast: null before a model is attached, and it throws for any other view
                // model type.
                return ((CommonTaskViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual CommonTaskObj CommonTaskObj {
            get {
                // Resolved with EnsureComponent on this game object the first time the field is
                // empty, then cached.
                return (this._CommonTaskObj ?? (this._CommonTaskObj = ViewBindings.EnsureComponent<CommonTaskObj>(this.gameObject)));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws if the framework supplies a model of another type.
            var hotSpotLocatorVM = ((CommonTaskViewModel)(model));
            // All seven properties are seeded here; the model's P instances must already exist, or
            // these setters fail.
            hotSpotLocatorVM.Schedule = this._Schedule;
            hotSpotLocatorVM.GradeTaskId = this._GradeTaskId;
            hotSpotLocatorVM.CurrentValue = this._CurrentValue;
            hotSpotLocatorVM.TargetValue = this._TargetValue;
            hotSpotLocatorVM.TaskName = this._TaskName;
            hotSpotLocatorVM.GradeValue = this._GradeValue;
            hotSpotLocatorVM.Status = this._Status;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindSchedule) {
                // The slider and the float property are connected through the framework's slider
                // binding.
                this.BindSliderToProperty(this._ScheduleSlider, this.CommonTask.ScheduleProperty);
            }
            if (this._BindCurrentValue) {
                // Each string property is shown in its Text component through the framework's text
                // binding; the same applies to the TargetValue, GradeValue and TaskName bindings
                // below.
                this.BindTextToProperty(this._CurrentValueInput, this.CommonTask.CurrentValueProperty);
            }
            if (this._BindTargetValue) {
                this.BindTextToProperty(this._TargetValueInput, this.CommonTask.TargetValueProperty);
            }
            if (this._BindGradeValue) {
                this.BindTextToProperty(this._GradeValueInput, this.CommonTask.GradeValueProperty);
            }
            if (this._BindStatus) {
                // After this call, changes to Status reach StatusChanged.
                this.BindProperty<int>(this.CommonTask.StatusProperty, this.StatusChanged, _StatusOnlyWhenChanged);
            }
            if (this._BindGradeTaskId) {
                // After this call, changes to GradeTaskId reach GradeTaskIdChanged.
                this.BindProperty<int>(this.CommonTask.GradeTaskIdProperty, this.GradeTaskIdChanged, _GradeTaskIdOnlyWhenChanged);
            }
            if (this._BindTaskName) {
                this.BindTextToProperty(this._TaskNameInput, this.CommonTask.TaskNameProperty);
            }
        }
        
        /// <summary>
        /// Empty hooks for subclasses; the base class does nothing when Status or GradeTaskId
        /// change.
        /// </summary>
        public virtual void StatusChanged(int arg1) {
        }
        
        public virtual void GradeTaskIdChanged(int arg1) {
        }
    }
}
