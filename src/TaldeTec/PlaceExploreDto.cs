/*
 * Data holder linking a place to an explore entry, with introduction text.
 */
namespace TaldeTec
{
    public class PlaceExploreDto
    {
        public int Id;
        public int PlaceId { get; set; }

        public int ExploreId { get; set; }

        public string Introduction { get; set; }
    }
}
