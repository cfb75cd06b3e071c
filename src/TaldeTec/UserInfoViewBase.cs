/*
 * Shows a user's profile from a UserInfoViewModel. InitializeViewModel copies user id, signature,
 * nickname and sex from the inspector into the model. Bind ties three Text labels to the id,
 * signature and nickname properties, and also routes nickname changes to the overridable
 * UserNickChanged hook. _BindUserNick gates both nickname bindings together, so turning it off
 * removes the label binding and the hook. The Execute methods push ChangeUserInfo and GetUserInfo
 * commands with the model as sender.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using UniRx;
using UnityEngine.SceneManagement;
using uFrame.MVVM.Attributes;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec {
    
    public class UserInfoViewBase : ViewBase {
        
        #pragma warning disable 0109

        /// <summary>
        /// Backing field for UserNicknameText, filled on first access when it is not set in the
        /// inspector.
        /// </summary>
        [UnityEngine.SerializeField()]
        private UserNicknameText _UserNicknameText;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _UserId;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _Signature;
        
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public string _UserNick;
        
        /// <summary>
        /// Sex is copied into the model but has no UI binding in this class.
        /// </summary>
        [UFGroup("View Model Properties")]
        [HideInInspector()]
        [SerializeField()]
        public bool _Sex;
        
        [UFGroup("Signature")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_Signatureinput")]
        protected Text _SignatureInput;
        
        [UFGroup("UserNick")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_UserNickinput")]
        protected Text _UserNickInput;
        
        [UFGroup("UserId")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_UserIdinput")]
        protected Text _UserIdInput;
        
        /// <summary>
        /// Passed to BindProperty as its only-when-changed argument for the UserNickChanged hook.
        /// It does not affect the label binding.
        /// </summary>
        [UFGroup("UserNick")]
        [HideInInspector()]
        [SerializeField()]
        [FormerlySerializedAs("_UserNickonlyWhenChanged")]
        protected bool _UserNickOnlyWhenChanged;
        
        [HideInInspector()]
        [UFToggleGroup("Signature")]
        public bool _BindSignature = true;
        
        [HideInInspector()]
        [UFToggleGroup("UserNick")]
        public bool _BindUserNick = true;
        
        /// <summary>
        /// These flags default to true, and Bind reads _BindUserNick twice.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("UserId")]
        public bool _BindUserId = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(UserInfoViewModel);
            }
        }
        
        public UserInfoViewModel UserInfo {
            get {
                return ((UserInfoViewModel)(ViewModelObject));
            }
        }
        
        public virtual UserNicknameText UserNicknameText {
            get {
                // The ?? with assignment caches the EnsureComponent result in the field, so the
                // lookup runs only while the field is null.
                return _UserNicknameText ?? (this._UserNicknameText = ViewBindings.EnsureComponent<UserNicknameText>(gameObject));
            }
        }
        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            // A model of any other type throws InvalidCastException, before any of the four values
            // is written.
            UserInfoViewModel concreteModel = ((UserInfoViewModel)(model));
            concreteModel.UserId = this._UserId;
            concreteModel.Signature = this._Signature;
            concreteModel.UserNick = this._UserNick;
            concreteModel.Sex = this._Sex;
        }
        
        public override void Bind() {
            // The base binding runs first, then the three label bindings, then the nickname
            // callback binding.
            base.Bind();
            if ((this._BindSignature == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._SignatureInput, this.UserInfo.SignatureProperty);
            }
            if ((this._BindUserNick == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._UserNickInput, this.UserInfo.UserNickProperty);
            }
            if ((this._BindUserId == true)) {
                uFrame.MVVM.Bindings.UGUIExtensions.BindTextToProperty(this, this._UserIdInput, this.UserInfo.UserIdProperty);
            }
            if ((this._BindUserNick == true)) {
                		// Subscribes the hook to the same property as the nickname label, after it
                		// and under the same flag.
                		ViewBindings.BindProperty<string>(this, UserInfo.UserNickProperty, UserNickChanged, _UserNickOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty by default. Override it in a subclass to react to nickname changes without
        /// replacing Bind.
        /// </summary>
        public virtual void UserNickChanged(string arg1) {
        }
        
        public virtual void ExecuteChangeUserInfo() {
            // The parameterless forms send a new command carrying only Sender.
            this.UserInfo.ChangeUserInfo.OnNext(new ChangeUserInfoCommand() {
                        Sender = this.UserInfo});
        }
        
        public virtual void ExecuteGetUserInfo() {
            this.UserInfo.GetUserInfo.OnNext(new GetUserInfoCommand() {
                        Sender = this.UserInfo});
        }
        
        public virtual void ExecuteChangeUserInfo(ChangeUserInfoCommand command) {
            // Overwrites any Sender the caller set before pushing the command.
            command.Sender = this.UserInfo;
            this.UserInfo.ChangeUserInfo.OnNext(command);
        }
        
        public virtual void ExecuteGetUserInfo(GetUserInfoCommand command) {
            command.Sender = this.UserInfo;
            this.UserInfo.GetUserInfo.OnNext(command);
        }
    }
}
