/*
 * An empty event class marked through the Message attribute for ViewModel subscription; it carries
 * no data.
 */
using FensaBex.Common.CustomAttribute;
namespace TaldeTec
{
    [Message(
        MessageType.Event,
        Description = "重启应用事件",
        Direction = MessageDirection.ViewModel | MessageDirection.Subscribes
   )]
    public class ResetStartupEvent
    {

    }
}
