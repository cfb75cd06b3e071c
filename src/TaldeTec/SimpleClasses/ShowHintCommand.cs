/*
 * A command object, marked with the Message attribute, that carries one hint message string. The
 * constructor sets the message, and it can be changed afterward.
 */
using FensaBex.Common;
using FensaBex.Common.CustomAttribute;


namespace TaldeTec.SimpleClasses
{
	[Message(MessageType.Command, Description="Shows an Hint.",Direction = MessageDirection.ViewModel|MessageDirection.Subscribes)]
    public class ShowHintCommand
    {


        public ShowHintCommand(string message)
        {
            this.Message = message;
        }

        public string Message { get; set; }
    }
}
