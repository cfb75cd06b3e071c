/*
 * Unity view base for an ExploreListViewModel. Six inspector values seed the model in
 * InitializeViewModel. Bind routes PlayTime, RouteName and Process straight into UI Text
 * components, and sends IsFreshView and Complete changes to the virtual hooks IsFreshViewChanged
 * and CompleteChanged, which do nothing until a subclass overrides them. RouteId is seeded but
 * never bound. Both ExecuteRefreshData overloads emit a RefreshDataCommand on the model's
 * RefreshData signal, stamping this view's model as Sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using uFrame.MVVM.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UniRx;
using Kernel = global::uFrame.Kernel;
using uFrame.MVVM.ViewModels;




namespace TaldeTec {
    public class ExploreListViewBase : ViewBase {
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public bool _IsFreshView;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public float _Complete;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public int _RouteId;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _RouteName;
        
        [UFGroup("View Model Properties")]
        [HideInInspector]
        [SerializeField]
        public string _Process;
        
        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _PlayTime;
        
        [FormerlySerializedAs("_PlayTimeinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("PlayTime")]
        protected Text _PlayTimeInput;
        
        /// <summary>
        /// Forwarded as the third argument of the IsFreshView BindProperty call.
        /// FormerlySerializedAs lets data saved as _IsFreshViewonlyWhenChanged load into this
        /// field.
        /// </summary>
        [FormerlySerializedAs("_IsFreshViewonlyWhenChanged")]
        [UFGroup("IsFreshView")]
        [SerializeField]
        [HideInInspector]
        protected bool _IsFreshViewOnlyWhenChanged;
        
        [HideInInspector]
        [UFGroup("RouteName")]
        [SerializeField]
        [FormerlySerializedAs("_RouteNameinput")]
        protected Text _RouteNameInput;
        
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_Processinput")]
        [UFGroup("Process")]
        protected Text _ProcessInput;
        
        /// <summary>
        /// Plays the same role for the Complete binding that _IsFreshViewOnlyWhenChanged plays for
        /// IsFreshView, and stays false unless set in the inspector.
        /// </summary>
        [SerializeField]
        [FormerlySerializedAs("_CompleteonlyWhenChanged")]
        [UFGroup("Complete")]
        [HideInInspector]
        protected bool _CompleteOnlyWhenChanged;
        
        /// <summary>
        /// Each _Bind flag defaults to true, so every binding in Bind is active unless it is
        /// switched off in the inspector.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("PlayTime")]
        public bool _BindPlayTime = true;
        
        [UFToggleGroup("IsFreshView")]
        [HideInInspector]
        public bool _BindIsFreshView = true;
        
        [HideInInspector]
        [UFToggleGroup("RouteName")]
        public bool _BindRouteName = true;
        
        [UFToggleGroup("Process")]
        [HideInInspector]
        public bool _BindProcess = true;
        
        [HideInInspector]
        [UFToggleGroup("Complete")]
        public bool _BindComplete = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(ExploreListViewModel);
            }
        }
        
        public ExploreListViewModel ExploreList {
            get {
                return (ExploreListViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The cast throws InvalidCastException for a model of any other type. All six
            // inspector fields are copied, including RouteId, which Bind never shows.
            var vm = (ExploreListViewModel)model;
            vm.IsFreshView = this._IsFreshView;
            vm.Complete = this._Complete;
            vm.RouteId = this._RouteId;
            vm.RouteName = this._RouteName;
            vm.Process = this._Process;
            vm.PlayTime = this._PlayTime;
        }
        
        /// <summary>
        /// The Text bindings write the property straight into a Text component. The two
        /// BindProperty calls instead invoke a virtual hook, so how a bool or a float is displayed
        /// depends entirely on a subclass's override.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindPlayTime) {
                this.BindTextToProperty(this._PlayTimeInput, ExploreList.PlayTimeProperty);
            }
            if (this._BindIsFreshView) {
                this.BindProperty(ExploreList.IsFreshViewProperty, this.IsFreshViewChanged, this._IsFreshViewOnlyWhenChanged);
            }
            if (this._BindRouteName) {
                this.BindTextToProperty(this._RouteNameInput, ExploreList.RouteNameProperty);
            }
            if (this._BindProcess) {
                this.BindTextToProperty(this._ProcessInput, ExploreList.ProcessProperty);
            }
            if (this._BindComplete) {
                this.BindProperty(ExploreList.CompleteProperty, this.CompleteChanged, this._CompleteOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Represents the binding for the IsFreshView property to the TaldeTec.ExploreListViewModel's IsFreshView.
        /// </summary>
        /// <param name="arg">The property value being changed.</param>
        public virtual void IsFreshViewChanged(bool arg) {
        }
        
        /// <summary>
        /// Represents the binding for the Complete property to the TaldeTec.ExploreListViewModel's Complete.
        /// </summary>
        /// <param name="arg">The property value being changed.</param>
        public virtual void CompleteChanged(float arg) {
        }
        
        /// <summary>
        /// Represents a helper method for executing TaldeTec.ExploreListViewModel.RefreshDataCommand().
        /// </summary>
        public virtual void ExecuteRefreshData() {
            // A fresh command is built on each call, so nothing carries over between invocations.
            this.ExploreList.RefreshData.OnNext(new RefreshDataCommand() {
                        Sender = this.ExploreList});
        }
        
        /// <summary>
        /// Represents the execution of the TaldeTec.ExploreListViewModel.RefreshDataCommand().
        /// </summary>
        /// <param name="command">
        /// The sender can be overriden if neccessary.
        /// By default it is the view's corresponding TaldeTec.ExploreListViewModel.
        /// </param>
        public virtual void ExecuteRefreshData(RefreshDataCommand command) {
            // Any Sender already on the command is replaced, so through this overload the command
            // always carries this view's model.
            command.Sender = this.ExploreList;
            this.ExploreList.RefreshData.OnNext(command);
        }
    }
}
