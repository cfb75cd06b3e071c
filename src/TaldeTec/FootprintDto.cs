/*
 * One visit record: a place's id, icon and name, with an optional time.
 */
using System;

namespace TaldeTec
{
    /// <summary>
    /// 文化探索点
    /// </summary>
    public class FootprintDto
    {

        public int Id;
        public int PlaceId;
        public string PlaceIcon;
        public string PlaceName;
        public DateTime? Time;
    }
}
