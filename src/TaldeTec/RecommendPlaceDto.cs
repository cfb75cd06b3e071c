/*
 * Data holder for a recommended place entry, kept in public fields.
 */
namespace TaldeTec
{
    public class RecommendPlaceDto
    {
        public int Id;
        public int PlaceId;
        public string Name;
        public string ImageName;
    }
}
