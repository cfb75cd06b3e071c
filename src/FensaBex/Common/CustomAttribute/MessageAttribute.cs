using System;
using TaldeTec;

namespace FensaBex.Common.CustomAttribute
{
    /// <summary>
    /// Marks a command or event class with its kind, a description and where it goes. Only a
    /// label: nothing reads it to route the message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class MessageAttribute : Attribute
    {
        public MessageAttribute(MessageType type)
        {
            Type = type;
        }

        public MessageType Type { get; private set; }
        public string Description { get; set; }
        public MessageDirection Direction { get; set; }
    }
}
