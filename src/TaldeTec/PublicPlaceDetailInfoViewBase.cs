/*
 * Connects a PublicPlaceDetailInfoViewModel to Unity UI objects for the public place detail
 * screen. InitializeViewModel seeds seven view model properties from serialized inspector fields.
 * Bind then routes IntroDeltaHeight, PublicPlaceId and Image to overridable change handlers, binds
 * Title, TimeStr and TipStr to Text components, and wires the back button GameObject to BackBtn.
 * Each binding is skipped when its _Bind flag is false. The Execute methods send IdChange and
 * BackBtn commands with the view model as Sender.
 */
using System;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame;
using UnityEngine.Serialization;
using uFrame.MVVM;
using UniRx;

namespace TaldeTec {
    public class PublicPlaceDetailInfoViewBase : uFrame.MVVM.Views.ViewBase {
        
		/// <summary>
		/// These component references are assigned in the inspector. When one is left null, the
		/// matching property below finds or adds that component on this GameObject on first access.
		/// </summary>
		[SerializeField()]
        private TaldeTec.DetailIcon _DetailIcon;
        
		[SerializeField()]
        private TaldeTec.PPIntro _PPIntro;
        
		[SerializeField()]
        private TaldeTec.PPAllIntro _PPAllIntro;
        
		[SerializeField()]
        private TaldeTec.PPTextItem _PPTextItem;
        
		/// <summary>
		/// These serialized values are copied into the view model by InitializeViewModel, so they
		/// set its starting state.
		/// </summary>
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _TipStr;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public UnityEngine.Texture2D _Image;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public float _IntroDeltaHeight;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _PublicPlaceId;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Intro;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Title;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _TimeStr;
        
		/// <summary>
		/// Each OnlyWhenChanged flag is passed to the property binding of the same name in Bind as
		/// its onlyWhenChanged argument.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_IntroDeltaHeightonlyWhenChanged")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("IntroDeltaHeight")]
        protected bool _IntroDeltaHeightOnlyWhenChanged;
        
		[HideInInspector()]
        [FormerlySerializedAs("_PublicPlaceIdonlyWhenChanged")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("PublicPlaceId")]
        protected bool _PublicPlaceIdOnlyWhenChanged;
        
		[HideInInspector()]
        [FormerlySerializedAs("_ImageonlyWhenChanged")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Image")]
        protected bool _ImageOnlyWhenChanged;
        
		[HideInInspector()]
        [FormerlySerializedAs("_BackBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("BackBtn")]
        protected UnityEngine.GameObject _BackBtnTarget;
        
		/// <summary>
		/// This is a Text component, not an input field. Bind uses it to display Title.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_Titleinput")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Title")]
        protected UnityEngine.UI.Text _TitleInput;
        
		[HideInInspector()]
        [FormerlySerializedAs("_TimeStrinput")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("TimeStr")]
        protected UnityEngine.UI.Text _TimeStrInput;
        
		[HideInInspector()]
        [FormerlySerializedAs("_TipStrinput")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("TipStr")]
        protected UnityEngine.UI.Text _TipStrInput;
        
		/// <summary>
		/// Every _Bind flag defaults to true. Clearing one makes Bind leave out that binding.
		/// </summary>
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("IntroDeltaHeight")]
        public bool _BindIntroDeltaHeight = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("PublicPlaceId")]
        public bool _BindPublicPlaceId = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("Image")]
        public bool _BindImage = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("BackBtn")]
        public bool _BindBackBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("Title")]
        public bool _BindTitle = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("TimeStr")]
        public bool _BindTimeStr = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("TipStr")]
        public bool _BindTipStr = true;
        
		public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
		/// <summary>
		/// Reports the view model type this view expects. PublicPlaceDetailInfo casts
		/// ViewModelObject to this type.
		/// </summary>
		public override System.Type ViewModelType {
            get {
                return typeof(PublicPlaceDetailInfoViewModel);
            }
        }
        
		/// <summary>
		/// Gives typed access to the bound model. It returns null when ViewModelObject is null and
		/// throws InvalidCastException for a model of another type.
		/// </summary>
		public PublicPlaceDetailInfoViewModel PublicPlaceDetailInfo {
            get {
                return ((PublicPlaceDetailInfoViewModel)(this.ViewModelObject));
            }
        }
        
		/// <summary>
        /// The Component DetailIcon
        /// </summary>
        public virtual TaldeTec.DetailIcon DetailIcon {
            get {
                // The ?? assignment stores the found or added component, so later reads skip
                // EnsureComponent while the field is non-null.
                return _DetailIcon ?? (_DetailIcon = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<DetailIcon>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PPIntro
        /// </summary>
        public virtual TaldeTec.PPIntro PPIntro {
            get {
                return _PPIntro ?? (_PPIntro = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PPIntro>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PPAllIntro
        /// </summary>
        public virtual TaldeTec.PPAllIntro PPAllIntro {
            get {
                return _PPAllIntro ?? (_PPAllIntro = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PPAllIntro>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PPTextItem
        /// </summary>
        public virtual TaldeTec.PPTextItem PPTextItem {
            get {
                return _PPTextItem ?? (_PPTextItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PPTextItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// Initialize a view model object
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            // The base call runs first. All seven inspector values then overwrite the model's
            // properties, in the order shown.
            base.InitializeViewModel(model);
            // This is a direct cast, so a model of any other type throws here.
            PublicPlaceDetailInfoViewModel concreteModel = ((PublicPlaceDetailInfoViewModel)(model));
            concreteModel.TipStr = this._TipStr;
            concreteModel.Image = this._Image;
            concreteModel.IntroDeltaHeight = this._IntroDeltaHeight;
            concreteModel.PublicPlaceId = this._PublicPlaceId;
            concreteModel.Intro = this._Intro;
            concreteModel.Title = this._Title;
            concreteModel.TimeStr = this._TimeStr;
        }
        
		public override void Bind() {
			// Every binding below reads PublicPlaceDetailInfo, so the view model must be attached
			// before Bind runs.
			base.Bind();
            if ((this._BindIntroDeltaHeight == true)) {
				// IntroDeltaHeight, PublicPlaceId and Image have no UI target of their own. Their
				// values reach only the overridable handlers below.
				uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, PublicPlaceDetailInfo.IntroDeltaHeightProperty, IntroDeltaHeightChanged, onlyWhenChanged: this._IntroDeltaHeightOnlyWhenChanged);
			}
            if ((this._BindPublicPlaceId == true)) {
				uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, PublicPlaceDetailInfo.PublicPlaceIdProperty, PublicPlaceIdChanged, onlyWhenChanged: this._PublicPlaceIdOnlyWhenChanged);
			}
            if ((this._BindImage == true)) {
				uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, PublicPlaceDetailInfo.ImageProperty, ImageChanged, onlyWhenChanged: this._ImageOnlyWhenChanged);
			}
            if ((this._BindBackBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<BackBtnCommand>(this, this._BackBtnTarget, PublicPlaceDetailInfo.BackBtn);
			}
            if ((this._BindTitle == true)) {
				// Title, TimeStr and TipStr are each bound to a Text component for display, each
				// controlled by its own flag.
				uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TitleInput, PublicPlaceDetailInfo.TitleProperty);
			}
            if ((this._BindTimeStr == true)) {
				uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TimeStrInput, PublicPlaceDetailInfo.TimeStrProperty);
			}
            if ((this._BindTipStr == true)) {
				uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._TipStrInput, PublicPlaceDetailInfo.TipStrProperty);
			}
        }
        
		/// <summary>
		/// These empty hooks do nothing unless a subclass overrides them.
		/// </summary>
		public virtual void IntroDeltaHeightChanged(float arg1) {
        }
        
		public virtual void PublicPlaceIdChanged(int arg1) {
        }
        
		public virtual void ImageChanged(UnityEngine.Texture2D arg1) {
        }
        
		/// <summary>
		/// Builds a new IdChangeCommand with the current view model as Sender and pushes it into
		/// the IdChange stream.
		/// </summary>
		public virtual void ExecuteIdChange() {
            PublicPlaceDetailInfo.IdChange.OnNext(new IdChangeCommand() {
                    Sender = PublicPlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteBackBtn() {
            PublicPlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() {
                    Sender = PublicPlaceDetailInfo,
            });
        }
        
		/// <summary>
		/// The caller's command is sent as given, except that Sender is overwritten with the
		/// current view model.
		/// </summary>
		public virtual void ExecuteIdChange(IdChangeCommand command) {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.IdChange.OnNext(command);
        }
        
		/// <summary>
		/// Same pattern as above for BackBtn: Sender is replaced and the command is forwarded with
		/// OnNext.
		/// </summary>
		public virtual void ExecuteBackBtn(BackBtnCommand command) {
            command.Sender = PublicPlaceDetailInfo;
            PublicPlaceDetailInfo.BackBtn.OnNext(command);
        }
    }
}
