/*
 * View model holding one boolean property, isNewMessage, and one command signal, HaveNewMessage.
 * Both backing objects are created in Bind, so the isNewMessage accessors and the signal cannot be
 * used until Bind has run. Read and Write persist isNewMessage under the key "isNewMessage".
 * FillCommands and FillProperties list the same command and property in uFrame's command and
 * property info lists.
 */
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using TaldeTec;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    /// <summary>
    /// This class is a ViewModel for NewMessage.
    /// </summary>
    public class NewMessageViewModelBase : ViewModel
    {
        private P<bool> _isNewMessageProperty;
        private Signal<HaveNewMessageCommand> _HaveNewMessage;

        public NewMessageViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        public virtual P<bool> isNewMessageProperty
        {
            get { return _isNewMessageProperty; }
            set { _isNewMessageProperty = value; }
        }

        public virtual bool isNewMessage
        {
            // Reads and writes go through the P<bool> created in Bind, so code bound to
            // isNewMessageProperty sees values set here.
            get { return isNewMessageProperty.Value; }
            set { isNewMessageProperty.Value = value; }
        }

        public virtual Signal<HaveNewMessageCommand> HaveNewMessage
        {
            get { return _HaveNewMessage; }
            set { _HaveNewMessage = value; }
        }

        public override void Bind()
        {
            base.Bind();
            // Both objects are created here rather than in the constructor; running Bind again
            // replaces them with new instances.
            HaveNewMessage = new Signal<HaveNewMessageCommand>(this);
            _isNewMessageProperty = new P<bool>(this, "isNewMessage");
        }

        /// <summary>
        /// Executes the HaveNewMessage command, defaults to calling this.HaveNewMessage.OnNext();
        /// </summary>
        public virtual void ExecuteHaveNewMessage()
        {
            // Unlike the view's overloads, this sends a command with no Sender set.
            HaveNewMessage.OnNext(new HaveNewMessageCommand());
        }

        /// <summary>
        /// Serialization Read
        /// </summary>
        /// <param name="stream"></param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The key must match the one used in Write, or a saved value is not restored.
            isNewMessage = stream.DeserializeBool("isNewMessage");
        }

        /// <summary>
        /// Serialization Write
        /// </summary>
        /// <param name="stream"></param>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("isNewMessage", isNewMessage);
        }

        protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // The void parameter type marks the command as taking no argument.
            list.Add(new ViewModelCommandInfo("HaveNewMessage", HaveNewMessage) {ParameterType = typeof(void)});
        }

        protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_isNewMessageProperty, false, false, false, false));
        }
    }

    public class NewMessageViewModel : NewMessageViewModelBase
    {
        public NewMessageViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }

    /// <summary>
    /// Adds no members of its own, so handlers receive only what ViewModelCommand holds, such as
    /// the Sender set by the view.
    /// </summary>
    public class HaveNewMessageCommand : ViewModelCommand
    {
        public HaveNewMessageCommand()
        {
        }
    }
}
