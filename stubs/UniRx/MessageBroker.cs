// Stand-in for UniRx.MessageBroker (UniRx): src only creates one as the receiver of its own
// MessageBrokerExtensions (PublishEvent/ReceiveEvent), which keep their own subjects.
namespace UniRx
{
    public class MessageBroker
    {
    }
}
