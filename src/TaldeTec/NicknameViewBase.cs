/*
 * Displays a UserNicknameViewModel's nickname in a single Text element. InitializeViewModel seeds
 * Nickname from the serialized _Nickname. When _BindNickname is set, Bind attaches _NicknameInput
 * to NicknameProperty. Both ExecuteGetNickname overloads publish a GetNicknameCommand with Sender
 * set to the current model.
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
    public class NicknameViewBase : ViewBase {
        /// <summary>
        /// A Text despite the Input suffix, so it is attached with BindTextToProperty rather than
        /// an input-field binding.
        /// </summary>
        [FormerlySerializedAs("_Nicknameinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Nickname")]
        protected Text _NicknameInput;

        [UFToggleGroup("Nickname")]
        [HideInInspector]
        public bool _BindNickname = true;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _Nickname;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (UserNicknameViewModel); }
        }

        public UserNicknameViewModel UserNickname {
            get { return ((UserNicknameViewModel)(ViewModelObject)); }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((UserNicknameViewModel)(model));
            casted.Nickname = _Nickname;
        }

        public override void Bind() {
            base.Bind();
            if (_BindNickname) {
                this.BindTextToProperty(_NicknameInput, UserNickname.NicknameProperty);
            }
        }

        public virtual void ExecuteGetNickname() {
            UserNickname.GetNickname.OnNext(new GetNicknameCommand() { Sender = UserNickname,  });
        }

        public virtual void ExecuteGetNickname(GetNicknameCommand command) {
            // Any Sender the caller set is overwritten with this view's model before the command
            // is published.
            command.Sender = UserNickname;
            UserNickname.GetNickname.OnNext(command);
        }
    }
}
