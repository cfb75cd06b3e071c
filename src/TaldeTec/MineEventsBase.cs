// =====================================================
// uFrame Generated Events (Do not change)
// =====================================================
namespace TaldeTec
{
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    /// <summary>
    /// Every base in this file serializes to an empty JSON object and reads nothing back. Payload
    /// fields declared on the derived events are therefore lost in a round trip unless a subclass
    /// overrides both methods.
    /// </summary>
    public class RefreshUserGradeEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        /// <summary>
        /// Reads nothing, so the event keeps the default values it was constructed with.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// NextRecordEvent's Type field is not written by this Serialize.
    /// </summary>
    public class NextRecordEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// Its derived event declares no fields, so the empty JSON loses nothing.
    /// </summary>
    public class StartGetSettingEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// Same empty serialization as the other bases, and no payload is lost.
    /// </summary>
    public class OpenMyGradeEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// Serialize here skips the derived event's MyGradeTop, Awards and GradeRecords, so a
    /// deserialized copy has them null.
    /// </summary>
    public class RefreshMyGradeContentEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// Same empty serialization as the other bases.
    /// </summary>
    public class OpenMyGradeRecordEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// MyGradeTop on the derived event is neither written nor read.
    /// </summary>
    public class MyGradeStatusEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// No payload on the derived event, so the empty JSON is complete.
    /// </summary>
    public class RefreshMineLevelEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// TaskType on the derived event keeps its enum default after Deserialize.
    /// </summary>
    public class RefreshTaskTypeEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }

    /// <summary>
    /// ClickSignEvent adds no fields, so this pair is complete as it stands.
    /// </summary>
    public class ClickSignEventBase : IJSonSerializable
    {
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
        }
    }
}
