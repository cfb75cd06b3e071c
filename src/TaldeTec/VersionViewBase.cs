/*
 * Displays a version string from a VersionViewModel in one Text element. InitializeViewModel
 * copies _VersionNumber into the model, and Bind attaches _VersionNumberInput to
 * VersionNumberProperty when _BindVersionNumber is set. The ExecuteGetVersion overloads publish a
 * GetVersionCommand on GetVersion with Sender set to the current model.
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
    public class VersionViewBase : ViewBase {
        [UFGroup("VersionNumber")]
        [HideInInspector]
        [SerializeField]
        [FormerlySerializedAs("_VersionNumberinput")]
        protected Text _VersionNumberInput;

        [UFToggleGroup("VersionNumber")]
        [HideInInspector]
        public bool _BindVersionNumber = true;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _VersionNumber;

        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (VersionViewModel); }
        }

        /// <summary>
        /// Despite its name this returns the cast view model rather than the version string, which
        /// is held in VersionNumber.
        /// </summary>
        public VersionViewModel Version {
            get { return ((VersionViewModel)(ViewModelObject)); }
        }

        protected override void InitializeViewModel(ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((VersionViewModel)(model));
            casted.VersionNumber = _VersionNumber;
        }

        public override void Bind() {
            base.Bind();
            if (_BindVersionNumber) {
                this.BindTextToProperty(_VersionNumberInput, Version.VersionNumberProperty);
            }
        }

        public virtual void ExecuteGetVersion() {
            Version.GetVersion.OnNext(new GetVersionCommand() { Sender = Version,  });
        }

        public virtual void ExecuteGetVersion(GetVersionCommand command) {
            // Any Sender the caller set is overwritten with this view's model before the command
            // is published.
            command.Sender = Version;
            Version.GetVersion.OnNext(command);
        }
    }
}
