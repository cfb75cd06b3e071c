/*
 * Event naming an atlas position: PlaceId, CurrentId, AtlasId and an AtlasType. Its base class
 * serializes to an empty JSON object and reads nothing back.
 */
using System;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class SetAtlasPlaceIdEvent : SetAtlasPlaceIdEventBase
    {
        
        /// <summary>
        /// All four fields start as default values until set; none are written by the inherited
        /// Serialize.
        /// </summary>
        public int PlaceId;
        
        public int CurrentId;
        
        public int AtlasId;
        
        public TaldeTec.AtlasType Type;
        
        public SetAtlasPlaceIdEvent()
        {
        }
    }
    public class SetAtlasPlaceIdEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public SetAtlasPlaceIdEventBase()
        {
        }
        
        /// <summary>
        /// Adds no members, so the output is the same for every instance.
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
