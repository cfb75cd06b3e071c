/*
 * Defines the message-center events as JSON-serializable payloads that carry no serialized data.
 * Each base class writes an empty JSON object and ignores its input when deserializing. The
 * concrete subclasses in the second namespace are the types actually raised; MessageService
 * publishes ChangeMessage and ReadMessage.
 */
using Assets.Code.MessageCenter.Services;
using uFrame.Kernel;
using uFrame.MVVM.ViewModels;
using TaldeTec;
using UnityEngine;
using uFrame.IOC;
using uFrame.MVVM;

namespace TaldeTec
{
    /// <summary>
    /// This event is fired as a one-way notification when new messages are available
    /// </summary>
    public class NewMessageEventBase : IJSonSerializable
    {
        public NewMessageEventBase()
        {
        }

        public virtual string Serialize()
        {
            // No keys are added, so the output is always an empty JSON object, even for subclasses
            // that declare fields.
            var jsonObj = new uFrame.Json.JSONClass();
            return jsonObj.ToString();
        }

        /// <summary>
        /// Deserializing leaves the instance unchanged, whatever JSON is given.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// This event is fired as a one-way notification when user click message
    /// </summary>
    public class ClickMessageEventBase : IJSonSerializable
    {
        public ClickMessageEventBase()
        {
        }

        public virtual string Serialize()
        {
            var jsonObj = new uFrame.Json.JSONClass();
            return jsonObj.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    public class ChangeMessageBase : IJSonSerializable
    {
        public ChangeMessageBase()
        {
        }

        public virtual string Serialize()
        {
            var jsonObj = new uFrame.Json.JSONClass();
            return jsonObj.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// 信件已读消息
    /// </summary>
    public class ReadMessageBase : IJSonSerializable
    {
        public ReadMessageBase()
        {
        }

        public virtual string Serialize()
        {
            var jsonObj = new uFrame.Json.JSONClass();
            return jsonObj.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

}

namespace TaldeTec
{
    public class ChangeMessage : ChangeMessageBase
    {
    }

    public class ClickMessageEvent : ClickMessageEventBase
    {
        /// <summary>
        /// These fields do not appear in the inherited Serialize output, so they exist only on the
        /// event object itself.
        /// </summary>
        public MessageType messageType;
        public int PlaceId;
    }

    public class NewMessageEvent : NewMessageEventBase
    {
    }

    public class ReadMessage : ReadMessageBase
    {
    }
}
