/*
 * Displays a grade string from a UserCenterGradeViewModel. InitializeViewModel copies _UserGrade
 * into the model, and Bind attaches _UserGradeInput to UserGradeProperty when _BindUserGrade is
 * set. Both ExecuteGetUserGrade overloads publish a GetUserGradeCommand that carries the current
 * model as Sender.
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
    public class UserGradeViewBase : ViewBase {
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _UserGrade;

        [UFGroup("UserGrade")]
        [FormerlySerializedAs("_UserGradeinput")]
        [HideInInspector]
        [SerializeField]
        protected Text _UserGradeInput;

        [UFToggleGroup("UserGrade")]
        [HideInInspector]
        public bool _BindUserGrade = true;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        /// <summary>
        /// The model type is UserCenterGradeViewModel rather than one matching the class name, and
        /// the UserCenterGrade property casts to the same type, so the two must change together.
        /// </summary>
        public override Type ViewModelType {
            get { return typeof (UserCenterGradeViewModel); }
        }

        public UserCenterGradeViewModel UserCenterGrade {
            get { return ((UserCenterGradeViewModel)(ViewModelObject)); }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((UserCenterGradeViewModel)(model));
            casted.UserGrade = _UserGrade;
        }

        public override void Bind() {
            base.Bind();
            if (_BindUserGrade) {
                this.BindTextToProperty(_UserGradeInput, UserCenterGrade.UserGradeProperty);
            }
        }

        public virtual void ExecuteGetUserGrade() {
            UserCenterGrade.GetUserGrade.OnNext(new GetUserGradeCommand() { Sender = UserCenterGrade,  });
        }

        public virtual void ExecuteGetUserGrade(GetUserGradeCommand command) {
            // Any Sender the caller set is replaced with this view's model before publishing.
            command.Sender = UserCenterGrade;
            UserCenterGrade.GetUserGrade.OnNext(command);
        }
    }
}
