/*
 * Empty event class whose base implements JSON serialization without writing or reading any
 * members. The type is the whole message.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class ClickLikeAtlasEvent : ClickLikeAtlasEventBase
    {
        
        public ClickLikeAtlasEvent()
        {
        }
    }
    public class ClickLikeAtlasEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public ClickLikeAtlasEventBase()
        {
        }
        
        /// <summary>
        /// Returns the string form of a JSONClass with nothing added, whatever subclass calls it.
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
