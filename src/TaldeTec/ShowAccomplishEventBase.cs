/*
 * Base for the show event: Serialize returns the text of an empty uFrame JSON object.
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
    /// 显示成就
    /// </summary>
    public class ShowAccomplishEventBase : uFrame.MVVM.IJSonSerializable {
        
        public ShowAccomplishEventBase() {
        }
        
        public virtual string Serialize() {
            var dataObject = new uFrame.Json.JSONClass();
            return dataObject.ToString();
        }
        
        /// <summary>
        /// The input is ignored, so fields of a subclass keep their current values.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}
