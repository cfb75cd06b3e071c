/*
 * Data holder for a scenic spot place entry: place id, name, image text, love and comment counts,
 * and an IsLove flag.
 */
using FensaBex.TaldeTec;

namespace AltaRa.DTO
{
    public class ScenicSpotPlaceDto
    {
        public int PlaceId { get; set; }
        public string Name { get; set; }
        public string ScenicSpotImage { get; set; }
        public int LoveCount { get; set; }
        public bool IsLove { get; set; }
        public int CommentCount { get; set; }
    }
}
