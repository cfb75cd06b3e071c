/*
 * Plain data carrier for one picture in an atlas, linking it to its atlas, an exploration entry
 * and a place.
 */
namespace TaldeTec
{
    public class AtlasUnitDto
    {
        public int Id { get; set; }

        public int ScenicAtlasId { get; set; }

        public string Picture { get; set; }

        /// <summary>
        /// 展览ID
        /// </summary>
        public int ExploreId { get; set; }

        public string ExploreName { get; set; }

        public int PlaceId { get; set; }
    }
}
