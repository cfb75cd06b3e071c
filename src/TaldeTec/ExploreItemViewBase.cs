/*
 * Unity view base for an ExploreItemViewModel. Five inspector fields are copied into the model
 * during InitializeViewModel. Bind links only Name and EventType to UI Text components, each
 * behind its own toggle, so IconName, ExploreId and IsComplete are set once and never shown by
 * this class. The ExploreItem accessor casts ViewModelObject, so the attached model must be an
 * ExploreItemViewModel.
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
    public class ExploreItemViewBase : ViewBase {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _IconName;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _ExploreId;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _EventType;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Name;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsComplete;
        
        /// <summary>
        /// FormerlySerializedAs lets scene data saved under the name _Nameinput still load into
        /// this field.
        /// </summary>
        [HideInInspector]
        [UFGroup("Name")]
        [FormerlySerializedAs("_Nameinput")]
        [SerializeField]
        protected Text _NameInput;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("EventType")]
        [FormerlySerializedAs("_EventTypeinput")]
        protected Text _EventTypeInput;
        
        [HideInInspector]
        [UFToggleGroup("Name")]
        public bool _BindName = true;
        
        [HideInInspector]
        [UFToggleGroup("EventType")]
        public bool _BindEventType = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(ExploreItemViewModel);
            }
        }
        
        public ExploreItemViewModel ExploreItem {
            get {
                return (ExploreItemViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The copies run after base.InitializeViewModel, so they replace anything the base
            // call assigned to these same properties.
            var vm = (ExploreItemViewModel)model;
            vm.IconName = this._IconName;
            vm.ExploreId = this._ExploreId;
            vm.EventType = this._EventType;
            vm.Name = this._Name;
            vm.IsComplete = this._IsComplete;
        }
        
        /// <summary>
        /// The two bindings are independent: turning off either toggle leaves the other binding in
        /// place.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if (this._BindName) {
                this.BindTextToProperty(this._NameInput, ExploreItem.NameProperty);
            }
            if (this._BindEventType) {
                this.BindTextToProperty(this._EventTypeInput, ExploreItem.EventTypeProperty);
            }
        }
    }
}
