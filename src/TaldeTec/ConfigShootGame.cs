/*
 * Settings for a shooting game round: duration, boat spawn rate, column count, boat speed and
 * size, with the active range, spawn positions and target kept as unparsed strings.
 */
namespace TaldeTec
{
    public class ConfigShootGame
    {
        public int Id { get; set; }
        public float GameTime { get; set; }
        /// <summary>
        /// 船产生频率
        /// </summary>
        public float BornBoatRate { get; set; }
        /// <summary>
        /// 产生船有效范围
        /// </summary>
        public string ActiveRange { get; set; }
        public int BoatColumn { get; set; }
        /// <summary>
        /// 产生船的位置
        /// </summary>
        public string BornPos { get; set; }
        public float BoatSpeed { get; set; }
        public float BoatSize { get; set; }
        /// <summary>
        /// 目的地
        /// </summary>
        public string Target { get; set; }
    }
}
