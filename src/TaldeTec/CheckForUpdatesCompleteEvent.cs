/*
 * An empty event class. The Message attribute marks it as a ViewModel-subscribed event, and it
 * carries no data.
 */
using FensaBex.Common.CustomAttribute;

namespace TaldeTec
{
    [Message(
        MessageType.Event,
        Description = "游戏数据，静态数据,资源数据 检查更新",
        Direction = MessageDirection.ViewModel | MessageDirection.Subscribes
   )]
    public class CheckForUpdatesCompleteEvent
    {

    }
}
