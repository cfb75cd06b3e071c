/*
 * Event naming a food entry by FoodId, with a base class whose JSON methods write and read no
 * members.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class OpenStoreFoodEvent : OpenStoreFoodEventBase
    {
        
        /// <summary>
        /// Defaults to 0; the inherited Serialize leaves it out.
        /// </summary>
        public int FoodId;
        
        public OpenStoreFoodEvent()
        {
        }
    }
    public class OpenStoreFoodEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public OpenStoreFoodEventBase()
        {
        }
        
        /// <summary>
        /// No members are added, so the output is the same for every instance.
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
