/*
 * An event class marked through the Message attribute for ViewModel subscription. Its flag and its
 * JSON handling all come from CheckNetworkEventBase.
 */
using FensaBex.Common.CustomAttribute;


namespace TaldeTec
{
    [Message(
        MessageType.Event,
        Description = "检查网络",
        Direction = MessageDirection.ViewModel | MessageDirection.Subscribes
   )]
    public class CheckNetworkEvent : CheckNetworkEventBase
    {
          
    }
}
