/*
 * An empty event class declared through the Message attribute for ViewModel subscription; it
 * carries no data.
 */
using FensaBex.Common.CustomAttribute;

namespace TaldeTec
{
    [Message(
        MessageType.Event,
        Description = "游戏开始事件",
        Direction = MessageDirection.ViewModel | MessageDirection.Subscribes
   )]
    public class StartupCompleteEvent
    {
    }
}
