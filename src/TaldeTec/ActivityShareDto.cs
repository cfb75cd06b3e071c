/*
 * Per-day share activity settings: daily count, reset time and rewards.
 */
namespace TaldeTec
{
    public class ActivityShareDto
    {
        public int Id { get; set;}
        public int DayNums { get; set;}
        public string ResetTime { get; set;}
        public string Rewards { get; set;}
    }
}
