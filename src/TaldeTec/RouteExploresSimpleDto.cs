/*
 * Plain data holder with a RouteId and its CompleteCount and ExploreCount numbers.
 */
namespace TaldeTec
{
    public class  RouteExploresSimpleDto
    {
        public int RouteId { get; set; }
        public int CompleteCount { get; set; }
        public int ExploreCount { get; set; }
    }
}
