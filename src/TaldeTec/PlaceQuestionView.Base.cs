/*
 * Generated base view for the place question screen. Hidden serialized fields hold starting
 * values, and InitializeViewModel copies them into a PlaceQuestionViewModel, resolving the option
 * views to their AnswerItemViewModels. Bind then links the Tip, EndTip, Question and DialogShow
 * text to UI Text components. It also routes EndTip, AnswserType, IsAnswering and DialogShow
 * changes to virtual hooks that a subclass overrides. Each binding has its own toggle, so the
 * inspector can switch it off.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Services;
using uFrame.MVVM.Attributes;

namespace TaldeTec {
    /// <summary>
    /// Subclasses override the four empty hooks at the bottom to react to view-model changes.
    /// Overriding Bind or InitializeViewModel without calling base would skip all of this wiring.
    /// </summary>
    public class PlaceQuestionViewBase : uFrame.MVVM.Views.ViewBase {
        /// <summary>
        /// This field and the scalar fields after it are copied into the matching view-model
        /// property once, in InitializeViewModel. Changing them in the inspector later does not
        /// reach an already initialized view model.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _FigureIds;
        
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public bool _IsComplete;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _RouteId;
        
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _ExploreId;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _QuestionProcess;
        
        /// <summary>
        /// Held as an int, not a bool. Its value reaches IsAnsweringChanged unchanged, so any
        /// subclass arithmetic on it depends on it being 0 or 1.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _IsAnswering;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _QuestionId;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Question;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _DialogProcess;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Tip;
        
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _EndTip;
        
        /// <summary>
        /// Its value reaches AnswserTypeChanged unchanged, which lets a subclass choose between
        /// answer layouts by number.
        /// </summary>
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public int _AnswserType;
        
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _DialogShow;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _RighAnswer;
        
        /// <summary>
        /// The Type1 fields hold two option views (A, B) and the Type2 fields hold four (A to D).
        /// In InitializeViewModel each one is turned into an AnswerItemViewModel through
        /// ViewService.FetchViewModel.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public uFrame.MVVM.Views.ViewBase _OptionAType1;
        
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public uFrame.MVVM.Views.ViewBase _OptionBType1;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public uFrame.MVVM.Views.ViewBase _OptionAType2;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public uFrame.MVVM.Views.ViewBase _OptionBType2;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public uFrame.MVVM.Views.ViewBase _OptionCType2;
        
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public uFrame.MVVM.Views.ViewBase _OptionDType2;
        
        /// <summary>
        /// FormerlySerializedAs keeps values that Unity saved under the older lowercase field name,
        /// so scenes keep their reference after the rename.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Tipinput")]
        [uFrame.MVVM.Attributes.UFGroup("Tip")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        protected UnityEngine.UI.Text _TipInput;
        
        /// <summary>
        /// When false, Bind skips linking Tip to _TipInput. Tip then has no other binding in this
        /// class.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("Tip")]
        public bool _BindTip = true;
        
        /// <summary>
        /// Text component that receives EndTip. The same property is also sent to EndTipChanged
        /// when _BindEndTip is true.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("EndTip")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EndTipinput")]
        protected UnityEngine.UI.Text _EndTipInput;
        
        /// <summary>
        /// Controls both EndTip bindings at once: the text binding and the EndTipChanged callback.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("EndTip")]
        [UnityEngine.HideInInspector]
        public bool _BindEndTip = true;
        
        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for EndTipChanged. It is false
        /// unless set in the inspector.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("EndTip")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_EndTiponlyWhenChanged")]
        protected bool _EndTipOnlyWhenChanged;
        
        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for AnswserTypeChanged.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("AnswserType")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_AnswserTypeonlyWhenChanged")]
        protected bool _AnswserTypeOnlyWhenChanged;
        
        /// <summary>
        /// AnswserType has no text binding, only the AnswserTypeChanged callback, so turning this
        /// off stops any layout switching in a subclass.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("AnswserType")]
        [UnityEngine.HideInInspector]
        public bool _BindAnswserType = true;
        
        /// <summary>
        /// Text component that receives the Question string when _BindQuestion is true.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("Question")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_Questioninput")]
        protected UnityEngine.UI.Text _QuestionInput;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("Question")]
        [UnityEngine.HideInInspector]
        public bool _BindQuestion = true;
        
        /// <summary>
        /// Passed as the onlyWhenChanged argument of BindProperty for IsAnsweringChanged.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("IsAnswering")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsAnsweringonlyWhenChanged")]
        protected bool _IsAnsweringOnlyWhenChanged;
        
        [uFrame.MVVM.Attributes.UFToggleGroup("IsAnswering")]
        [UnityEngine.HideInInspector]
        public bool _BindIsAnswering = true;
        
        /// <summary>
        /// Text component for DialogShow. The same property also drives DialogShowChanged, so one
        /// change can update two places.
        /// </summary>
        [UnityEngine.HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("DialogShow")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DialogShowinput")]
        protected UnityEngine.UI.Text _DialogShowInput;
        
        /// <summary>
        /// Controls both DialogShow bindings, the Text link and the DialogShowChanged callback.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("DialogShow")]
        [UnityEngine.HideInInspector]
        public bool _BindDialogShow = true;
        
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DialogShowonlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("DialogShow")]
        protected bool _DialogShowOnlyWhenChanged;
        
        /// <summary>
        /// Only forwards to the base value. It exists so that a subclass has a place to override
        /// the identifier.
        /// </summary>
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which view-model type this view works with, so the model handed to
        /// InitializeViewModel is expected to be a PlaceQuestionViewModel.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(PlaceQuestionViewModel);
            }
        }
        
        /// <summary>
        /// A typed shortcut used by Bind. The direct cast throws if ViewModelObject holds another
        /// type, and it returns null if no view model is set.
        /// </summary>
        public PlaceQuestionViewModel PlaceQuestion {
            get {
                return ((PlaceQuestionViewModel)(this.ViewModelObject));
            }
        }
        
        /// <summary>
        /// Runs before Bind, so the bindings later see the values copied here and not the view
        /// model's defaults.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            base.InitializeViewModel(model);
            PlaceQuestionViewModel viewModel = ((PlaceQuestionViewModel)(model));
            viewModel.FigureIds = this._FigureIds;
            viewModel.IsComplete = this._IsComplete;
            viewModel.RouteId = this._RouteId;
            viewModel.ExploreId = this._ExploreId;
            viewModel.QuestionProcess = this._QuestionProcess;
            viewModel.IsAnswering = this._IsAnswering;
            viewModel.QuestionId = this._QuestionId;
            viewModel.Question = this._Question;
            viewModel.DialogProcess = this._DialogProcess;
            viewModel.Tip = this._Tip;
            viewModel.EndTip = this._EndTip;
            viewModel.AnswserType = this._AnswserType;
            viewModel.DialogShow = this._DialogShow;
            viewModel.RighAnswer = this._RighAnswer;
            // A view left empty in the inspector gives null. A fetched view model of another type
            // also gives null through the as cast, so code reading OptionAType1 and the other
            // options must allow for null.
            viewModel.OptionAType1 = this._OptionAType1 == null ? null : ViewService.FetchViewModel(this._OptionAType1) as AnswerItemViewModel;
            viewModel.OptionBType1 = this._OptionBType1 == null ? null : ViewService.FetchViewModel(this._OptionBType1) as AnswerItemViewModel;
            viewModel.OptionAType2 = this._OptionAType2 == null ? null : ViewService.FetchViewModel(this._OptionAType2) as AnswerItemViewModel;
            viewModel.OptionBType2 = this._OptionBType2 == null ? null : ViewService.FetchViewModel(this._OptionBType2) as AnswerItemViewModel;
            viewModel.OptionCType2 = this._OptionCType2 == null ? null : ViewService.FetchViewModel(this._OptionCType2) as AnswerItemViewModel;
            viewModel.OptionDType2 = this._OptionDType2 == null ? null : ViewService.FetchViewModel(this._OptionDType2) as AnswerItemViewModel;
        }
        
        /// <summary>
        /// base.Bind runs first so the framework's own bindings are in place. Each block after it
        /// is guarded by its toggle, and EndTip and DialogShow are each bound twice, once to text
        /// and once to a hook.
        /// </summary>
        public override void Bind() {
            base.Bind();
            if ((this._BindTip == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TipInput, this.PlaceQuestion.TipProperty, null);
            }
            if ((this._BindEndTip == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._EndTipInput, this.PlaceQuestion.EndTipProperty, null);
            }
            if ((this._BindEndTip == true)) {
                // With _EndTipOnlyWhenChanged false, BindProperty may call EndTipChanged with the
                // current value at bind time, so a subclass hook can run during Bind itself.
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PlaceQuestion.EndTipProperty, new System.Action<string>(this.EndTipChanged), this._EndTipOnlyWhenChanged);
            }
            if ((this._BindAnswserType == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PlaceQuestion.AnswserTypeProperty, new System.Action<int>(this.AnswserTypeChanged), this._AnswserTypeOnlyWhenChanged);
            }
            if ((this._BindQuestion == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._QuestionInput, this.PlaceQuestion.QuestionProperty, null);
            }
            if ((this._BindIsAnswering == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PlaceQuestion.IsAnsweringProperty, new System.Action<int>(this.IsAnsweringChanged), this._IsAnsweringOnlyWhenChanged);
            }
            if ((this._BindDialogShow == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._DialogShowInput, this.PlaceQuestion.DialogShowProperty, null);
            }
            if ((this._BindDialogShow == true)) {
                uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, this.PlaceQuestion.DialogShowProperty, new System.Action<string>(this.DialogShowChanged), this._DialogShowOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook. Bind calls it through BindProperty with the new EndTip value whenever
        /// _BindEndTip is true.
        /// </summary>
        public virtual void EndTipChanged(string arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives each AnswserType value while _BindAnswserType is true.
        /// </summary>
        public virtual void AnswserTypeChanged(int arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives each IsAnswering value while _BindIsAnswering is true.
        /// </summary>
        public virtual void IsAnsweringChanged(int arg1) {
        }
        
        /// <summary>
        /// Empty hook that receives the DialogShow text, in addition to its Text binding.
        /// </summary>
        public virtual void DialogShowChanged(string arg1) {
        }
    }
}
