/*
 * Base view for the common-task panel. It binds the view model's CommonTasks collection to child
 * views and sends GetTasks commands to the view model. Bind hands the collection to
 * BindToViewCollection along with three virtual hooks (create, added, removed), and it does this
 * only while _BindCommonTasks is set. Subclasses override those hooks to control how entries
 * appear. The ActivityCommonTaskObj component is looked up on first access and then cached.
 */
namespace TaldeTec {
    using System;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.MVVM.ViewModels;
    using uFrame.MVVM.Views;
    
    
    public class ActivityCommonTaskViewBase : ViewBase {
        
        /// <summary>
        /// Editor-assigned template reference; when left empty, the ActivityCommonTaskObj property
        /// fills it from this game object.
        /// </summary>
        [UnityEngine.SerializeField()]
        private ActivityCommonTaskObj _ActivityCommonTaskObj;
        
        /// <summary>
        /// Transform handed to BindToViewCollection as the parent for created entry views.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("CommonTasks")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CommonTasksparent")]
        [UnityEngine.HideInInspector()]
        protected UnityEngine.Transform _CommonTasksParent;
        
        /// <summary>
        /// Passed unchanged as the last argument of BindToViewCollection.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("CommonTasks")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CommonTasksviewFirst")]
        [UnityEngine.HideInInspector()]
        protected bool _CommonTasksViewFirst;
        
        /// <summary>
        /// When cleared, Bind skips the collection binding, so none of the three hooks are ever
        /// called.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("CommonTasks")]
        [UnityEngine.HideInInspector()]
        public bool _BindCommonTasks = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(ActivityCommonTaskViewModel);
            }
        }
        
        public ActivityCommonTaskViewModel ActivityCommonTask {
            get {
                // A plain cast of the bound view model: null before a model is attached, and it
                // throws if the model is not an ActivityCommonTaskViewModel.
                return ((ActivityCommonTaskViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual ActivityCommonTaskObj ActivityCommonTaskObj {
            get {
                // The null-coalescing assignment means EnsureComponent is called only on the first
                // access while the field is empty; after that the cached component is returned.
                return (this._ActivityCommonTaskObj ?? (this._ActivityCommonTaskObj = ViewBindings.EnsureComponent<ActivityCommonTaskObj>(this.gameObject)));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindCommonTasks) {
                // The hooks are passed as delegates to virtual methods, so overrides in subclasses
                // receive every create, add and remove.
                this.BindToViewCollection(this.ActivityCommonTask.CommonTasks, new Func<ViewModel, ViewBase>(this.CommonTasksCreateView), new Action<ViewBase>(this.CommonTasksAdded), new Action<ViewBase>(this.CommonTasksRemoved), this._CommonTasksParent, this._CommonTasksViewFirst);
            }
        }
        
        public virtual ViewBase CommonTasksCreateView(ViewModel viewModel) {
            // The default creation path instantiates a view for the model without any template.
            return this.InstantiateView(viewModel);
        }
        
        public virtual void CommonTasksAdded(ViewBase view) {
        }

        public virtual void CommonTasksRemoved(ViewBase view) {
        }
        
        /// <summary>
        /// Builds a fresh command whose Sender is the current view model and pushes it into the
        /// GetTasks stream.
        /// </summary>
        public virtual void ExecuteGetTasks() {
            this.ActivityCommonTask.GetTasks.OnNext(new GetTasksCommand() {
                    Sender = this.ActivityCommonTask});
        }
        
        public virtual void ExecuteGetTasks(GetTasksCommand command) {
            // Any Sender already on the passed command is overwritten with this view's model.
            command.Sender = this.ActivityCommonTask;
            this.ActivityCommonTask.GetTasks.OnNext(command);
        }
    }
}
