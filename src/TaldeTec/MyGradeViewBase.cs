/*
 * Unity view that shows grade data from a MyGradeGuiViewModel. It mirrors the MyGrade string into
 * a Text component and routes the integer Status to an overridable StatusChanged hook. During
 * initialization the inspector values for both are written into the model. The Execute helpers
 * publish GetChangeItems and GetRecords commands with the model as sender.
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
	
	public class MyGradeViewBase : uFrame.MVVM.Views.ViewBase
	{
        
        [uFrame.MVVM.Attributes.UFGroup("MyGrade")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_MyGradeinput")]
        protected UnityEngine.UI.Text _MyGradeInput;
        /// <summary>
        /// Passed as the third argument of BindProperty for the Status binding; false by default.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("Status")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StatusonlyWhenChanged")]
        protected bool _StatusOnlyWhenChanged = false;
        [UnityEngine.SerializeField()]
        private MyGradeNode _MyGradeNode;
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _MyGrade;
        /// <summary>
        /// Inspector default for the model's Status, applied in InitializeViewModel.
        /// </summary>
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _Status;
        [uFrame.MVVM.Attributes.UFToggleGroup("MyGrade")]
        [UnityEngine.HideInInspector()]
        public bool _BindMyGrade = true;
        [uFrame.MVVM.Attributes.UFToggleGroup("Status")]
        [UnityEngine.HideInInspector()]
        public bool _BindStatus = true;
        
        /// <summary>
        /// Uses the assigned component if present; otherwise it obtains one via EnsureComponent on
        /// this GameObject and caches it.
        /// </summary>
        public virtual MyGradeNode MyGradeNode
        {
            get
            {
                return _MyGradeNode ?? (_MyGradeNode = ViewBindings.EnsureComponent<MyGradeNode>(this.gameObject));
            }
        }
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Declares MyGradeGuiViewModel as the model type. The MyGradeGui accessor casts to the
        /// same type, so the two must stay in step or the cast fails.
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MyGradeGuiViewModel);
            }
        }
        
        public MyGradeGuiViewModel MyGradeGui
        {
            get
            {
                return (MyGradeGuiViewModel)this.ViewModelObject;
            }
        }

        /// <summary>
        /// Base initialization first, then the inspector's MyGrade and Status replace the model's
        /// values.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model)
        {
            base.InitializeViewModel(model);
            var casted = (MyGradeGuiViewModel)model;
            casted.MyGrade = this._MyGrade;
            casted.Status = this._Status;
        }

        public override void Bind()
        {
            base.Bind();
            // The text binding needs _MyGradeInput assigned; it is passed on without a null check.
            if (_BindMyGrade)
            {
                this.BindTextToProperty(this._MyGradeInput, this.MyGradeGui.MyGradeProperty);
            }
            if (_BindStatus)
            {
                this.BindProperty<int>(this.MyGradeGui.StatusProperty, StatusChanged, _StatusOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty hook that receives each Status value the binding delivers; subclasses override it
        /// to react to status changes.
        /// </summary>
        public virtual void StatusChanged(int arg1)
        {
        }

        /// <summary>
        /// Creates a new command with Sender set to this view's model and publishes it on
        /// GetChangeItems.
        /// </summary>
        public virtual void ExecuteGetChangeItems()
        {
            this.MyGradeGui.GetChangeItems.OnNext(new GetChangeItemsCommand{ Sender = this.MyGradeGui });
        }

        public virtual void ExecuteGetRecords()
        {
            this.MyGradeGui.GetRecords.OnNext(new GetRecordsCommand{ Sender = this.MyGradeGui });
        }

        /// <summary>
        /// The caller's Sender is replaced by this view's model before the command goes out.
        /// </summary>
        public virtual void ExecuteGetChangeItems(GetChangeItemsCommand command)
        {
            command.Sender = this.MyGradeGui;
            this.MyGradeGui.GetChangeItems.OnNext(command);
        }

        public virtual void ExecuteGetRecords(GetRecordsCommand command)
        {
            command.Sender = this.MyGradeGui;
            this.MyGradeGui.GetRecords.OnNext(command);
        }
	}
}
