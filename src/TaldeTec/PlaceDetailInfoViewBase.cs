/*
 * Connects a PlaceDetailInfoViewModel to Unity UI objects for the place detail screen.
 * InitializeViewModel copies the serialized inspector values into the model's Comment and PlaceId.
 * Bind then wires each button GameObject to its command and routes the PlaceId and Comment
 * properties to overridable change handlers. It also ties the comment InputField to Comment and
 * shows the PlaceCommentsItem collection as child views under a chosen parent. Each binding is
 * skipped when its _Bind flag is false. The Execute methods push commands into the view model's
 * command streams, always with the view model as Sender. The empty virtual methods are hooks for a
 * subclass to override.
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
    public class PlaceDetailInfoViewBase : uFrame.MVVM.Views.ViewBase {
        
		/// <summary>
		/// These component references are assigned in the inspector. When one is left null, the
		/// matching property below finds or adds that component on this GameObject the first time
		/// it is read.
		/// </summary>
		[SerializeField()]
        private TaldeTec.PlaceDetailDrag _PlaceDetailDrag;
        
		[SerializeField()]
        private TaldeTec.PDCarouselItem _PDCarouselItem;
        
		[SerializeField()]
        private TaldeTec.PDBottomItem _PDBottomItem;
        
		[SerializeField()]
        private TaldeTec.PDCommentsItem _PDCommentsItem;
        
		[SerializeField()]
        private TaldeTec.PDIntroItem _PDIntroItem;
        
		[SerializeField()]
        private TaldeTec.PDExploreItem _PDExploreItem;
        
		[SerializeField()]
        private TaldeTec.PDTitleItem _PDTitleItem;
        
		[SerializeField()]
        private TaldeTec.PDNameItem _PDNameItem;
        
		/// <summary>
		/// InitializeViewModel copies this value into the view model's Comment, so it is the
		/// starting comment text.
		/// </summary>
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _Comment;
        
		/// <summary>
		/// Copied into the view model's PlaceId by InitializeViewModel, which makes it the starting
		/// place id the PlaceId binding first sees.
		/// </summary>
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public int _PlaceId;
        
		/// <summary>
		/// FormerlySerializedAs lets Unity load values saved under the older lower-case field name,
		/// so scenes and prefabs keep their assignments.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_ExploreBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("ExploreBtn")]
        protected UnityEngine.GameObject _ExploreBtnTarget;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("AllIntroBtn")]
        [FormerlySerializedAs("_AllIntroBtntarget")]
        protected UnityEngine.GameObject _AllIntroBtnTarget;
        
		[HideInInspector()]
        [FormerlySerializedAs("_BackBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("BackBtn")]
        protected UnityEngine.GameObject _BackBtnTarget;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("AudioBtn")]
        [FormerlySerializedAs("_AudioBtntarget")]
        protected UnityEngine.GameObject _AudioBtnTarget;
        
		[HideInInspector()]
        [FormerlySerializedAs("_CommentBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("CommentBtn")]
        protected UnityEngine.GameObject _CommentBtnTarget;
        
		/// <summary>
		/// Passed to the PlaceId property binding in Bind as its onlyWhenChanged argument.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("PlaceId")]
        protected bool _PlaceIdOnlyWhenChanged;
        
		/// <summary>
		/// Passed to the Comment property binding in Bind as its onlyWhenChanged argument.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_CommentonlyWhenChanged")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Comment")]
        protected bool _CommentOnlyWhenChanged;
        
		[HideInInspector()]
        [FormerlySerializedAs("_PosBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("PosBtn")]
        protected UnityEngine.GameObject _PosBtnTarget;
        
		/// <summary>
		/// Comment item views are placed under this transform. The viewFirst flag below is passed
		/// unchanged to the same collection binding.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_PlaceCommentsItemparent")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("PlaceCommentsItem")]
        protected UnityEngine.Transform _PlaceCommentsItemParent;
        
		[HideInInspector()]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("PlaceCommentsItem")]
        [FormerlySerializedAs("_PlaceCommentsItemviewFirst")]
        protected bool _PlaceCommentsItemViewFirst;
        
		[HideInInspector()]
        [FormerlySerializedAs("_LikeBtntarget")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("LikeBtn")]
        protected UnityEngine.GameObject _LikeBtnTarget;
        
		/// <summary>
		/// Bound to CommentProperty in Bind. This binding is controlled by _BindComment, the same
		/// flag that controls the CommentChanged handler.
		/// </summary>
		[HideInInspector()]
        [FormerlySerializedAs("_Commentinput")]
        [SerializeField()]
        [uFrame.MVVM.Attributes.UFGroup("Comment")]
        protected UnityEngine.UI.InputField _CommentInput;
        
		/// <summary>
		/// Every _Bind flag defaults to true. Clearing one in the inspector makes Bind leave out
		/// that command or property binding entirely.
		/// </summary>
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("ExploreBtn")]
        public bool _BindExploreBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("AllIntroBtn")]
        public bool _BindAllIntroBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("BackBtn")]
        public bool _BindBackBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("AudioBtn")]
        public bool _BindAudioBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("PlaceIdChange")]
        public bool _BindPlaceIdChange = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("CommentBtn")]
        public bool _BindCommentBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("PlaceId")]
        public bool _BindPlaceId = true;
        
		/// <summary>
		/// One flag controls two bindings in Bind, so turning it off removes both the
		/// CommentChanged handler and the input field binding.
		/// </summary>
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("Comment")]
        public bool _BindComment = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("PosBtn")]
        public bool _BindPosBtn = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("PlaceCommentsItem")]
        public bool _BindPlaceCommentsItem = true;
        
		[HideInInspector()]
        [uFrame.MVVM.Attributes.UFToggleGroup("LikeBtn")]
        public bool _BindLikeBtn = true;
        
		public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
		/// <summary>
		/// Reports the view model type this view expects. PlaceDetailInfo casts ViewModelObject to
		/// this type.
		/// </summary>
		public override System.Type ViewModelType {
            get {
                return typeof(PlaceDetailInfoViewModel);
            }
        }
        
		/// <summary>
		/// Gives typed access to the bound model. It returns null when ViewModelObject is null and
		/// throws InvalidCastException if a model of another type is bound.
		/// </summary>
		public PlaceDetailInfoViewModel PlaceDetailInfo {
            get {
                return ((PlaceDetailInfoViewModel)(this.ViewModelObject));
            }
        }
        
		/// <summary>
        /// The Component PlaceDetailDrag
        /// </summary>
        public virtual TaldeTec.PlaceDetailDrag PlaceDetailDrag {
            get {
                // The ?? assignment stores the result, so EnsureComponent is called again only
                // while the field is still null.
                return _PlaceDetailDrag ?? (_PlaceDetailDrag = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PlaceDetailDrag>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDCarouselItem
        /// </summary>
        public virtual TaldeTec.PDCarouselItem PDCarouselItem {
            get {
                return _PDCarouselItem ?? (_PDCarouselItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDCarouselItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDBottomItem
        /// </summary>
        public virtual TaldeTec.PDBottomItem PDBottomItem {
            get {
                return _PDBottomItem ?? (_PDBottomItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDBottomItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDCommentsItem
        /// </summary>
        public virtual TaldeTec.PDCommentsItem PDCommentsItem {
            get {
                return _PDCommentsItem ?? (_PDCommentsItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDCommentsItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDIntroItem
        /// </summary>
        public virtual TaldeTec.PDIntroItem PDIntroItem {
            get {
                return _PDIntroItem ?? (_PDIntroItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDIntroItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDExploreItem
        /// </summary>
        public virtual TaldeTec.PDExploreItem PDExploreItem {
            get {
                return _PDExploreItem ?? (_PDExploreItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDExploreItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDTitleItem
        /// </summary>
        public virtual TaldeTec.PDTitleItem PDTitleItem {
            get {
                return _PDTitleItem ?? (_PDTitleItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDTitleItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// The Component PDNameItem
        /// </summary>
        public virtual TaldeTec.PDNameItem PDNameItem {
            get {
                return _PDNameItem ?? (_PDNameItem = uFrame.MVVM.Bindings.ViewBindings.EnsureComponent<PDNameItem>(this.gameObject));
            }
        }
        
		/// <summary>
        /// Initialize a view model object
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModels.ViewModel model) {
            // The base call runs first. The inspector values then overwrite whatever Comment and
            // PlaceId the model held.
            base.InitializeViewModel(model);
            // This is a direct cast, so a model of any other type throws here.
            PlaceDetailInfoViewModel concreteModel = ((PlaceDetailInfoViewModel)(model));
            concreteModel.Comment = this._Comment;
            concreteModel.PlaceId = this._PlaceId;
        }
        
		public override void Bind() {
			// Every binding below reads PlaceDetailInfo, so a view model must already be attached
			// when Bind runs.
			base.Bind();
            if ((this._BindExploreBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<ExploreBtnCommand>(this, this._ExploreBtnTarget, PlaceDetailInfo.ExploreBtn);
			}
            if ((this._BindAllIntroBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<AllIntroBtnCommand>(this, this._AllIntroBtnTarget, PlaceDetailInfo.AllIntroBtn);
			}
            if ((this._BindBackBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<BackBtnCommand>(this, this._BackBtnTarget, PlaceDetailInfo.BackBtn);
			}
            if ((this._BindAudioBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<AudioBtnCommand>(this, this._AudioBtnTarget, PlaceDetailInfo.AudioBtn);
			}
            if ((this._BindPlaceIdChange == true)) {
				// PlaceIdChange has no button. Instead, PlaceIdChangeExecuted is subscribed so a
				// subclass can react each time the command is executed.
				uFrame.MVVM.Bindings.ViewBindings.BindCommandExecuted(this, PlaceDetailInfo.PlaceIdChange, PlaceIdChangeExecuted);
			}
            if ((this._BindCommentBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<CommentBtnCommand>(this, this._CommentBtnTarget, PlaceDetailInfo.CommentBtn);
			}
            if ((this._BindPlaceId == true)) {
				// Routes PlaceId values to PlaceIdChanged, filtered according to
				// _PlaceIdOnlyWhenChanged.
				uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, PlaceDetailInfo.PlaceIdProperty, PlaceIdChanged, onlyWhenChanged: this._PlaceIdOnlyWhenChanged);
			}
            if ((this._BindComment == true)) {
				uFrame.MVVM.Bindings.ViewBindings.BindProperty(this, PlaceDetailInfo.CommentProperty, CommentChanged, onlyWhenChanged: this._CommentOnlyWhenChanged);
			}
            if ((this._BindPosBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<PosBtnCommand>(this, this._PosBtnTarget, PlaceDetailInfo.PosBtn);
			}
            if ((this._BindPlaceCommentsItem == true)) {
				// Items in PlaceCommentsItem get views from PlaceCommentsItemCreateView, placed
				// under _PlaceCommentsItemParent. The Added and Removed hooks are passed in for
				// additions and removals.
				uFrame.MVVM.Bindings.ViewBindings.BindToViewCollection(this, PlaceDetailInfo.PlaceCommentsItem, PlaceCommentsItemCreateView, PlaceCommentsItemAdded, PlaceCommentsItemRemoved, parent: this._PlaceCommentsItemParent, viewFirst: this._PlaceCommentsItemViewFirst);
			}
            if ((this._BindLikeBtn == true)) {
				uFrame.MVVM.Bindings.MyUguiExtensions.BindGameObjectToCommand<LikeBtnCommand>(this, this._LikeBtnTarget, PlaceDetailInfo.LikeBtn);
			}
            // This is the second use of _BindComment. It ties the comment InputField to the same
            // CommentProperty that feeds CommentChanged.
            if ((this._BindComment == true)) {
				uFrame.MVVM.Bindings.UGUIExtensions.BindInputFieldToProperty(this, this._CommentInput, PlaceDetailInfo.CommentProperty);
			}
        }
        
		/// <summary>
		/// These empty hooks do nothing unless a subclass overrides them.
		/// </summary>
		public virtual void PlaceIdChangeExecuted(PlaceIdChangeCommand command) {
        }
        
		public virtual void PlaceIdChanged(int arg1) {
        }
        
		public virtual void CommentChanged(string arg1) {
        }
        
		/// <summary>
		/// Default factory for comment item views. It instantiates a view for each item's view
		/// model, and a subclass can override it to choose a different view.
		/// </summary>
		public virtual uFrame.MVVM.Views.ViewBase PlaceCommentsItemCreateView(uFrame.MVVM.ViewModels.ViewModel viewModel) {
            return InstantiateView(viewModel);
        }
        
		public virtual void PlaceCommentsItemAdded(uFrame.MVVM.Views.ViewBase view) {
        }
        
		public virtual void PlaceCommentsItemRemoved(uFrame.MVVM.Views.ViewBase view) {
        }
        
		/// <summary>
		/// Each parameterless Execute method builds a new command with the current view model as
		/// Sender and pushes it with OnNext into the matching command stream.
		/// </summary>
		public virtual void ExecutePlaceIdChange() {
            PlaceDetailInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		/// <summary>
		/// Raises PosBtn exactly as the bound position button does, so code can trigger it without
		/// a click.
		/// </summary>
		public virtual void ExecutePosBtn() {
            PlaceDetailInfo.PosBtn.OnNext(new PosBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteAllIntroBtn() {
            PlaceDetailInfo.AllIntroBtn.OnNext(new AllIntroBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteExploreBtn() {
            PlaceDetailInfo.ExploreBtn.OnNext(new ExploreBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteAudioBtn() {
            PlaceDetailInfo.AudioBtn.OnNext(new AudioBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteCommentBtn() {
            PlaceDetailInfo.CommentBtn.OnNext(new CommentBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteBackBtn() {
            PlaceDetailInfo.BackBtn.OnNext(new BackBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		public virtual void ExecuteLikeBtn() {
            PlaceDetailInfo.LikeBtn.OnNext(new LikeBtnCommand() {
                    Sender = PlaceDetailInfo,
            });
        }
        
		/// <summary>
		/// The overloads that take a command overwrite its Sender with the current view model
		/// before sending. Any Sender the caller set is replaced, while the command's other fields
		/// pass through unchanged.
		/// </summary>
		public virtual void ExecutePlaceIdChange(PlaceIdChangeCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.PlaceIdChange.OnNext(command);
        }
        
		public virtual void ExecutePosBtn(PosBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.PosBtn.OnNext(command);
        }
        
		public virtual void ExecuteAllIntroBtn(AllIntroBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.AllIntroBtn.OnNext(command);
        }
        
		public virtual void ExecuteExploreBtn(ExploreBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.ExploreBtn.OnNext(command);
        }
        
		public virtual void ExecuteAudioBtn(AudioBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.AudioBtn.OnNext(command);
        }
        
		public virtual void ExecuteCommentBtn(CommentBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.CommentBtn.OnNext(command);
        }
        
		public virtual void ExecuteBackBtn(BackBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.BackBtn.OnNext(command);
        }
        
		/// <summary>
		/// The LikeBtn overload follows the same pattern: it stamps Sender and forwards the
		/// caller's command to the LikeBtn stream.
		/// </summary>
		public virtual void ExecuteLikeBtn(LikeBtnCommand command) {
            command.Sender = PlaceDetailInfo;
            PlaceDetailInfo.LikeBtn.OnNext(command);
        }
    }
}
