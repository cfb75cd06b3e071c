namespace TaldeTec
{
    /// <summary>
    /// 景区解说
    /// </summary>
    public class ScenicNarrateDto
    {
        /// <summary>
        /// 信息
        /// </summary>
        public string InformationContent { get; set; }

        /// <summary>
        /// 游玩时间
        /// </summary>
        public string PlayTimeContent { get; set; }

        /// <summary>
        /// 最佳游玩天数
        /// </summary>
        public string PlayDaysContent { get; set; }

        /// <summary>
        /// 景区门票
        /// </summary>
        public string PersonalPay { get; set; }
    }
}
