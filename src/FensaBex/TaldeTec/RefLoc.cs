/*
 * Pairs one geographic point (longitude, latitude) with its position on the scene map;
 * UnityMapPosService interpolates between two of these to convert coordinates.
 */
using UnityEngine;
using FensaBex.Common;


namespace FensaBex.TaldeTec
{
    public class RefLoc
    {
        public RefLoc() { }

        public RefLoc(double Longitude, double Latitude, float PosXInMap, float PosYInMap)
        {
            this.Longitude = Longitude;
            this.Latitude = Latitude;
            this.PosXInMap = PosXInMap;
            this.PosYInMap = PosYInMap;
        }
        public RefLoc(string LonLat, string Pos)
        {
            // Both strings are read as x,y pairs: the first component of LonLat becomes Longitude
            // and the second Latitude, while Pos gives map x then y.
            this.Longitude = UnityUtils.ToVector2(LonLat).Value.x;
            this.Latitude = UnityUtils.ToVector2(LonLat).Value.y;
            this.PosXInMap = UnityUtils.ToVector2(Pos).Value.x;
            this.PosYInMap = UnityUtils.ToVector2(Pos).Value.y;
        }
        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public float PosXInMap { get; set; }

        public float PosYInMap { get; set; }
    }
}
