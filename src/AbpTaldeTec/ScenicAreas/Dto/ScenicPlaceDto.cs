namespace AbpTaldeTec.ScenicAreas.Dto
{
    /// <summary>
    /// 景点Dto
    /// </summary>
    public class ScenicPlaceDto
    {
        /// <summary>
        /// 景点Id
        /// </summary>
        public int PlaceId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string PlaceName { get; set; }

        /// <summary>
        /// 简介
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 多少图
        /// </summary>
        public int AtlasCount { get; set; }

        /// <summary>
        /// 图集封面
        /// </summary>
        public string AtlasCorver { get; set; }

        /// <summary>
        /// 是否精选
        /// </summary>
        public bool IsPopular { get; set; }

        /// <summary>
        /// 精选Id
        /// </summary>
        public int PopularId { get; set; }

        /// <summary>
        /// 浏览量
        /// </summary>
        public int BrowseCount { get; set; }

        /// <summary>
        /// 喜欢量
        /// </summary>
        public int LoveCount { get; set; }

        /// <summary>
        /// 评论数量
        /// </summary>
        public int CommentCount { get; set; }
    }
}
