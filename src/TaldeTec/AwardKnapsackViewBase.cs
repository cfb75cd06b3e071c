/*
 * Mirrors the bound AwardKnapsackGuiViewModel into the scene: Bind turns each entry of its
 * BoxItems collection into a child view under _BoxItemsParent, and the Execute methods push
 * GetAwardKnapsack commands into the view model's command stream. Child views come from
 * BoxItemsCreateView, and the empty BoxItemsAdded/BoxItemsRemoved hooks let subclasses react as
 * views come and go. Bind reads AwardKnapsackGui, so a view model must already be assigned when it
 * runs.
 */
using System;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;


namespace TaldeTec
{
	public class AwardKnapsackViewBase : ViewBase
	{
		
		[SerializeField]
		[HideInInspector]
		[FormerlySerializedAs("_BoxItemsparent")]
		[UFGroup("BoxItems")]
		protected UnityEngine.Transform _BoxItemsParent;
		
		[HideInInspector]
		[FormerlySerializedAs("_BoxItemsviewFirst")]
		[SerializeField]
		[UFGroup("BoxItems")]
		protected bool _BoxItemsViewFirst;
        
		[UFToggleGroup("BoxItems")]
		[HideInInspector]
		public bool _BindBoxItems = true;
		
		[SerializeField]
		private BoxObj _BoxObj;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override Type ViewModelType
        {
            get
            {
                return typeof(AwardKnapsackGuiViewModel);
            }
        }
        
        public AwardKnapsackGuiViewModel AwardKnapsackGui
        {
            get
            {
                // The cast throws if the assigned view model is not an AwardKnapsackGuiViewModel,
                // the type ViewModelType reports.
                return (AwardKnapsackGuiViewModel)ViewModelObject;
            }
        }
        
		public virtual BoxObj BoxObj
        {
            get
            {
                // The EnsureComponent result is stored in _BoxObj, so the call repeats only while
                // the field is null.
                return _BoxObj ?? (_BoxObj = this.gameObject.EnsureComponent<BoxObj>());
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
            // When cleared, BoxItems is not bound and no child views are created for its entries.
            if (this._BindBoxItems)
            {
                this.BindToViewCollection<BoxItemObjViewModel>(this.AwardKnapsackGui.BoxItems, this.BoxItemsCreateView, BoxItemsAdded, BoxItemsRemoved, _BoxItemsParent, _BoxItemsViewFirst);
            }
        }
		
		public virtual ViewBase BoxItemsCreateView(ViewModel viewModel)
		{
			return InstantiateView(viewModel);
		}
        
		public virtual void BoxItemsAdded(ViewBase view)
		{
		}
        
		public virtual void BoxItemsRemoved(ViewBase view)
		{
		}
        
        public virtual void ExecuteGetAwardKnapsack()
        {
            var command = new GetAwardKnapsackCommand();
            // Sender is set before OnNext so that anything handling the command sees which view
            // model issued it.
            command.Sender = this.AwardKnapsackGui;
            this.AwardKnapsackGui.GetAwardKnapsack.OnNext(command);
        }

        public virtual void ExecuteGetAwardKnapsack(GetAwardKnapsackCommand command)
        {
            // A caller-supplied Sender is overwritten with this view's model.
            command.Sender = this.AwardKnapsackGui;
            this.AwardKnapsackGui.GetAwardKnapsack.OnNext(command);
        }
	}
}
