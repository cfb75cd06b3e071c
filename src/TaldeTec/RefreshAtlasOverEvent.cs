/*
 * Event with no data of its own. Its base serializes to an empty JSON object and ignores input on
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
    public class RefreshAtlasOverEvent : RefreshAtlasOverEventBase
    {
        
        public RefreshAtlasOverEvent()
        {
        }
    }
    public class RefreshAtlasOverEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public RefreshAtlasOverEventBase()
        {
        }
        
        /// <summary>
        /// Virtual, so a subclass can override it to add members; this implementation adds none.
        /// </summary>
        public virtual string Serialize()
        {
            uFrame.Json.JSONClass jSONClass = new uFrame.Json.JSONClass();
            return jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
        }
    }
}
