/*
 * Event carrying a Direction. Its base class turns any instance into an empty JSON object and
 * ignores input when deserializing.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class NextPictureEvent : NextPictureEventBase
    {
        
        /// <summary>
        /// Set by whoever raises the event; Serialize in the base class does not include it.
        /// </summary>
        public TaldeTec.Direction Direction;
        
        public NextPictureEvent()
        {
        }
    }
    public class NextPictureEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public NextPictureEventBase()
        {
        }
        
        public virtual string Serialize()
        {
            // No members are added, so every instance serializes to the same text.
            uFrame.Json.JSONClass jSONClass = new uFrame.Json.JSONClass();
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }
}
