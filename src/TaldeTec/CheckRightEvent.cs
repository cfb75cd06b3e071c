/*
 * Answer-chosen event; its payload fields and JSON handling live in the base.
 */
namespace TaldeTec
{
    public class CheckRightEvent : CheckRightEventBase
    {
        public CheckRightEvent() : base()
        {
        }
    }
}
