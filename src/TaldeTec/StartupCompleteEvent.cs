using FensaBex.Common.CustomAttribute;
using uFrame.Attributes;
using uFrame.MVVM.Events;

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
