/*
 * Base view for the general situation screen. It declares GeneralSituationViewModel as its model
 * type and seeds the model's IsRefresh from the serialized _IsRefresh field. During Bind it
 * subscribes IsRefreshChanged to the model's IsRefresh property unless _BindIsRefresh is off.
 */
using uFrame.MVVM.Attributes;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using UniRx;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.MVVM.Views;
using System;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;

namespace TaldeTec
{
    public class GeneralSituationViewBase : ViewBase {
        
        [SerializeField]
        [UFGroup("View Model Properties")]
		[HideInInspector]
        public bool _IsRefresh;
        
        /// <summary>
        /// Forwarded as the last argument of BindProperty in Bind.
        /// </summary>
        [FormerlySerializedAs("_IsRefreshonlyWhenChanged")]
		[HideInInspector]
        [SerializeField]
        [UFGroup("IsRefresh")]
        protected bool _IsRefreshOnlyWhenChanged;
        
        /// <summary>
        /// Set this field to disable binding to this property
        /// </summary>
        [UFToggleGroup("IsRefresh")]
		[HideInInspector]
        public bool _BindIsRefresh = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType {
            get {
                return typeof(GeneralSituationViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject, so it throws if a model of another type is attached.
        /// </summary>
        public GeneralSituationViewModel GeneralSituation {
            get {
                return (GeneralSituationViewModel)ViewModelObject;
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // The cast assumes the model matches ViewModelType; the inspector value then
            // overwrites whatever IsRefresh the model held.
            var viewModel = ((GeneralSituationViewModel)(model));
            viewModel.IsRefresh = _IsRefresh;
        }
        
        public override void Bind() {
            base.Bind();
            if (_BindIsRefresh) {
                ViewBindings.BindProperty(this, GeneralSituation.IsRefreshProperty, IsRefreshChanged, _IsRefreshOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook; GeneralSituationView overrides it to rebuild its list.
        /// </summary>
        public virtual void IsRefreshChanged(bool arg1) {
        }
    }
}
