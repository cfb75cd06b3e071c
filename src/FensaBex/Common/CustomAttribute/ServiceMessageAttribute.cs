using System;
using TaldeTec;

namespace FensaBex.Common.CustomAttribute
{
    /// <summary>
    /// Marks a loader or service class with the kind of message it handles. Only a label.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ServiceMessageAttribute : Attribute
    {
        public ServiceMessageAttribute(MessageType type)
        {
            Type = type;
        }

        public MessageType Type { get; private set; }
    }
}
