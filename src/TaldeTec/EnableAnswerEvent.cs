/*
 * Event that switches whether answer options accept taps; its data lives in the base.
 */
namespace TaldeTec
{
    public class EnableAnswerEvent : EnableAnswerEventBase
    {
        public EnableAnswerEvent() : base()
        {
        }
    }
}
