/*
 * Event carrying a NoteId. The base class offers JSON serialization that writes an empty object
 * and a Deserialize with no effect.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class OpenTravelNoteEvent : OpenTravelNoteEventBase
    {
        
        /// <summary>
        /// Defaults to 0 and is not part of the serialized text.
        /// </summary>
        public int NoteId;
        
        public OpenTravelNoteEvent()
        {
        }
    }
    public class OpenTravelNoteEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public OpenTravelNoteEventBase()
        {
        }
        
        public virtual string Serialize()
        {
            uFrame.Json.JSONClass jSONClass = new uFrame.Json.JSONClass();
            return jSONClass.ToString();
        }
        
        /// <summary>
        /// Leaves the object unchanged whatever json is passed.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}
