using System;

namespace Assets.Code.Mine.Dto
{
    /// <summary>
    /// Balance of one currency. UserGradeGuiController selects the Miracle entry and shows its Sum.
    /// </summary>
    public class UserGoldDto
    {
        /// <summary>
        /// 金币名字
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 货币图片
        /// </summary>
        public string GoldPicture { get; set; }
        /// <summary>
        /// 金币类型
        /// </summary>
        public GoldType Type { get; set; }
        /// <summary>
        /// 总数
        /// </summary>
        public int Sum { get; set; }
    }
}
