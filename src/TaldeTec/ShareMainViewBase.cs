/*
 * View base for a share screen bound to ShareMainViewModel. InitializeViewModel copies the
 * inspector values into the view model's SharePop, Icon and appName. Bind checks each of nine
 * toggles and wires the enabled ones: buttons to the ShareWEIBO, ShareWX, ShareWXFriend, ShareQQ
 * and BackBtn commands, Icon and SharePop to overridable change hooks, appName to a Text, and Pop
 * to PopExecuted. The Execute methods let code fire any of these commands with the view model as
 * Sender.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Views;
using uFrame.MVVM.ViewModels;
using uFrame.IOC;
using UniRx;
using uFrame.Kernel;
namespace TaldeTec
{
    public class ShareMainViewBase : ViewBase
    {
        
        
        /// <summary>
        /// When this is null, the DownLoadIcon getter fills it through ViewBindings.EnsureComponent
        /// and caches the result, so the lookup happens only while it is unset; _ShareIcon follows
        /// the same rule.
        /// </summary>
        [SerializeField]
        private DownLoadIcon _DownLoadIcon;
        
        [SerializeField]
        private ShareIcon _ShareIcon;

        /// <summary>
        /// InitializeViewModel copies this into the view model's SharePop. _Icon and _appName below
        /// are copied the same way.
        /// </summary>
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _SharePop;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [SerializeField]
        public UnityEngine.Texture2D _Icon;

        [SerializeField]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        public string _appName;

        /// <summary>
        /// FormerlySerializedAs keeps values saved under the old lower-case "target" name. Without
        /// it, those scene references would be lost when the renamed field is loaded.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWEIBOtarget")]
        [uFrame.MVVM.Attributes.UFGroup("ShareWEIBO")]
        protected UnityEngine.GameObject _ShareWEIBOTarget;

        /// <summary>
        /// Passed as the last argument when binding the Icon property.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAs("_IcononlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("Icon")]
        [HideInInspector]
        [SerializeField]
        protected bool _IconOnlyWhenChanged;

        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWXtarget")]
        [uFrame.MVVM.Attributes.UFGroup("ShareWX")]
        [SerializeField]
        protected UnityEngine.GameObject _ShareWXTarget;

        /// <summary>
        /// Text that displays the appName property through UGUIExtensions.BindTextToProperty.
        /// </summary>
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_appNameinput")]
        [uFrame.MVVM.Attributes.UFGroup("appName")]
        [SerializeField]
        protected UnityEngine.UI.Text _appNameInput;

        [UnityEngine.Serialization.FormerlySerializedAs("_BackBtntarget")]
        [HideInInspector]
        [SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("BackBtn")]
        protected UnityEngine.GameObject _BackBtnTarget;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("ShareWXFriend")]
        [SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAs("_ShareWXFriendtarget")]
        protected UnityEngine.GameObject _ShareWXFriendTarget;

        /// <summary>
        /// Passed as the last argument when binding the SharePop property.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAs("_SharePoponlyWhenChanged")]
        [uFrame.MVVM.Attributes.UFGroup("SharePop")]
        protected bool _SharePopOnlyWhenChanged;

        [UnityEngine.Serialization.FormerlySerializedAs("_ShareQQtarget")]
        [SerializeField]
        [HideInInspector]
        [uFrame.MVVM.Attributes.UFGroup("ShareQQ")]
        protected UnityEngine.GameObject _ShareQQTarget;

        /// <summary>
        /// Each _Bind flag gates one binding in Bind, and all default to true. Clearing a flag
        /// leaves its target unwired, even though its serialized field may still be set.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("ShareWEIBO")]
        [HideInInspector]
        public bool _BindShareWEIBO = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("Icon")]
        [HideInInspector]
        public bool _BindIcon = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ShareWX")]
        [HideInInspector]
        public bool _BindShareWX = true;

        /// <summary>
        /// Gates the link from Pop's execution to PopExecuted, which is the only command-executed
        /// binding here.
        /// </summary>
        [uFrame.MVVM.Attributes.UFToggleGroup("Pop")]
        [HideInInspector]
        public bool _BindPop = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("appName")]
        [HideInInspector]
        public bool _BindappName = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("BackBtn")]
        [HideInInspector]
        public bool _BindBackBtn = true;

        [HideInInspector]
        [uFrame.MVVM.Attributes.UFToggleGroup("ShareWXFriend")]
        public bool _BindShareWXFriend = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("SharePop")]
        [HideInInspector]
        public bool _BindSharePop = true;

        [uFrame.MVVM.Attributes.UFToggleGroup("ShareQQ")]
        [HideInInspector]
        public bool _BindShareQQ = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Used when the view creates or checks its model, and it must match the cast done by
        /// ShareMain.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(ShareMainViewModel);
            }
        }
        
        /// <summary>
        /// This is a direct cast, so a model of another type throws InvalidCastException, while a
        /// null model gives null.
        /// </summary>
        public ShareMainViewModel ShareMain {
            get {
                return ((ShareMainViewModel)(this.ViewModelObject));
            }
        }
        
        public virtual DownLoadIcon DownLoadIcon {
            get {
                if ((this._DownLoadIcon == null)) {
                    this._DownLoadIcon = ViewBindings.EnsureComponent<DownLoadIcon>(this.gameObject);
                }
                return this._DownLoadIcon;
            }
        }
        
        public virtual ShareIcon ShareIcon {
            get {
                if ((this._ShareIcon == null)) {
                    this._ShareIcon = ViewBindings.EnsureComponent<ShareIcon>(this.gameObject);
                }
                return this._ShareIcon;
            }
        }

        /// <summary>
        /// The cast assumes the model is a ShareMainViewModel. The inspector values overwrite
        /// whatever the model held for these three properties.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            ShareMainViewModel shareMainViewModel = ((ShareMainViewModel)(model));
            shareMainViewModel.SharePop = this._SharePop;
            shareMainViewModel.Icon = this._Icon;
            shareMainViewModel.appName = this._appName;
        }
        
        public override void Bind() {
            base.Bind();
            if (this._BindShareWEIBO) {
                // Clicks on the target game object become ShareWEIBO commands on the view model;
                // the other MyUguiExtensions calls below work the same way for their commands.
                MyUguiExtensions.BindGameObjectToCommand<ShareWEIBOCommand>(this, this._ShareWEIBOTarget, this.ShareMain.ShareWEIBO);
            }
            if (this._BindIcon) {
                // Routes Icon changes to IconChanged, which ShareMainView overrides to redraw the
                // share image.
                ViewBindings.BindProperty<UnityEngine.Texture2D>(this, this.ShareMain.IconProperty, this.IconChanged, this._IconOnlyWhenChanged);
            }
            if (this._BindShareWX) {
                MyUguiExtensions.BindGameObjectToCommand<ShareWXCommand>(this, this._ShareWXTarget, this.ShareMain.ShareWX);
            }
            if (this._BindPop) {
                // PopExecuted runs after Pop is executed, including the Pop that ShareMainView
                // raises on each SharePop change.
                ViewBindings.BindCommandExecuted<PopCommand>(this, this.ShareMain.Pop, this.PopExecuted);
            }
            if (this._BindappName) {
                UGUIExtensions.BindTextToProperty(this, this._appNameInput, this.ShareMain.appNameProperty);
            }
            if (this._BindBackBtn) {
                MyUguiExtensions.BindGameObjectToCommand<BackBtnCommand>(this, this._BackBtnTarget, this.ShareMain.BackBtn);
            }
            if (this._BindShareWXFriend) {
                MyUguiExtensions.BindGameObjectToCommand<ShareWXFriendCommand>(this, this._ShareWXFriendTarget, this.ShareMain.ShareWXFriend);
            }
            if (this._BindSharePop) {
                // Routes SharePop changes to SharePopChanged. In ShareMainView that fires Pop,
                // which then reaches PopExecuted through the binding above.
                ViewBindings.BindProperty<string>(this, this.ShareMain.SharePopProperty, this.SharePopChanged, this._SharePopOnlyWhenChanged);
            }
            if (this._BindShareQQ) {
                MyUguiExtensions.BindGameObjectToCommand<ShareQQCommand>(this, this._ShareQQTarget, this.ShareMain.ShareQQ);
            }
        }

        /// <summary>
        /// Empty hooks for subclasses; the bindings in Bind call them.
        /// </summary>
        public virtual void IconChanged(UnityEngine.Texture2D arg1) {
        }
        
        public virtual void PopExecuted(PopCommand command) {
        }
        
        public virtual void SharePopChanged(string arg1) {
        }
        
        /// <summary>
        /// Each parameterless Execute method builds a new command, sets Sender to the current view
        /// model, and pushes it through the command's OnNext.
        /// </summary>
        public virtual void ExecuteShareQQ() {
            ShareQQCommand command = new ShareQQCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.ShareQQ.OnNext(command);
        }
        
        public virtual void ExecuteShareWX() {
            ShareWXCommand command = new ShareWXCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWX.OnNext(command);
        }
        
        public virtual void ExecuteShareWEIBO() {
            ShareWEIBOCommand command = new ShareWEIBOCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteShareWXFriend() {
            ShareWXFriendCommand command = new ShareWXFriendCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWXFriend.OnNext(command);
        }
        
        public virtual void ExecutePop() {
            PopCommand command = new PopCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.Pop.OnNext(command);
        }
        
        public virtual void ExecuteBackBtn() {
            BackBtnCommand command = new BackBtnCommand();
            command.Sender = this.ShareMain;
            this.ShareMain.BackBtn.OnNext(command);
        }
        
        /// <summary>
        /// The overloads that take a command reuse the caller's instance and overwrite its Sender
        /// before pushing it.
        /// </summary>
        public virtual void ExecuteShareQQ(ShareQQCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareQQ.OnNext(command);
        }
        
        public virtual void ExecuteShareWX(ShareWXCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWX.OnNext(command);
        }
        
        public virtual void ExecuteShareWEIBO(ShareWEIBOCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWEIBO.OnNext(command);
        }
        
        public virtual void ExecuteShareWXFriend(ShareWXFriendCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.ShareWXFriend.OnNext(command);
        }
        
        public virtual void ExecutePop(PopCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.Pop.OnNext(command);
        }
        
        public virtual void ExecuteBackBtn(BackBtnCommand command) {
            command.Sender = this.ShareMain;
            this.ShareMain.BackBtn.OnNext(command);
        }
    }
}
