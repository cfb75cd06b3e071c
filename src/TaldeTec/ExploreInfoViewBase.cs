/*
 * Unity view base for an ExploreInfoViewModel. The inspector value _ExploreName is copied into the
 * model in InitializeViewModel. Bind then mirrors the model's ExploreNameProperty into a UI Text
 * component, and both ExecuteRefresh overloads push a RefreshCommand into the model's Refresh
 * signal with the model as Sender.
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
    public class ExploreInfoViewBase : ViewBase {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _ExploreName;
        
        [HideInInspector]
        [UFGroup("ExploreName")]
        [SerializeField]
        [FormerlySerializedAs("_ExploreNameinput")]
        protected Text _ExploreNameInput;
        
        [UFToggleGroup("ExploreName")]
        [HideInInspector]
        public bool _BindExploreName = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(ExploreInfoViewModel);
            }
        }
        
        /// <summary>
        /// A direct cast of ViewModelObject: it throws InvalidCastException when the attached model
        /// is of another type, and yields null when none is attached.
        /// </summary>
        public ExploreInfoViewModel ExploreInfo {
            get {
                return (ExploreInfoViewModel)this.ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vm = (ExploreInfoViewModel)model;
            vm.ExploreName = this._ExploreName;
        }
        
        public override void Bind() {
            base.Bind();
            // With _BindExploreName unchecked, no binding is made and the Text component is never
            // updated from the model.
            if (this._BindExploreName) {
                this.BindTextToProperty(this._ExploreNameInput, ExploreInfo.ExploreNameProperty);
            }
        }
        
        public virtual void ExecuteRefresh(RefreshCommand command) {
            // Any Sender the caller set is overwritten, so the command always reports this view's
            // model.
            command.Sender = this.ExploreInfo;
            this.ExploreInfo.Refresh.OnNext(command);
        }
        
        public virtual void ExecuteRefresh(int arg) {
            this.ExploreInfo.Refresh.OnNext(new RefreshCommand() {
                        Sender = this.ExploreInfo, Argument = arg});
        }
    }
}
