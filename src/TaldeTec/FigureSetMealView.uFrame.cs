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
	/// Auto-generated View Component for the FigureSetMealViewModel
	/// </summary>
	public class FigureSetMealViewBase : uFrame.MVVM.Views.ViewBase
	{
		
		/// <summary>
		/// Was the property: 'IsRefreshViewonlyWhenChanged'
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsRefreshViewonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("IsRefreshView")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected bool _IsRefreshViewOnlyWhenChanged;
        /// <summary>
        /// Toggles whether to bind __to__ this member.
        /// This binds it to the view model
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("IsRefreshView")]
        [UnityEngine.HideInInspector]
        public bool _BindIsRefreshView = true;
        /// <summary>
        /// Was the property: 'IsRefreshView'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public bool _IsRefreshView;
        /// <summary>
        /// Was the property: 'SetMealId'
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _SetMealId;
		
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
                // This must agree with the casts in FigureSetMeal and InitializeViewModel, or they
                // throw InvalidCastException.
                return typeof(FigureSetMealViewModel);
            }
        }
        
        /// <summary>
        /// The typed view model
        /// </summary>
        public FigureSetMealViewModel FigureSetMeal
        {
            // The cast throws if the attached view model is not a FigureSetMealViewModel.
            get { return (FigureSetMealViewModel)ViewModelObject; }
        }
        
        /// <summary>
        /// This will initialize all of the view model values for the FigureSetMeal
        /// </summary>
        /// <param name="model">The view model</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedModel = (FigureSetMealViewModel)model;
            // The inspector values become the model's starting state and overwrite whatever it
            // held.
            typedModel.IsRefreshView = this._IsRefreshView;
            typedModel.SetMealId = this._SetMealId;
        }
        
        /// <summary>
        /// This will bind all of your events in the domain to the view
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if ((_BindIsRefreshView == true))
            {
                // IsRefreshViewChanged receives the flag. Its only-when-changed option comes from
                // the inspector.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, FigureSetMeal.IsRefreshViewProperty, this.IsRefreshViewChanged, _IsRefreshViewOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// The handler does nothing by default. A subclass overrides it to redraw when the refresh
        /// flag is pushed.
        /// </summary>
        public virtual void IsRefreshViewChanged(bool arg1)
        {
        }
        /// <summary>
        /// Executes FigureSetMeal.RefreshSetMeal on the view model
        /// </summary>
        /// <param name="command">The rx command</param>
        public virtual void ExecuteRefreshSetMeal(RefreshSetMealCommand command)
        {
            // Sender is always replaced with the current view model before the command is
            // published.
            command.Sender = FigureSetMeal;
            FigureSetMeal.RefreshSetMeal.OnNext(command);
        }
        /// <summary>
        /// Executes FigureSetMeal.RefreshSetMeal
        /// </summary>
        /// <param name="arg">The value for the argument</param>
        public virtual void ExecuteRefreshSetMeal(int arg)
        {
            // This builds the command with Sender and Argument, matching the command overload
            // above.
            FigureSetMeal.RefreshSetMeal.OnNext(new RefreshSetMealCommand(){Sender=FigureSetMeal,Argument=arg});
        }
	}
}
