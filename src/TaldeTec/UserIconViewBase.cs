/*
 * Connects a UserIconViewModel that holds a Texture2D to this view. InitializeViewModel seeds
 * UserIcon from the serialized texture. When _BindUserIcon is set, Bind routes property changes to
 * the empty UserIconChanged hook and passes _UserIconOnlyWhenChanged through to BindProperty. The
 * Execute methods feed three command streams, ChangeUserIcon, SetUserIcon and GetUserIcon, each
 * with Sender set to the current model. A UserIconImage component is exposed through a property
 * that resolves it lazily.
 */
using TaldeTec;
using System;
using uFrame.MVVM.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using TaldeTec;
using UniRx;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace TaldeTec {
    public class UserIconViewBase : ViewBase {
        /// <summary>
        /// Unlike the generated fields below it is not hidden from the inspector, so it can be
        /// assigned by hand; otherwise UserIconImage resolves it on first use.
        /// </summary>
        [SerializeField]
        private UserIconImage _UserIconImage;

        [SerializeField]
        [HideInInspector]
        [UFGroup("UserIcon")]
        [FormerlySerializedAs("_UserIcononlyWhenChanged")]
        protected bool _UserIconOnlyWhenChanged;

        [UFToggleGroup("UserIcon")]
        [HideInInspector]
        public bool _BindUserIcon = true;

        [HideInInspector]
        [UFGroup("View Model Properties")]
        [SerializeField]
        public Texture2D _UserIcon;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (UserIconViewModel); }
        }

        public UserIconViewModel UserIcon {
            get { return ((UserIconViewModel)(ViewModelObject)); }
        }

        public virtual UserIconImage UserIconImage {
            get {
                // Resolved once through ViewBindings.EnsureComponent on this game object, then
                // cached in the serialized field.
                return _UserIconImage ?? (_UserIconImage = ViewBindings.EnsureComponent<UserIconImage>(gameObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((UserIconViewModel)(model));
            casted.UserIcon = _UserIcon;
        }

        public override void Bind() {
            base.Bind();
            if (_BindUserIcon) {
                // The texture is not drawn here; the binding only invokes UserIconChanged, so a
                // subclass must override that method to act on the icon.
                this.BindProperty<Texture2D>(UserIcon.UserIconProperty, UserIconChanged, _UserIconOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty by default; subclasses override it to handle the new texture.
        /// </summary>
        public virtual void UserIconChanged(Texture2D arg1) {

        }

        public virtual void ExecuteChangeUserIcon() {
            UserIcon.ChangeUserIcon.OnNext(new ChangeUserIconCommand() { Sender = UserIcon,  });
        }

        public virtual void ExecuteSetUserIcon() {
            UserIcon.SetUserIcon.OnNext(new SetUserIconCommand() { Sender = UserIcon,  });
        }

        public virtual void ExecuteGetUserIcon() {
            UserIcon.GetUserIcon.OnNext(new GetUserIconCommand() { Sender = UserIcon,  });
        }

        public virtual void ExecuteChangeUserIcon(ChangeUserIconCommand command) {
            // Any Sender the caller set is overwritten with this view's model before the command
            // is published.
            command.Sender = UserIcon;
            UserIcon.ChangeUserIcon.OnNext(command);
        }

        public virtual void ExecuteSetUserIcon(SetUserIconCommand command) {
            command.Sender = UserIcon;
            UserIcon.SetUserIcon.OnNext(command);
        }

        public virtual void ExecuteGetUserIcon(GetUserIconCommand command) {
            command.Sender = UserIcon;
            UserIcon.GetUserIcon.OnNext(command);
        }
    }
}
