/*
 * Per-day figure share settings: daily count, reset time and rewards.
 */
namespace TaldeTec
{
    public class FigureShareDto
    {
        public int Id { get; set;}
        public int DayNums { get; set;}
        public string ResetTime { get; set;}
        public string Rewards { get; set;}
    }
}
