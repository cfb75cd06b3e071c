/*
 * Event naming a hotel by HotelId. Its base class supplies empty JSON serialization and a
 * Deserialize that reads nothing.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class OpenHotelEvent : OpenHotelEventBase
    {
        
        /// <summary>
        /// Lives only on the in-memory object; the inherited Serialize does not write it.
        /// </summary>
        public int HotelId;
        
        public OpenHotelEvent()
        {
        }
    }
    public class OpenHotelEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public OpenHotelEventBase()
        {
        }
        
        /// <summary>
        /// Produces the string form of an empty JSONClass.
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
