/*
 * Data holder for a place, mixing public fields and properties, with ticket, contact and map
 * details.
 */
using FensaBex.TaldeTec;

namespace TaldeTec
{
    public class PlaceDto
    {
        public int Id;
        public string Name;
        public string Introduction;
        public string RecommendTime;
        public string Brief { get; set; }
        public string ImageName;
        public string DetailsImageName;
        public string ARDetailsImageName;
        public string PosInUnityMap { get; set; }
        public string Audio { get; set; }
        public bool Popular { get; set; }
        public bool IsComplete { get; set; }

        /// <summary>
        /// Computed on every read by converting PosInUnityMap at map level 0 through
        /// UnityMapPosService, which caches the text; empty when PosInUnityMap is null or empty or
        /// no references are loaded.
        /// </summary>
        public string PosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);

        public string ARInteraction;
        public int PlaceGrade;
        public string Together;
        public string TicketCover { get; set; }
        public int TicketPrice { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
    }
}
