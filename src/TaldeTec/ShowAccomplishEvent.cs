/*
 * Event payload for showing an accomplishment, with its name, icon texture, state, GetTime and
 * Condition as public fields.
 */
using UnityEngine;
using System;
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
    public class ShowAccomplishEvent : ShowAccomplishEventBase {
        
        /// <summary>
        /// The base Serialize does not write these fields, so they do not appear in its JSON
        /// output.
        /// </summary>
        public System.String Name;
        
        public UnityEngine.Texture2D IconImage;
        
        public System.Int32 State;
        
        public System.String GetTime;
        
        public System.String Condition;
        
        public ShowAccomplishEvent() {
        }
    }
}
