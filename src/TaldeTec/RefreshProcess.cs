/*
 * Step event that asks the quiz controller to advance.
 */
namespace TaldeTec
{
    public class RefreshProcess : RefreshProcessBase
    {
        public RefreshProcess() : base()
        {
        }
    }
}
