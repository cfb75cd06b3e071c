/*
 * Per-day invite activity settings: a daily count, reset time and reward text.
 */
namespace TaldeTec
{
    public class ActivityInviteDto
    {
        public int Id { get; set;}
        public int DayNums { get; set;}
        public string ResetTime { get; set;}
        public string Rewards { get; set;}
    }
}
