using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;


namespace TaldeTec { 
    /// <summary>
    /// This class contains generated code only.  
    /// Create a MainpageView class that inherits from this class to add additional logic
    /// </summary>
    public class MainpageViewBase : ViewBase{
         
        /// <summary>
        /// InitializeViewModel copies this inspector value into the view model, and it is saved
        /// with the scene.
        /// </summary>
        [UFGroup("View Model Properties"), HideInInspector]
        [SerializeField]
        public string _RouteName;
        /// <summary>
        /// FormerlySerializedAs keeps references saved under the old field name, so removing it
        /// drops those inspector assignments.
        /// </summary>
        [FormerlySerializedAs("_Aroundtarget")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("Around")]
        protected GameObject _AroundTarget;
        [FormerlySerializedAs("_RouteNameinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("RouteName")]
        protected Text _RouteNameInput;
        [FormerlySerializedAs("_Locatetarget")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("Locate")]
        protected GameObject _LocateTarget;
        [FormerlySerializedAs("_ARLocatetarget")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("ARLocate")]
        protected GameObject _ARLocateTarget;
        [FormerlySerializedAs("_VirtualLoctarget")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("VirtualLoc")]
        protected GameObject _VirtualLocTarget;
        
        /// <summary>
        /// When a flag is false, Bind skips that binding and the matching target field is ignored.
        /// </summary>
        [UFToggleGroup("Around"), HideInInspector]
        public bool _BindAround = true;
        [UFToggleGroup("RouteName"), HideInInspector]
        public bool _BindRouteName = true;
        [UFToggleGroup("Locate"), HideInInspector]
        public bool _BindLocate = true;
        [UFToggleGroup("ARLocate"), HideInInspector]
        public bool _BindARLocate = true;
        [UFToggleGroup("VirtualLoc"), HideInInspector]
        public bool _BindVirtualLoc = true;
        
        /// <summary>
        /// Gets the default identifier for this view.
        /// When instantiating this view this identifier will be used to help with binding, if a view model is provided that has the same identifier it will be set to this views ViewModelObject property.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
         
         /// <summary>
        /// Gets the type of the view model that this view should be bound to.
        /// </summary>
        public override Type ViewModelType {
            get { return typeof(MainpageViewModel); }
        }
        
        
        public MainpageViewModel Mainpage
        {
            // This is a direct cast, so a view model of another type throws InvalidCastException.
            // Before any view model is set, this returns null.
            get { return (MainpageViewModel)ViewModelObject; }
        }
        
        
        /// <summary>
        /// Called when this view model is set to this view
        /// </summary>
        /// <param name="model">The model.</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var mainpage = (MainpageViewModel)model;
            // This runs on every view model assignment, so the inspector value replaces any
            // RouteName the model held, even when it is empty or null.
            mainpage.RouteName = _RouteName;
            // Optional: You can set ViewModel properties in the inspector, or here on binding
        }
        
        public override void Bind()
        {
            base.Bind();
            
        
            // Around and VirtualLoc use the plain GameObject binding, Locate uses the point-press
            // one and ARLocate the press one. Swapping them changes which input raises the
            // command. ResetRouteName has no binding here and fires only through an Execute call.
            if (_BindAround) this.BindGameObjectToCommand(_AroundTarget, Mainpage.Around);
            if (_BindRouteName) this.BindTextToProperty(_RouteNameInput, Mainpage.RouteNameProperty);
            if (_BindLocate) this.BindGameObjectPointPressToCommand(_LocateTarget, Mainpage.Locate);
            if (_BindARLocate) this.BindGameObjectPressToCommand(_ARLocateTarget, Mainpage.ARLocate);
            if (_BindVirtualLoc) this.BindGameObjectToCommand(_VirtualLocTarget, Mainpage.VirtualLoc);
            
        }
        /// <summary>
        /// Sets Sender to the current view model so handlers can tell which instance raised the
        /// command.
        /// </summary>
        public virtual void ExecuteLocate(){
            Mainpage.Locate.OnNext(new LocateCommand(){
                Sender = Mainpage,
            });
        }
        public virtual void ExecuteARLocate(){
            Mainpage.ARLocate.OnNext(new ARLocateCommand(){
                Sender = Mainpage,
            });
        }
        public virtual void ExecuteAround(){
            Mainpage.Around.OnNext(new AroundCommand(){
                Sender = Mainpage,
            });
        }
        public virtual void ExecuteVirtualLoc(){
            Mainpage.VirtualLoc.OnNext(new VirtualLocCommand(){
                Sender = Mainpage,
            });
        }
        public virtual void ExecuteResetRouteName(){
            Mainpage.ResetRouteName.OnNext(new ResetRouteNameCommand(){
                Sender = Mainpage,
            });
        }
        /// <summary>
        /// Overwrites any Sender already on the command, and a null command throws here.
        /// </summary>
        public virtual void ExecuteLocate(LocateCommand command){
            command.Sender = Mainpage;
            Mainpage.Locate.OnNext(command);
        }
        public virtual void ExecuteARLocate(ARLocateCommand command){
            command.Sender = Mainpage;
            Mainpage.ARLocate.OnNext(command);
        }
        public virtual void ExecuteAround(AroundCommand command){
            command.Sender = Mainpage;
            Mainpage.Around.OnNext(command);
        }
        public virtual void ExecuteVirtualLoc(VirtualLocCommand command){
            command.Sender = Mainpage;
            Mainpage.VirtualLoc.OnNext(command);
        }
        public virtual void ExecuteResetRouteName(ResetRouteNameCommand command){
            command.Sender = Mainpage;
            Mainpage.ResetRouteName.OnNext(command);
        }
    }
}
