/*
 * Event with no fields. Its base class serializes to an empty JSON object and ignores the input on
 * Deserialize.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class SetVideoUrlEvent : SetVideoUrlEventBase
    {
        
        public SetVideoUrlEvent()
        {
        }
    }
    public class SetVideoUrlEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public SetVideoUrlEventBase()
        {
        }
        
        public virtual string Serialize()
        {
            uFrame.Json.JSONClass jSONClass = new uFrame.Json.JSONClass();
            return jSONClass.ToString();
        }
        
        /// <summary>
        /// The json argument is never read.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}
