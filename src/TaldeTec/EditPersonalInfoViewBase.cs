/*
 * Backs a screen for editing personal information by linking serialized UI references,
 * per-property bind switches and initial values to a PersonalInfoViewModel. InitializeViewModel
 * writes the serialized initial values into the model. Bind then connects each enabled UI element
 * or callback to its reactive property. Subclasses override the two empty change callbacks to
 * react when IsChangeNickname or Nickname change. The Execute methods are the outbound path: they
 * publish command objects on the model's command streams, with Sender set to the current model.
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
    public class EditPersonalInfoViewBase : ViewBase {
        /// <summary>
        /// Despite the Input suffix this is a Text rather than an InputField, so Bind attaches it
        /// with BindTextToProperty instead of BindInputFieldToProperty.
        /// </summary>
        [FormerlySerializedAs("_NicknameGradeinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("NicknameGrade")]
        protected Text _NicknameGradeInput;

        [FormerlySerializedAs("_Birthdayinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Birthday")]
        protected InputField _BirthdayInput;

        [SerializeField]
        [HideInInspector]
        [UFGroup("Sex")]
        [FormerlySerializedAs("_Sextoggle")]
        protected Toggle _SexToggle;

        /// <summary>
        /// Passed through to BindProperty for IsChangeNickname, which has no UI element of its own
        /// and reaches the view only through IsChangeNicknameChanged.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("IsChangeNickname")]
        [FormerlySerializedAs("_IsChangeNicknameonlyWhenChanged")]
        protected bool _IsChangeNicknameOnlyWhenChanged;

        [FormerlySerializedAs("_Signatureinput")]
        [SerializeField]
        [HideInInspector]
        [UFGroup("Signature")]
        protected InputField _SignatureInput;

        [FormerlySerializedAs("_Nicknameinput")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Nickname")]
        protected InputField _NicknameInput;

        [FormerlySerializedAs("_NicknameonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        [UFGroup("Nickname")]
        protected bool _NicknameOnlyWhenChanged;

        /// <summary>
        /// Each _Bind flag gates one block in Bind, so clearing it leaves that property unbound,
        /// while InitializeViewModel still copies the matching initial value.
        /// </summary>
        [UFToggleGroup("NicknameGrade")]
        [HideInInspector]
        public bool _BindNicknameGrade = true;

        [UFToggleGroup("Birthday")]
        [HideInInspector]
        public bool _BindBirthday = true;

        [HideInInspector]
        [UFToggleGroup("Sex")]
        public bool _BindSex = true;

        [UFToggleGroup("IsChangeNickname")]
        [HideInInspector]
        public bool _BindIsChangeNickname = true;

        [UFToggleGroup("Signature")]
        [HideInInspector]
        public bool _BindSignature = true;

        [HideInInspector]
        [UFToggleGroup("Nickname")]
        public bool _BindNickname = true;

        /// <summary>
        /// Initial values copied one-to-one into the model by InitializeViewModel; _BirthdayData is
        /// copied there but Bind never attaches it to any UI element.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _Sex;

        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public DateTime _BirthdayData;

        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector]
        public string _Birthday;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _NicknameGrade;

        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public string _Nickname;

        [HideInInspector]
        [SerializeField]
        [UFGroup("View Model Properties")]
        public string _Signature;

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsChangeNickname;

        /// <summary>
        /// Returns the base identifier unchanged, so subclasses can override it again.
        /// </summary>
        public override string DefaultIdentifier {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType {
            get { return typeof (PersonalInfoViewModel); }
        }

        /// <summary>
        /// Casts the generic ViewModelObject to the type ViewModelType reports; it yields null when
        /// no model is attached and throws InvalidCastException for a model of another type.
        /// </summary>
        public PersonalInfoViewModel PersonalInfo {
            get { return ((PersonalInfoViewModel)(ViewModelObject)); }
        }

        [SerializeField]
        private NicknameText _NicknameText;

        public virtual NicknameText NicknameText {
            get {
                // On first access the component is resolved through ViewBindings.EnsureComponent
                // on this game object and cached in the serialized field, so an inspector-assigned
                // component is used as it is.
                return _NicknameText ?? (_NicknameText = ViewBindings.EnsureComponent<NicknameText>(gameObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model) {
            // The base step runs first, and the assignments after it set the model's properties
            // from the serialized fields.
            base.InitializeViewModel(model);
            var casted = ((PersonalInfoViewModel)(model));
            casted.Sex = _Sex;
            casted.BirthdayData = _BirthdayData;
            casted.Birthday = _Birthday;
            casted.NicknameGrade = _NicknameGrade;
            casted.Nickname = _Nickname;
            casted.Signature = _Signature;
            casted.IsChangeNickname = _IsChangeNickname;
        }

        public override void Bind() {
            base.Bind();
            if (_BindNicknameGrade) {
                this.BindTextToProperty(_NicknameGradeInput, PersonalInfo.NicknameGradeProperty);
            }

            if (_BindBirthday) {
                this.BindInputFieldToProperty(_BirthdayInput, PersonalInfo.BirthdayProperty);
            }

            if (_BindSex) {
                this.BindToggleToProperty(_SexToggle, PersonalInfo.SexProperty);
            }

            if (_BindIsChangeNickname) {
                // The serialized _IsChangeNicknameOnlyWhenChanged flag is forwarded unchanged as
                // BindProperty's third argument.
                this.BindProperty<bool>(PersonalInfo.IsChangeNicknameProperty, IsChangeNicknameChanged, _IsChangeNicknameOnlyWhenChanged);
            }

            if (_BindSignature) {
                this.BindInputFieldToProperty(_SignatureInput, PersonalInfo.SignatureProperty);
            }

            // This block and the next are both gated by _BindNickname: the property feeds
            // NicknameChanged and is also bound to _NicknameInput, so clearing the flag drops both
            // bindings.
            if (_BindNickname) {
                this.BindProperty(PersonalInfo.NicknameProperty, NicknameChanged, _NicknameOnlyWhenChanged);
            }

            if (_BindNickname) {
                this.BindInputFieldToProperty(_NicknameInput, PersonalInfo.NicknameProperty);
            }
        }

        /// <summary>
        /// Empty hook for subclasses, invoked by the binding that Bind sets up on
        /// IsChangeNicknameProperty.
        /// </summary>
        public virtual void IsChangeNicknameChanged(bool arg1) {

        }

        public virtual void NicknameChanged(string arg1) {

        }

        public virtual void ExecuteChangePersonalInfo() {
            // Builds a fresh command whose only assigned field is Sender and publishes it to the
            // subscribers of ChangePersonalInfo.
            PersonalInfo.ChangePersonalInfo.OnNext(new ChangePersonalInfoCommand() { Sender = PersonalInfo,  });
        }

        public virtual void ExecuteGetPersonalInfo() {
            PersonalInfo.GetPersonalInfo.OnNext(new GetPersonalInfoCommand() { Sender = PersonalInfo,  });
        }

        public virtual void ExecuteChangePersonalInfo(ChangePersonalInfoCommand command) {
            // Any Sender the caller set is replaced, so the published command always points at
            // this view's model.
            command.Sender = PersonalInfo;
            PersonalInfo.ChangePersonalInfo.OnNext(command);
        }

        public virtual void ExecuteGetPersonalInfo(GetPersonalInfoCommand command) {
            command.Sender = PersonalInfo;
            PersonalInfo.GetPersonalInfo.OnNext(command);
        }
    }
}
