/*
 * Field-free event whose base class serializes to an empty JSON object and does nothing on
 * Deserialize. Only the event type conveys information.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class NextPictureOverEvent : NextPictureOverEventBase
    {
        
        public NextPictureOverEvent()
        {
        }
    }
    public class NextPictureOverEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public NextPictureOverEventBase()
        {
        }
        
        public virtual string Serialize()
        {
            uFrame.Json.JSONClass jSONClass = new uFrame.Json.JSONClass();
            return jSONClass.ToString();
        }
        
        /// <summary>
        /// Ignores the json argument, so the object keeps its constructed state.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
}
