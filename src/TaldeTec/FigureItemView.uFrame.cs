#pragma warning disable
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.MVVM.Bindings;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
	/// <summary>
	/// Auto-generated View Component for the FigureItemViewModel
	/// </summary>
	public class FigureItemViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		/// <summary>
		/// Was the property: 'Nameinput'
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_Nameinput")]
        [uFrame.MVVM.Attributes.UFGroup("Name")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _NameInput;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Name")]
        [UnityEngine.HideInInspector]
        public bool _BindName = true;
        /// <summary>
        /// Was the property: 'Name'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _Name;
        /// <summary>
        /// Was the property: 'BackIcon'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public string _BackIcon;
        /// <summary>
        /// Was the property: 'IsCheck'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public bool _IsCheck;
        /// <summary>
        /// Was the property: 'FigureId'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _FigureId;
        /// <summary>
        /// Was the property: 'ExploreId'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _ExploreId;
        /// <summary>
        /// Was the property: 'IsObtain'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public bool _IsObtain;
		
        /// <summary>
        /// The default identifier for this view
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The associated view model type
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                // This must agree with the casts in FigureItem and InitializeViewModel, or they
                // throw InvalidCastException.
                return typeof(FigureItemViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model
        /// </summary>
        public FigureItemViewModel FigureItem
        {
            // The cast throws if the attached view model is not a FigureItemViewModel.
            get { return (FigureItemViewModel)ViewModelObject; }
        }
        
        /// <summary>
        /// This will initialize all of the view model values for the FigureItem
        /// </summary>
        /// <param name="model">The view model</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = (FigureItemViewModel)model;
            // All six inspector values are copied into the model, but only Name is bound to a
            // widget in this class.
            typedModel.Name = this._Name;
            typedModel.BackIcon = this._BackIcon;
            // IsCheck and IsObtain are set here only. No binding in this class shows them.
            typedModel.IsCheck = this._IsCheck;
            typedModel.FigureId = this._FigureId;
            typedModel.ExploreId = this._ExploreId;
            typedModel.IsObtain = this._IsObtain;
        }
        
        /// <summary>
        /// This will bind all of your events in the domain to the view
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // With the toggle off, the name Text is never updated from the view model.
            if ((_BindName == true))
            {
                // This is the only binding in this class. BackIcon, IsCheck, FigureId, ExploreId
                // and IsObtain need a subclass to appear on screen.
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, _NameInput, this.FigureItem.NameProperty);
            }
        }
	}
}
