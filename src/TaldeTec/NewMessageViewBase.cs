/*
 * Base Unity view for NewMessageViewModel. Inspector fields give the model its starting
 * isNewMessage value, decide whether that property is bound and with which OnlyWhenChanged
 * setting, and may name the hint component. InitializeViewModel copies _isNewMessage into the
 * model, and Bind routes property values to the virtual isNewMessageChanged, which subclasses
 * override. Both ExecuteHaveNewMessage overloads push a command into the model's HaveNewMessage
 * signal with this view's model as Sender.
 */
using System;
using Assets.Code.MessageCenter.Services;
using DG.Tweening;
using uFrame.IOC;
using uFrame.Kernel;
using UnityEngine;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// A view of class NewMessageViewModel
    /// </summary>
    public class NewMessageViewBase : ViewBase
    {
        [UnityEngine.SerializeField]
        private NewMessageHint _NewMessageHint;
        
        [UnityEngine.SerializeField]
        [uFrame.MVVM.Attributes.UFGroup("View Model Properties")]
        [UnityEngine.HideInInspector]
        public bool _isNewMessage;

        [uFrame.MVVM.Attributes.UFGroup("isNewMessage")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_isNewMessageonlyWhenChanged")]
        protected bool _isNewMessageOnlyWhenChanged;

        [uFrame.MVVM.Attributes.UFToggleGroup("isNewMessage")]
        [UnityEngine.HideInInspector]
        public bool _BindisNewMessage = true;
        
        public NewMessageViewBase()
        {
        }

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override Type ViewModelType
        {
            get { return typeof (NewMessageViewModel); }
        }

        public NewMessageViewModel NewMessage
        {
            get { return ViewModelObject as NewMessageViewModel; }
        }

        public virtual NewMessageHint NewMessageHint
        {
            // Without an inspector reference, this looks up or adds a NewMessageHint on the same
            // game object and caches it in the field.
            get { return _NewMessageHint ?? (_NewMessageHint = this.gameObject.EnsureComponent<NewMessageHint>()); }
        }

 
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var vm = model as NewMessageViewModel;
            // The model is accessed right after the as-cast, so it must be a NewMessageViewModel.
            vm.isNewMessage = this._isNewMessage;
        }

        public override void Bind()
        {
            base.Bind();
            // When the toggle is off, isNewMessageChanged is never called from a binding.
            if (this._BindisNewMessage)
            {
                // The third argument is the inspector's OnlyWhenChanged toggle for this property.
                this.BindProperty(NewMessage.isNewMessageProperty, isNewMessageChanged, this._isNewMessageOnlyWhenChanged);
            }
        }

        /// <summary>
        /// Empty by default; subclasses react to the value here.
        /// </summary>
        public virtual void isNewMessageChanged(bool arg1)
        {
        }

        /// <summary>
        /// Executes the HaveNewMessage command, defaults to calling this.NewMessage.HaveNewMessage.OnNext();
        /// </summary>
        public virtual void ExecuteHaveNewMessage()
        {
            this.NewMessage.HaveNewMessage.OnNext(new HaveNewMessageCommand() { Sender = NewMessage });
        }

        /// <summary>
        /// Executes the HaveNewMessage command, defaults to calling this.NewMessage.HaveNewMessage.OnNext();
        /// </summary>
        public virtual void ExecuteHaveNewMessage(HaveNewMessageCommand command)
        {
            // The caller's Sender is overwritten so handlers always receive this view's model.
            command.Sender = this.NewMessage;
            this.NewMessage.HaveNewMessage.OnNext(command);
        }
    }
}
