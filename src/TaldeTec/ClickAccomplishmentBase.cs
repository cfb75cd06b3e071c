/*
 * Base for the click event that meets the JSON-serializable interface without carrying data:
 * Serialize returns the text of an empty uFrame JSON object.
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
    /// ClickOfAccomplishmentEvent
    /// </summary>
    public class ClickAccomplishmentBase : uFrame.MVVM.IJSonSerializable {
        
        public ClickAccomplishmentBase() {
        }
        
        public virtual string Serialize() {
            var dataObject = new uFrame.Json.JSONClass();
            return dataObject.ToString();
        }
        
        /// <summary>
        /// The input is ignored, so any fields of a subclass keep their current values.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}
