namespace TaldeTec
{
    /// <summary>
    /// 图集封面Dto
    /// </summary>
    public class AtlasCoverDto
    {
        /// <summary>
        /// 图集Id
        /// </summary>
        public int AtlasId { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 封面
        /// </summary>
        public string Cover { get; set; }
    }
}
