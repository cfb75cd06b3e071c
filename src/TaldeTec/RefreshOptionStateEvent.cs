/*
 * Option-result event; its index and correctness fields live in the base.
 */
namespace TaldeTec
{
    public class RefreshOptionStateEvent : RefreshOptionStateEventBase
    {
        public RefreshOptionStateEvent() : base()
        {
        }
    }
}
