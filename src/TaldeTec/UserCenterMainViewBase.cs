/*
 * Shows three counts from a UserCenterMainViewModel, for routes, signets and places, each held as
 * a string and displayed in its own Text element. InitializeViewModel copies the three serialized
 * strings into the model. Bind links each Text to its property only when the matching _Bind flag
 * is set. Requests for fresh counts go out through three pairs of Execute methods, and each one
 * publishes a command on the model's matching stream with Sender set to the current model.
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
    public class UserCenterMainViewBase : ViewBase {
        /// <summary>
        /// The fully qualified name is the same FormerlySerializedAs attribute the sibling fields
        /// use, so data saved under the old field name still loads.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RouteCountinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("RouteCount")]
        protected Text _RouteCountInput;

        [UFGroup("UserSignetCount")]
        [FormerlySerializedAs("_UserSignetCountinput")]
        [HideInInspector]
        [SerializeField]
        protected Text _UserSignetCountInput;

        [SerializeField]
        [HideInInspector]
        [UFGroup("PlaceCount")]
        [FormerlySerializedAs("_PlaceCountinput")]
        protected Text _PlaceCountInput;

        [UFToggleGroup("RouteCount")]
        [HideInInspector]
        public bool _BindRouteCount = true;

        [UFToggleGroup("UserSignetCount")]
        [HideInInspector]
        public bool _BindUserSignetCount = true;

        [UFToggleGroup("PlaceCount")]
        [HideInInspector]
        public bool _BindPlaceCount = true;

        /// <summary>
        /// The counts are strings, so the model receives them as text and this view does no numeric
        /// parsing.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _UserSignetCount;

        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _PlaceCount;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _RouteCount;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (UserCenterMainViewModel); }
        }

        /// <summary>
        /// Casts ViewModelObject to the type ViewModelType reports; this yields null with no model
        /// attached and throws for a model of another type.
        /// </summary>
        public UserCenterMainViewModel UserCenterMain {
            get { return ((UserCenterMainViewModel)(ViewModelObject)); }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((UserCenterMainViewModel)(model));
            casted.UserSignetCount = _UserSignetCount;
            casted.PlaceCount = _PlaceCount;
            casted.RouteCount = _RouteCount;
        }

        public override void Bind() {
            // The base binding runs first, and each Text is bound on its own, so turning off one
            // flag leaves the other two counts bound.
            base.Bind();
            if (_BindRouteCount) {
                this.BindTextToProperty(_RouteCountInput, UserCenterMain.RouteCountProperty);
            }

            if (_BindUserSignetCount) {
                this.BindTextToProperty(_UserSignetCountInput, UserCenterMain.UserSignetCountProperty);
            }

            if (_BindPlaceCount) {
                this.BindTextToProperty(_PlaceCountInput, UserCenterMain.PlaceCountProperty);
            }
        }

        public virtual void ExecuteGetPlaceCount() {
            // The parameterless variants build a fresh command with only Sender set, for callers
            // that have no command of their own.
            UserCenterMain.GetPlaceCount.OnNext(new GetPlaceCountCommand() { Sender = UserCenterMain,  });
        }

        public virtual void ExecuteGetRouteCount() {
            UserCenterMain.GetRouteCount.OnNext(new GetRouteCountCommand() { Sender = UserCenterMain,  });
        }

        public virtual void ExecuteGetUserSignetCount() {
            UserCenterMain.GetUserSignetCount.OnNext(new GetUserSignetCountCommand() { Sender = UserCenterMain,  });
        }

        public virtual void ExecuteGetPlaceCount(GetPlaceCountCommand command) {
            // These overloads take a command built by the caller and replace its Sender with the
            // current model before publishing, so handlers can rely on Sender.
            command.Sender = UserCenterMain;
            UserCenterMain.GetPlaceCount.OnNext(command);
        }

        public virtual void ExecuteGetRouteCount(GetRouteCountCommand command) {
            command.Sender = UserCenterMain;
            UserCenterMain.GetRouteCount.OnNext(command);
        }

        public virtual void ExecuteGetUserSignetCount(GetUserSignetCountCommand command) {
            command.Sender = UserCenterMain;
            UserCenterMain.GetUserSignetCount.OnNext(command);
        }
    }
}
