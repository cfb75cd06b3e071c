/*
 * An event marked for ViewModel subscription that carries two integer ids, LeaveId and ArriveId,
 * and an ARInteraction string. The inherited JSON methods do not read or write these fields.
 */
using FensaBex.Common.CustomAttribute;


namespace TaldeTec
{
    [Message(
        MessageType.Event,
        Description = "用户进入路线事件",
        Direction = MessageDirection.ViewModel | MessageDirection.Subscribes
   )]
    public class UserEnterRouteEvent : UserEnterRouteEventBase
    {
        public int LeaveId;
        public int ArriveId;
        public string ARInteraction;
    }
}
