/*
 * Event carrying an explore id; its fields and JSON handling live in the base.
 */
namespace TaldeTec
{
    public class RefreshQuestionDataEvent : RefreshQuestionDataEventBase
    {
        public RefreshQuestionDataEvent() : base()
        {
        }
    }
}
