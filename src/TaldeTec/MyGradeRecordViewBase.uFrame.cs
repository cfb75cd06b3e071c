/*
 * Binds a Unity view to a MyGradeRecordGuiViewModel that holds a collection of grade records and
 * flags about it. InitializeViewModel seeds the view model with five values set in the inspector.
 * Bind then links three things: the record count, current index and null flag go to overridable
 * change hooks, the left and right flags go to UI Toggles, and the OneGradeRecords collection goes
 * to child views created under a chosen parent. Each binding can be switched off through its _Bind
 * flag. ExecuteGetMyGradeRecords sends a GetMyGradeRecordsCommand into the view model's command
 * stream, with the view model as its sender.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using UnityEngine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using UnityEngine.Serialization;
using uFrame.MVVM.ViewModels;
using UnityEngine.UI;
using uFrame.MVVM.Views;
namespace TaldeTec {
    public class MyGradeRecordViewBase : uFrame.MVVM.Views.ViewBase {
        
        /// <summary>
        /// Backing fields for the three component properties further down; each can be set in the
        /// inspector or filled lazily on first read.
        /// </summary>
        [SerializeField()]
        private RecordCountText _RecordCountText;
        
        [SerializeField()]
        private RecordNullObj _RecordNullObj;
        
        [SerializeField()]
        private MyGradeRecordObj _MyGradeRecordObj;
        
        /// <summary>
        /// The five View Model Properties fields are copied into the view model by
        /// InitializeViewModel; nothing else in this class reads them.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsNull = false;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public int _CurrentIndex = 0;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsLeft = false;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public bool _IsRight = false;
        
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public int _RecordCount = 0;
        
        [UFToggleGroup("RecordCount")]
        [HideInInspector()]
        public bool _BindRecordCount = true;
        
        [UFGroup("RecordCount")]
        [FormerlySerializedAs("_RecordCountonlyWhenChanged")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _RecordCountOnlyWhenChanged = false;
        
        [UFToggleGroup("CurrentIndex")]
        [HideInInspector()]
        public bool _BindCurrentIndex = true;
        
        [FormerlySerializedAs("_CurrentIndexonlyWhenChanged")]
        [UFGroup("CurrentIndex")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _CurrentIndexOnlyWhenChanged = false;
        
        [UFToggleGroup("IsLeft")]
        [HideInInspector()]
        public bool _BindIsLeft = true;
        
        [UFGroup("IsLeft")]
        [FormerlySerializedAs("_IsLefttoggle")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.UI.Toggle _IsLeftToggle;
        
        [UFToggleGroup("OneGradeRecords")]
        [HideInInspector()]
        public bool _BindOneGradeRecords = true;
        
        [UFGroup("OneGradeRecords")]
        [FormerlySerializedAs("_OneGradeRecordsparent")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.Transform _OneGradeRecordsParent;
        
        /// <summary>
        /// Passed as the last argument of BindToViewCollection for the OneGradeRecords binding; it
        /// is false unless set in the inspector.
        /// </summary>
        [FormerlySerializedAs("_OneGradeRecordsviewFirst")]
        [UFGroup("OneGradeRecords")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _OneGradeRecordsViewFirst = false;
        
        [UFToggleGroup("IsRight")]
        [HideInInspector()]
        public bool _BindIsRight = true;
        
        [UFGroup("IsRight")]
        [FormerlySerializedAs("_IsRighttoggle")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.UI.Toggle _IsRightToggle;
        
        [UFToggleGroup("IsNull")]
        [HideInInspector()]
        public bool _BindIsNull = true;
        
        [FormerlySerializedAs("_IsNullonlyWhenChanged")]
        [UFGroup("IsNull")]
        [HideInInspector()]
        [SerializeField()]
        protected bool _IsNullOnlyWhenChanged = false;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(MyGradeRecordGuiViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject on every read, so it throws InvalidCastException if the bound view
        /// model is of another type.
        /// </summary>
        public MyGradeRecordGuiViewModel MyGradeRecordGui {
            get {
                return ((MyGradeRecordGuiViewModel)(ViewModelObject));
            }
        }
        
        /// <summary>
        /// Uses the same lazy pattern as the other two properties: the ?? assignment keeps the
        /// EnsureComponent result, so the GameObject lookup repeats only while the field is null.
        /// </summary>
        public virtual RecordCountText RecordCountText {
            get {
                return _RecordCountText ?? (_RecordCountText = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<RecordCountText>(this.gameObject));
            }
        }
        
        public virtual RecordNullObj RecordNullObj {
            get {
                return _RecordNullObj ?? (_RecordNullObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<RecordNullObj>(this.gameObject));
            }
        }
        
        public virtual MyGradeRecordObj MyGradeRecordObj {
            get {
                return _MyGradeRecordObj ?? (_MyGradeRecordObj = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<MyGradeRecordObj>(this.gameObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            MyGradeRecordGuiViewModel myGradeRecordGui = ((MyGradeRecordGuiViewModel)(model));
            // These assignments run after base.InitializeViewModel, so the inspector values are
            // the last ones written to the view model.
            myGradeRecordGui.IsNull = this._IsNull;
            myGradeRecordGui.CurrentIndex = this._CurrentIndex;
            myGradeRecordGui.IsLeft = this._IsLeft;
            myGradeRecordGui.IsRight = this._IsRight;
            myGradeRecordGui.RecordCount = this._RecordCount;
        }
        
        public override void Bind() {
            base.Bind();
            // Property bindings pass the matching OnlyWhenChanged field to BindProperty; the two
            // flags bound with BindToggleToProperty have no such option.
            if (this._BindRecordCount) {
                this.BindProperty(this.MyGradeRecordGui.RecordCountProperty, RecordCountChanged, _RecordCountOnlyWhenChanged);
            }
            if (this._BindCurrentIndex) {
                this.BindProperty(this.MyGradeRecordGui.CurrentIndexProperty, CurrentIndexChanged, _CurrentIndexOnlyWhenChanged);
            }
            if (this._BindIsLeft) {
                this.BindToggleToProperty(_IsLeftToggle, this.MyGradeRecordGui.IsLeftProperty);
            }
            if (this._BindOneGradeRecords) {
                // OneGradeRecordsCreateView builds a view for each collection item, and
                // OneGradeRecordsAdded and OneGradeRecordsRemoved are the hooks for added and
                // removed views. _OneGradeRecordsParent is given as the parent transform.
                this.BindToViewCollection(this.MyGradeRecordGui.OneGradeRecords, OneGradeRecordsCreateView, OneGradeRecordsAdded, OneGradeRecordsRemoved, _OneGradeRecordsParent, _OneGradeRecordsViewFirst);
            }
            if (this._BindIsRight) {
                this.BindToggleToProperty(_IsRightToggle, this.MyGradeRecordGui.IsRightProperty);
            }
            if (this._BindIsNull) {
                this.BindProperty(this.MyGradeRecordGui.IsNullProperty, IsNullChanged, _IsNullOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook for the record count binding; override it in a subclass to react to the new
        /// count.
        /// </summary>
        public virtual void RecordCountChanged(int arg1) {
        }
        
        /// <summary>
        /// Empty hook for the current index binding; override it to react when the index changes.
        /// </summary>
        public virtual void CurrentIndexChanged(int arg1) {
        }
        
        public virtual uFrame.MVVM.Views.ViewBase OneGradeRecordsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            // The default delegates to InstantiateView with the item's view model; override it to
            // build the child view another way.
            return InstantiateView(viewModel);
        }
        
        /// <summary>
        /// Empty hooks called by the collection binding for added and removed child views; the
        /// default does nothing beyond what the binding itself does.
        /// </summary>
        public virtual void OneGradeRecordsAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
        public virtual void OneGradeRecordsRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
        
        /// <summary>
        /// Empty hook for the IsNull binding; override it to react when the flag changes.
        /// </summary>
        public virtual void IsNullChanged(bool arg1) {
        }
        
        /// <summary>
        /// Builds a new command whose Sender is this view's view model and publishes it with
        /// OnNext, so any subscriber to GetMyGradeRecords receives it.
        /// </summary>
        public virtual void ExecuteGetMyGradeRecords() {
            this.MyGradeRecordGui.GetMyGradeRecords.OnNext(new GetMyGradeRecordsCommand() {
                    Sender = this.MyGradeRecordGui,
            });
        }
        
        /// <summary>
        /// Overwrites any Sender already on the supplied command before publishing it, so the
        /// caller supplies the command but the sender is always this view's view model.
        /// </summary>
        public virtual void ExecuteGetMyGradeRecords(GetMyGradeRecordsCommand command) {
            command.Sender = this.MyGradeRecordGui;
            this.MyGradeRecordGui.GetMyGradeRecords.OnNext(command);
        }
    }
}
