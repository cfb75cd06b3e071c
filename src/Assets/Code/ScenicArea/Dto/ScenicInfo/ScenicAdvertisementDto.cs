namespace Assets.Code.ScenicArea.Dto.ScenicInfo
{
    /// <summary>
    /// 广告dto
    /// </summary>
    public class ScenicAdvertisementDto
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 广告名称
        /// </summary>
        public string AdvertisementName { get; set; }

        /// <summary>
        /// 广告图片
        /// </summary>
        public string AdvertisementImage { get; set; }

        /// <summary>
        /// 全景路径
        /// </summary>
        public string JsonPath { get; set; }
    }
}
