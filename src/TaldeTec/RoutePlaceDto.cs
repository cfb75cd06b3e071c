namespace TaldeTec
{
    using System.Collections.Generic;

    /// <summary>
    /// 路线包含的地点
    /// </summary>
    public class RoutePlaceDto
    {
        /// <summary>
        /// 路线Id
        /// </summary>
        public int PathId;

        /// <summary>
        /// 路线名
        /// </summary>
        public string PathName;

        /// <summary>
        /// 路线下地点
        /// </summary>
        public List<int> PathPlaceId;
    }
}
