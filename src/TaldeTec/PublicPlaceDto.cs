/*
 * Data holder for a public place with type, text, image names and map position. PosInUnityMapUI
 * converts PosInUnityMap at level 0 through UnityMapPosService on each read, returning empty text
 * when the position is missing or no references are loaded.
 */
using FensaBex.TaldeTec;
using System;

namespace TaldeTec
{
    public class PublicPlaceDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Type { get; set; }
        public string Address { get; set; }
        public string Introduction { get; set; }
        public string ImageName { get; set; }
        public string DetailsImageName { get; set; }
        public string ARDetailsImageName { get; set; }
        public string OpenTime { get; set; }
        public string Tips { get; set; }
        public string PosInUnityMap { get; set; }
        public string PosInUnityMapUI => UnityMapPosService.Instance.GetUnityMapPosByGps(0, PosInUnityMap);
        public string ImageTextJson { get; set; }
    }
}
