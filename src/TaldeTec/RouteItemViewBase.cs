/*
 * Holds the inspector-serialized starting values for a route item view: id, type, name, intro,
 * chosen flag, time, process text and place count. ViewModelType names RouteItemViewModel as the
 * model type this view expects. InitializeViewModel casts the model to that type and copies each
 * stored field onto the matching property. RouteItem gives typed access to the bound model.
 */
namespace TaldeTec {
    using System;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;
    using uFrame.MVVM.Attributes;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class RouteItemViewBase : ViewBase {
        
        /// <summary>
        /// The fields are serialized but hidden in the inspector. Each one is only a starting value
        /// that InitializeViewModel pushes into the model.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _RouteId;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _RouteType;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Name;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Intro;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public bool _IsChoose;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Time;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public string _Process;
        
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        public int _PlaceCount;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// This type has to match the cast in RouteItem and InitializeViewModel, or those casts
        /// throw.
        /// </summary>
        public override Type ViewModelType {
            get {
                return typeof(RouteItemViewModel);
            }
        }
        
        public RouteItemViewModel RouteItem {
            get {
                return ((RouteItemViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // The base initialisation runs first, and then the serialized values overwrite the
            // matching model properties.
            base.InitializeViewModel(model);
            var viewModel = ((RouteItemViewModel)(model));
            viewModel.RouteId = this._RouteId;
            viewModel.RouteType = this._RouteType;
            viewModel.Name = this._Name;
            viewModel.Intro = this._Intro;
            viewModel.IsChoose = this._IsChoose;
            viewModel.Time = this._Time;
            viewModel.Process = this._Process;
            viewModel.PlaceCount = this._PlaceCount;
        }

        /// <summary>
        /// No bindings are added beyond those of the base class.
        /// </summary>
        public override void Bind() {
            base.Bind();
        }
    }
}
