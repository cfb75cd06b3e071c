/*
 * Base for the refresh event that meets the JSON-serializable interface: Serialize returns the
 * text of an empty uFrame JSON object.
 */
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using Assets.Code.Accomplishment.Dto;
using Assets.Code.Accomplishment.Services;
using TaldeTec;



namespace TaldeTec {
    /// <summary>
    /// 刷新成就列表
    /// </summary>
    public class RefreshAccomplishsEventBase : uFrame.MVVM.IJSonSerializable {
        
        public RefreshAccomplishsEventBase() {
        }
        
        public virtual string Serialize() {
            var dataObject = new uFrame.Json.JSONClass();
            return dataObject.ToString();
        }
        
        /// <summary>
        /// The input is ignored, so deserializing changes nothing.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}
