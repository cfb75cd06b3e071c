using uFrame.MVVM.Attributes;
using uFrame.MVVM.Views;

using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UniRx;
using FensaBex.Common;
namespace TaldeTec
{
    /// <summary>
    /// Holds inspector-set starting values that are copied into a ModelDisplayAniViewModel when the
    /// view initializes it.
    /// </summary>
    public class ModelDisplayAniViewBase : ViewBase
    {
        /// <summary>
        /// Hidden from the inspector but still serialized, so a value stored in the scene or prefab
        /// still seeds the view model.
        /// </summary>
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public string _ModelName;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public Texture2D _Icon;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _IconName;
        
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsChoose;
        
        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public int _ExploreId;
        
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _IsHave;
    
        /// <summary>
        /// Default identifier used to resolve the view model for this view.
        /// </summary>
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
    
        /// <summary>
        /// Gets the type of the view model for this view.
        /// </summary>
        public override System.Type ViewModelType
        {
            get { return typeof(ModelDisplayAniViewModel); }
        }
    
        /// <summary>
        /// Gets the ViewModel for this View.
        /// </summary>
        public ModelDisplayAniViewModel ModelDisplayAni
        {
            // The direct cast throws if the bound view model is another type and returns null when
            // none is bound.
            get { return ((ModelDisplayAniViewModel)(ViewModelObject)); }
        }
        
        /// <summary>
        /// Initializes the ViewModel.
        /// </summary>
        /// <param name="model"></param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            // Base runs first, so the assignments below come after it and win over any value it
            // sets for these properties.
            base.InitializeViewModel(model);
            ModelDisplayAniViewModel vm = ((ModelDisplayAniViewModel)(model));
            vm.ModelName = this._ModelName;
            vm.Icon = this._Icon;
            vm.IconName = this._IconName;
            vm.IsChoose = this._IsChoose;
            vm.ExploreId = this._ExploreId;
            vm.IsHave = this._IsHave;
        }
        
        /// <summary>
        /// Called to Bind the ViewModel.  This is called after InitializeViewModel.  You can override this to provide custom binding logic.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
    }
}
