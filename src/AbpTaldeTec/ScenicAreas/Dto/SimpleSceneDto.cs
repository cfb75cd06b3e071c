namespace AbpTaldeTec.ScenicAreas.Dto
{
    /// <summary>
    /// simpleSceneDto
    /// </summary>
    public class SimpleSceneDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public int SceneId { get; set; }

        /// <summary>
        /// 景点名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 概述
        /// </summary>
        public string Synopsis { get; set; }

        /// <summary>
        /// 音频地址
        /// </summary>
        public string VoiceUrl { get; set; }

        /// <summary>
        /// 开放时间
        /// </summary>
        public string OpenTime { get; set; }
    }
}
