/*
 * Connects a Unity GameObject to a PlaceCommentsInfoViewModel. InitializeViewModel seeds the view
 * model's Comment and PlaceId from inspector fields. Bind then wires those properties, two button
 * commands and one executed-command callback, according to the _Bind toggles. Property changes
 * reach the empty virtual CommentChanged and PlaceIdChanged hooks, and PlaceIdChange executions
 * reach PlaceIdChangeExecuted, so subclasses add behaviour by overriding them. The Execute methods
 * push commands into the view model's signals with the view model as Sender, and two helper
 * components are fetched from the same GameObject on first use and then kept.
 */
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Attributes;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
namespace TaldeTec {
    public class PlaceCommentsInfoViewBase : ViewBase {
        /// <summary>
        /// Optional references; when left empty in the inspector, the matching property fills them
        /// on first read.
        /// </summary>
        [SerializeField()]
        private PCTableViewItem _PCTableViewItem;
        [SerializeField()]
        private PCBottomItem _PCBottomItem;
        /// <summary>
        /// Copied into the view model's Comment in InitializeViewModel; nothing here writes the
        /// view model's value back into this field.
        /// </summary>
        [SerializeField()]
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        public string _Comment;
        /// <summary>
        /// Starting PlaceId handed to the view model; it is 0 unless set in the inspector.
        /// </summary>
        [UFGroup("View Model Properties")]
        [SerializeField()]
        [HideInInspector()]
        public int _PlaceId = 0;
        /// <summary>
        /// Passed with CommentProperty to BindInputFieldToProperty when _BindComment is on.
        /// FormerlySerializedAs lets data saved under the older field name still load into this
        /// field.
        /// </summary>
        [UFGroup("Comment")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_Commentinput")]
        protected InputField _CommentInput;
        /// <summary>
        /// Forwarded as the last argument of the Comment BindProperty call in Bind; defaults to
        /// false.
        /// </summary>
        [UFGroup("Comment")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_CommentonlyWhenChanged")]
        protected System.Boolean _CommentOnlyWhenChanged;
        [UFGroup("PlaceId")]
        [SerializeField()]
        [HideInInspector()]
        [FormerlySerializedAs("_PlaceIdonlyWhenChanged")]
        protected System.Boolean _PlaceIdOnlyWhenChanged;
        /// <summary>
        /// Given, with the PosBtn signal, to BindGameObjectToCommand when _BindPosBtn is on.
        /// </summary>
        [UFGroup("PosBtn")]
        [FormerlySerializedAs("_PosBtntarget")]
        [HideInInspector()]
        [SerializeField()]
        protected UnityEngine.GameObject _PosBtnTarget;
        [UFGroup("LikeBtn")]
        [SerializeField()]
        [FormerlySerializedAs("_LikeBtntarget")]
        [HideInInspector()]
        protected UnityEngine.GameObject _LikeBtnTarget;
        /// <summary>
        /// Each toggle defaults to true and gates one block in Bind; turning _BindComment off skips
        /// both the input-field binding and the CommentChanged callback.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("Comment")]
        public System.Boolean _BindComment = true;
        [UFToggleGroup("PlaceId")]
        [HideInInspector()]
        public System.Boolean _BindPlaceId = true;
        [UFToggleGroup("PosBtn")]
        [HideInInspector()]
        public System.Boolean _BindPosBtn = true;
        [UFToggleGroup("LikeBtn")]
        [HideInInspector()]
        public System.Boolean _BindLikeBtn = true;
        /// <summary>
        /// Gates only the executed-command callback; PlaceIdChange can still be sent through the
        /// Execute methods when this is off.
        /// </summary>
        [UFToggleGroup("PlaceIdChange")]
        [HideInInspector()]
        public System.Boolean _BindPlaceIdChange = true;
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        /// <summary>
        /// PlaceCommentsInfo casts ViewModelObject to this same type, so changing one without the
        /// other makes that cast fail.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(PlaceCommentsInfoViewModel);
            }
        }
        /// <summary>
        /// Typed access used by every binding and Execute method; the cast throws
        /// InvalidCastException if a different view model type is attached and yields null when
        /// none is.
        /// </summary>
        public PlaceCommentsInfoViewModel PlaceCommentsInfo {
            get {
                return (PlaceCommentsInfoViewModel)this.ViewModelObject;
            }
        }
        public virtual PCTableViewItem PCTableViewItem {
            get {
                // The first read fills the field from ViewBindings.EnsureComponent on this
                // GameObject; later reads return the stored reference without another lookup.
                return _PCTableViewItem ?? (_PCTableViewItem = ViewBindings.EnsureComponent<PCTableViewItem>(this.gameObject));
            }
        }
        public virtual PCBottomItem PCBottomItem {
            get {
                return _PCBottomItem ?? (_PCBottomItem = ViewBindings.EnsureComponent<PCBottomItem>(this.gameObject));
            }
        }
        /// <summary>
        /// Runs base.InitializeViewModel first, then overwrites Comment and PlaceId with the
        /// inspector values, so these win over anything the base set.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var vmTyped = ((PlaceCommentsInfoViewModel)(model));
            // Set the viewmodel properties with the view fields.
            vmTyped.Comment = _Comment;
            vmTyped.PlaceId = _PlaceId;
        }
        /// <summary>
        /// Calls base.Bind first, then binds properties, then commands, then executed-command
        /// callbacks, each only if its toggle is on. Every step reads its signal or property
        /// through PlaceCommentsInfo, so those must already exist on the view model when this runs.
        /// </summary>
        public override void Bind() {
            base.Bind();
            // Bind the properties.
            if (_BindComment) {
                UGUIExtensions.BindInputFieldToProperty(this, _CommentInput, PlaceCommentsInfo.CommentProperty);
            }
            if ((_BindComment)) {
                // The lambda forwards each value to the virtual hook, so a subclass override
                // receives it rather than the empty base method.
                ViewBindings.BindProperty<string>(this, PlaceCommentsInfo.CommentProperty, (arg1) => {
                    this.CommentChanged(arg1);
                }, _CommentOnlyWhenChanged);
            }
            if ((_BindPlaceId)) {
                ViewBindings.BindProperty<int>(this, PlaceCommentsInfo.PlaceIdProperty, (arg1) => {
                    this.PlaceIdChanged(arg1);
                }, _PlaceIdOnlyWhenChanged);
            }
            // Bind the commands.
            if ((_BindPosBtn)) {
                MyUguiExtensions.BindGameObjectToCommand<PosBtnCommand>(this, _PosBtnTarget, PlaceCommentsInfo.PosBtn);
            }
            if ((_BindLikeBtn)) {
                MyUguiExtensions.BindGameObjectToCommand<LikeBtnCommand>(this, _LikeBtnTarget, PlaceCommentsInfo.LikeBtn);
            }
            // Bind the executed commands.
            if ((_BindPlaceIdChange)) {
                // Only PlaceIdChange gets an executed callback here; LikeBtn and PosBtn are bound
                // to objects but their execution is not observed by this view.
                ViewBindings.BindCommandExecuted<PlaceIdChangeCommand>(this, PlaceCommentsInfo.PlaceIdChange, (command) => {
                    this.PlaceIdChangeExecuted(command);
                });
            }
        }
        public virtual void CommentChanged(string arg1) {
            // This method will be invoked when the Comment changes.
        }
        public virtual void PlaceIdChanged(int arg1) {
            // This method will be invoked when the PlaceId changes.
        }
        public virtual void PlaceIdChangeExecuted(PlaceIdChangeCommand command) {
            // This method will be invoked when the PlaceIdChange is received
            // and after the view model has executed its version.
        }
        /// <summary>
        /// Parameterless Execute methods build a fresh command with Sender set to the view model
        /// and push it into the matching signal.
        /// </summary>
        public virtual void ExecuteLikeBtn() {
            this.PlaceCommentsInfo.LikeBtn.OnNext(new LikeBtnCommand() {
                        Sender = this.PlaceCommentsInfo});
        }
        public virtual void ExecutePlaceIdChange() {
            this.PlaceCommentsInfo.PlaceIdChange.OnNext(new PlaceIdChangeCommand() {
                        Sender = this.PlaceCommentsInfo});
        }
        /// <summary>
        /// Bind wires nothing for Commands; these two methods are this class's only use of that
        /// signal.
        /// </summary>
        public virtual void ExecuteCommands() {
            this.PlaceCommentsInfo.Commands.OnNext(new CommandsCommand() {
                        Sender = this.PlaceCommentsInfo});
        }
        public virtual void ExecutePosBtn() {
            this.PlaceCommentsInfo.PosBtn.OnNext(new PosBtnCommand() {
                        Sender = this.PlaceCommentsInfo});
        }
        /// <summary>
        /// Overloads taking a command overwrite its Sender with this view's model before sending,
        /// so any Sender set by the caller is replaced; a null command throws
        /// NullReferenceException.
        /// </summary>
        public virtual void ExecuteLikeBtn(LikeBtnCommand command) {
            command.Sender = this.PlaceCommentsInfo;
            this.PlaceCommentsInfo.LikeBtn.OnNext(command);
        }
        public virtual void ExecutePlaceIdChange(PlaceIdChangeCommand command) {
            command.Sender = this.PlaceCommentsInfo;
            this.PlaceCommentsInfo.PlaceIdChange.OnNext(command);
        }
        public virtual void ExecuteCommands(CommandsCommand command) {
            command.Sender = this.PlaceCommentsInfo;
            this.PlaceCommentsInfo.Commands.OnNext(command);
        }
        public virtual void ExecutePosBtn(PosBtnCommand command) {
            command.Sender = this.PlaceCommentsInfo;
            this.PlaceCommentsInfo.PosBtn.OnNext(command);
        }
    }
}
