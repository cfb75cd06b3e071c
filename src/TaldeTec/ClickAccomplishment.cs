/*
 * Event payload for a clicked accomplishment, holding its name, icon texture, state, GetTime and
 * Condition as public fields.
 */
using UnityEngine;
using Assets.Code.Accomplishment.Dto;
using System;
using uFrame.IOC;
using uFrame.Kernel;
using UniRx;
using Assets.Code.Accomplishment.Services;

namespace TaldeTec {
    /// <summary>
    /// ClickOfAccomplishmentEvent
    /// </summary>
    public class ClickAccomplishment : ClickAccomplishmentBase {
        
        /// <summary>
        /// The base Serialize does not write these fields, so they do not appear in its JSON
        /// output.
        /// </summary>
        public System.String Name;
        
        public UnityEngine.Texture2D IconImage;
        
        public System.Int32 State;
        
        public System.String GetTime;
        
        public System.String Condition;
        
        public ClickAccomplishment() {
        }
    }
}
