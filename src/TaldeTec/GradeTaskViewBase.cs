/*
 * Unity view for a list of grade tasks. It binds the GradeTaskViewModel's GradeTaskItems
 * collection to child views, creating one view per item model under a chosen parent transform.
 * Creating, adding and removing views go through virtual callbacks that subclasses can override,
 * and a helper publishes GetGradeTask commands with the model as sender.
 */
namespace TaldeTec
{
	using UniRx; 
	using uFrame; 
	using uFrame.Kernel; 
	using uFrame.Kernel.Serialization; 
	using uFrame.MVVM; 
	using uFrame.MVVM.Services; 
	using uFrame.MVVM.Bindings; 
	using TaldeTec; 
	
	
	
	using UnityEngine;
	
	public class GradeTaskViewBase : uFrame.MVVM.Views.ViewBase
	{
        
        /// <summary>
        /// Parent transform for the views built from GradeTaskItems, handed to
        /// BindToViewCollection.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("GradeTaskItems")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeTaskItemsparent")]
        protected UnityEngine.Transform _GradeTaskItemsParent;
        /// <summary>
        /// Passed as the last argument of BindToViewCollection; false by default.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("GradeTaskItems")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeTaskItemsviewFirst")]
        protected bool _GradeTaskItemsViewFirst = false;
        [UnityEngine.SerializeField()]
        private GradeTaskObj _GradeTaskObj;
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("GradeTaskItems")]
        public bool _BindGradeTaskItems = true;
        
        public virtual GradeTaskObj GradeTaskObj
        {
            get
            {
                // Uses the assigned component, or obtains one through EnsureComponent on this
                // GameObject and caches it.
                return _GradeTaskObj ?? (_GradeTaskObj = ViewBindings.EnsureComponent<GradeTaskObj>(this.gameObject));
            }
        }
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(GradeTaskViewModel);
            }
        }
        
        public GradeTaskViewModel GradeTask
        {
            get
            {
                return (GradeTaskViewModel)this.ViewModelObject;
            }
        }

        /// <summary>
        /// Only base initialization; this view copies no inspector values into its model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            // When the toggle is off, the collection is not mirrored and the three callbacks below
            // are never handed to the binding.
            if (_BindGradeTaskItems)
            {
                this.BindToViewCollection(GradeTask.GradeTaskItems, GradeTaskItemsCreateView, GradeTaskItemsAdded, GradeTaskItemsRemoved, _GradeTaskItemsParent, _GradeTaskItemsViewFirst);
            }
        }

        /// <summary>
        /// Default factory for each collection entry: InstantiateView builds a view for the given
        /// item model. Override it to change how item views are built.
        /// </summary>
        public virtual uFrame.MVVM.Views.ViewBase GradeTaskItemsCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel)
        {
            return this.InstantiateView(viewModel);
        }

        /// <summary>
        /// Empty hooks that the collection binding receives for views it adds and removes.
        /// </summary>
        public virtual void GradeTaskItemsAdded(uFrame.MVVM.Views.ViewBase view)
        {
        }

        public virtual void GradeTaskItemsRemoved(uFrame.MVVM.Views.ViewBase view)
        {
        }

        public virtual void ExecuteGetGradeTask()
        {
            GradeTask.GetGradeTask.OnNext(new GetGradeTaskCommand{ Sender = this.GradeTask });
        }

        /// <summary>
        /// The caller's Sender is overwritten with this view's model before the command is
        /// published.
        /// </summary>
        public virtual void ExecuteGetGradeTask(GetGradeTaskCommand command)
        {
            command.Sender = this.GradeTask;
            GradeTask.GetGradeTask.OnNext(command);
        }
	}
}
