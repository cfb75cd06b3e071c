/*
 * Unity view that presents one grade task item. During initialization it copies inspector-set
 * values into a GradeTaskItemViewModel. In Bind it sends that model's icon and completion flag to
 * overridable change hooks and mirrors its name and grade into UI Text components, and each
 * binding can be switched off by its _Bind flag. The Execute methods push commands onto the
 * model's signals with the model as sender. Bind and the Execute methods read GradeTaskItem, so a
 * model of this type must already be attached.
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
	
	public class GradeTaskItemViewBase : uFrame.MVVM.Views.ViewBase
	{
        
        /// <summary>
        /// Passed as the third argument of BindProperty for the icon binding; false by default.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("GradeTaskIcon")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeTaskIcononlyWhenChanged")]
        protected bool _GradeTaskIconOnlyWhenChanged = false;
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("IsAccomplish")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsAccomplishonlyWhenChanged")]
        protected bool _IsAccomplishOnlyWhenChanged = false;
        /// <summary>
        /// Text component that BindTextToProperty links to GradeTaskNameProperty; Bind passes it on
        /// without a null check.
        /// </summary>
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("GradeTaskName")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_GradeTaskNameinput")]
        protected UnityEngine.UI.Text _GradeTaskNameInput;
        [UnityEngine.SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Grade")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Gradeinput")]
        protected UnityEngine.UI.Text _GradeInput;
        /// <summary>
        /// Backing field for the GradeTaskItemImage property; it may be left empty in the inspector
        /// and filled on first access.
        /// </summary>
        [UnityEngine.SerializeField()]
        private GradeTaskItemImage _GradeTaskItemImage;
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public bool _IsAccomplish;
        /// <summary>
        /// Copied into the model during initialization, but unlike the other values it gets no
        /// binding in Bind.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _GradeTaskId;
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public Texture2D _GradeTaskIcon;
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("GradeTaskIcon")]
        public bool _BindGradeTaskIcon = true;
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Grade;
        [uFrame.MVVM.Attributes.UFToggleGroup("IsAccomplish")]
        [UnityEngine.HideInInspector()]
        public bool _BindIsAccomplish = true;
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _GradeTaskName;
        [uFrame.MVVM.Attributes.UFToggleGroup("GradeTaskName")]
        [UnityEngine.HideInInspector()]
        public bool _BindGradeTaskName = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("Grade")]
        [UnityEngine.HideInInspector()]
        public bool _BindGrade = true;
        
        /// <summary>
        /// Returns the assigned component if there is one; otherwise it calls
        /// ViewBindings.EnsureComponent on this GameObject and caches the result in the field, so
        /// later reads skip the lookup.
        /// </summary>
        public virtual GradeTaskItemImage GradeTaskItemImage
        {
            get
            {
                return _GradeTaskItemImage ?? (_GradeTaskItemImage = ViewBindings.EnsureComponent<GradeTaskItemImage>(this.gameObject));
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
                return typeof(GradeTaskItemViewModel);
            }
        }
        
        /// <summary>
        /// Hard cast of ViewModelObject: it throws InvalidCastException if another model type is
        /// attached and yields null if none is.
        /// </summary>
        public GradeTaskItemViewModel GradeTaskItem
        {
            get
            {
                return (GradeTaskItemViewModel)this.ViewModelObject;
            }
        }

        /// <summary>
        /// Base initialization runs first, then the five inspector values overwrite the model's
        /// values. A model created for this view therefore starts with the designer-set defaults.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var casted = (GradeTaskItemViewModel)model;
            casted.IsAccomplish = this._IsAccomplish;
            casted.GradeTaskId = this._GradeTaskId;
            casted.GradeTaskIcon = this._GradeTaskIcon;
            casted.Grade = this._Grade;
            casted.GradeTaskName = this._GradeTaskName;
        }

        /// <summary>
        /// Each binding is made only when its toggle is true. The icon and flag bindings call the
        /// virtual hooks below, while the name and grade bindings need their Text fields assigned.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindGradeTaskIcon)
            {
                this.BindProperty<Texture2D>(GradeTaskItem.GradeTaskIconProperty, GradeTaskIconChanged, _GradeTaskIconOnlyWhenChanged);
            }
            if (_BindIsAccomplish)
            {
                this.BindProperty<bool>(GradeTaskItem.IsAccomplishProperty, IsAccomplishChanged, _IsAccomplishOnlyWhenChanged);
            }
            if (_BindGradeTaskName)
            {
                this.BindTextToProperty(this._GradeTaskNameInput, GradeTaskItem.GradeTaskNameProperty);
            }
            if (_BindGrade)
            {
                this.BindTextToProperty(this._GradeInput, GradeTaskItem.GradeProperty);
            }
        }

        /// <summary>
        /// Empty hook for subclasses; the icon binding calls it with the texture it delivers.
        /// </summary>
        public virtual void GradeTaskIconChanged(Texture2D arg1)
        {
        }

        public virtual void IsAccomplishChanged(bool arg1)
        {
        }

        /// <summary>
        /// Builds a fresh command whose Sender is this item's model and publishes it on the model's
        /// ClickGradeTask signal.
        /// </summary>
        public virtual void ExecuteClickGradeTask()
        {
            GradeTaskItem.ClickGradeTask.OnNext(new ClickGradeTaskCommand{ Sender = this.GradeTaskItem });
        }

        public virtual void ExecuteGetGradeTasks()
        {
            GradeTaskItem.GetGradeTasks.OnNext(new GetGradeTasksCommand{ Sender = this.GradeTaskItem });
        }

        /// <summary>
        /// Replaces any Sender already set on the command with this view's model before publishing,
        /// so the published command always names this item.
        /// </summary>
        public virtual void ExecuteClickGradeTask(ClickGradeTaskCommand command)
        {
            command.Sender = this.GradeTaskItem;
            GradeTaskItem.ClickGradeTask.OnNext(command);
        }

        public virtual void ExecuteGetGradeTasks(GetGradeTasksCommand command)
        {
            command.Sender = this.GradeTaskItem;
            GradeTaskItem.GetGradeTasks.OnNext(command);
        }
	}
}
