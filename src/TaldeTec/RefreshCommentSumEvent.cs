/*
 * Event carrying a comment count: a CommentType, an id within that type and a Sum. The base class
 * supplies JSON methods that write and read no members.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UnityEngine;
namespace TaldeTec
{
    public class RefreshCommentSumEvent : RefreshCommentSumEventBase
    {
        
        /// <summary>
        /// Together with TypeId, this says which item the Sum belongs to.
        /// </summary>
        public TaldeTec.CommentType CommentType;
        
        public int TypeId;
        
        /// <summary>
        /// Defaults to 0 until the sender sets it; it is not written by Serialize.
        /// </summary>
        public int Sum;
        
        public RefreshCommentSumEvent()
        {
        }
    }
    public class RefreshCommentSumEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        public RefreshCommentSumEventBase()
        {
        }
        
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
