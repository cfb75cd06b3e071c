namespace TaldeTec {
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine.EventSystems;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    using Newtonsoft.Json.Linq;
    
    
    /// <summary>
    /// Serializable command invoker for ViewModel: CommonTaskViewModel and identity RefreshCommonTaskEvent
    /// </summary>
    public class RefreshCommonTaskEventBase : uFrame.MVVM.IJSonSerializable {
        
        public RefreshCommonTaskEventBase() {
        }
        
        public virtual string Serialize() {
            // The event carries no fields, so it always serializes to an empty JSON object.
            uFrame.Json.JSONClass data = new uFrame.Json.JSONClass();
            return data.ToString();
        }
        
        /// <summary>
        /// Does nothing, because there are no fields to read back.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}
namespace TaldeTec {
    using System;
    using System.Runtime.CompilerServices;
    using UnityEngine.EventSystems;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UniRx;
    using Newtonsoft.Json.Linq;
    
    
    /// <summary>
    /// Serializable command invoker for ViewModel: CommonTaskViewModel and identity TriggerCommonTaskEvent
    /// </summary>
    public class TriggerCommonTaskEventBase : uFrame.MVVM.IJSonSerializable {
        
        public TriggerCommonTaskEventBase() {
        }
        
        /// <summary>
        /// Always gives an empty JSON object; the CommonTask field on the subclass is not included.
        /// </summary>
        public virtual string Serialize() {
            uFrame.Json.JSONClass data = new uFrame.Json.JSONClass();
            return data.ToString();
        }
        
        /// <summary>
        /// Reads nothing, so a deserialized TriggerCommonTaskEvent has a null CommonTask.
        /// </summary>
        public virtual void Deserialize(string json) {
        }
    }
}


/// <summary>
/// Serializable command invoker for ViewModel: ActivityViewModel and identity ActivitySelectIndex
/// </summary>
public class ActivitySelectIndex_Receive {
    
    /// <summary>
    /// Tab number to select, using the same numbering as the ActivityController tab commands.
    /// </summary>
    public int index;
    
    public ActivitySelectIndex_Receive() {
    }
}

namespace TaldeTec {
    /// <summary>
    /// Serializable command invoker for ViewModel: CommonTaskViewModel and identity RefreshCommonTaskEvent
    /// </summary>
    public class RefreshCommonTaskEvent : RefreshCommonTaskEventBase {
    }
    
    /// <summary>
    /// Serializable command invoker for ViewModel: CommonTaskViewModel and identity TriggerCommonTaskEvent
    /// </summary>
    public class TriggerCommonTaskEvent : TriggerCommonTaskEventBase {
        
        /// <summary>
        /// Not written by Serialize, so it is lost if the event is sent through JSON.
        /// </summary>
        public CommonTask CommonTask;
    }
}
