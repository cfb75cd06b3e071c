/*
 * Base view for sign-in. InitializeViewModel copies the three editor values into the view model.
 * Bind then subscribes SignTimeChanged, IsSignChanged and SignCountChanged for each property whose
 * _Bind flag is on, passing along that property's OnlyWhenChanged flag. The Changed methods are
 * empty here, for subclasses to override. The Execute methods push ClickSign and GetUserSign
 * commands onto the view model with Sender set to it.
 */
using System;
using UnityEngine;
using UniRx;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.IOC;
using uFrame.MVVM.Attributes;
namespace TaldeTec
{
    /// <summary>
    /// The user's sign-in: when the user last signed in, whether today is signed and how many days
    /// in a row.
    /// </summary>
    public class UserSignViewBase : ViewBase
    {
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public System.DateTime _SignTime;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public bool _IsSign;
        [UFGroup("View Model Properties")]
        [SerializeField]
        [HideInInspector()]
        public int _SignCount;
        /// <summary>
        /// FormerlySerializedAs lets data saved under _SignTimeonlyWhenChanged load into this
        /// field; the next two fields do the same for their names.
        /// </summary>
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SignTimeonlyWhenChanged")]
        [SerializeField]
        [UFGroup("SignTime")]
        [HideInInspector()]
        protected bool _SignTimeOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_IsSignonlyWhenChanged")]
        [SerializeField]
        [UFGroup("IsSign")]
        [HideInInspector()]
        protected bool _IsSignOnlyWhenChanged;
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_SignCountonlyWhenChanged")]
        [SerializeField]
        [UFGroup("SignCount")]
        [HideInInspector()]
        protected bool _SignCountOnlyWhenChanged;
        /// <summary>
        /// Each property is bound unless its flag is turned off.
        /// </summary>
        [HideInInspector()]
        [UFToggleGroup("SignTime")]
        public bool _BindSignTime = true;
        [HideInInspector()]
        [UFToggleGroup("IsSign")]
        public bool _BindIsSign = true;
        [HideInInspector()]
        [UFToggleGroup("SignCount")]
        public bool _BindSignCount = true;

        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// Tells the framework which view model type this view expects.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof (UserSignViewModel);
            }
        }

        /// <summary>
        /// Casts ViewModelObject on every read; a view model of another type throws
        /// InvalidCastException.
        /// </summary>
        public UserSignViewModel UserSign
        {
            get
            {
                return ((UserSignViewModel)(this.ViewModelObject));
            }
        }

        /// <summary>
        /// The copies run after the base initialisation and go through the view model's setters.
        /// </summary>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            UserSignViewModel modelCasted = ((UserSignViewModel)(model));
            modelCasted.SignTime = this._SignTime;
            modelCasted.IsSign = this._IsSign;
            modelCasted.SignCount = this._SignCount;
        }

        public override void Bind()
        {
            base.Bind();
            // With a flag off, this binding never calls the matching Changed method.
            if (_BindSignTime)
            {
                ViewBindings.BindProperty<System.DateTime>(this, UserSign.SignTimeProperty, SignTimeChanged, _SignTimeOnlyWhenChanged);
            }
            if (_BindIsSign)
            {
                ViewBindings.BindProperty<bool>(this, UserSign.IsSignProperty, IsSignChanged, _IsSignOnlyWhenChanged);
            }
            if (_BindSignCount)
            {
                ViewBindings.BindProperty<int>(this, UserSign.SignCountProperty, SignCountChanged, _SignCountOnlyWhenChanged);
            }
        }

        public virtual void SignTimeChanged(System.DateTime arg1)
        {
        }

        public virtual void IsSignChanged(bool arg1)
        {
        }

        public virtual void SignCountChanged(int arg1)
        {
        }

        /// <summary>
        /// Sends a new command with Sender set to UserSign.
        /// </summary>
        public virtual void ExecuteClickSign()
        {
            UserSign.ClickSign.OnNext(new ClickSignCommand() {
                        Sender = UserSign});
        }

        /// <summary>
        /// Overwrites any Sender already on the passed command before sending it.
        /// </summary>
        public virtual void ExecuteClickSign(ClickSignCommand command)
        {
            command.Sender = UserSign;
            UserSign.ClickSign.OnNext(command);
        }

        /// <summary>
        /// Same two overloads for GetUserSign.
        /// </summary>
        public virtual void ExecuteGetUserSign()
        {
            UserSign.GetUserSign.OnNext(new GetUserSignCommand() {
                        Sender = UserSign});
        }

        public virtual void ExecuteGetUserSign(GetUserSignCommand command)
        {
            command.Sender = UserSign;
            UserSign.GetUserSign.OnNext(command);
        }
    }
}
