/*
 * Data holder for a grouped place on a layer, with its own and a next map position; both UI
 * positions always convert at level 0, whatever Layer and nextScaleLvl hold.
 */
using FensaBex.TaldeTec;


namespace TaldeTec
{
    public class PlaceTogetherDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Layer { get; set; }
        public string PosInUnityMap { get; set; }
        public int nextScaleLvl { get; set; }
        public string nextPosInUnityMap { get; set; }
        public string PosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);
        public string nextPosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, nextPosInUnityMap);
    }
}
