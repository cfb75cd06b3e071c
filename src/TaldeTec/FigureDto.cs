namespace TaldeTec
{
    /// <summary>
    /// 人物
    /// </summary>
    public class FigureDto
    {
        public int Id { get; set; }
        /// <summary>
        /// 人物名称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 人物简介
        /// </summary>
        public string Introduce { get; set; }
        /// <summary>
        /// 人物介绍
        /// </summary>
        public string Explain { get; set; }
        /// <summary>
        /// 人物形象图
        /// </summary>
        public string FigurePicture { get;set;}
        /// <summary>
        /// 圆形图标
        /// </summary>
        public string CircleIcon { get; set; }
        /// <summary>
        /// 分享图
        /// </summary>
        public string ShareImage { get; set; }
        /// <summary>
        /// 背景图
        /// </summary>
        public string BackPicture { get; set; }
        /// <summary>
        /// 详情图
        /// </summary>
        public string DetailImages { get; set; }
        /// <summary>
        /// 人物标签
        /// </summary>
        public string FigureLabel { get; set; }
        /// <summary>
        /// 人物类型
        /// </summary>
        public FigureType FigureType { get; set; }
        /// <summary>
        /// 绑定的点位Id
        /// </summary>
        public int ExploreId { get; set; }
        /// <summary>
        /// Display name of the bound place, shipped with ExploreId.
        /// </summary>
        public string ExploreName { get; set;}
        /// <summary>
        /// 是否解锁
        /// </summary>
        public bool IsObtain { get; set; }
        public string PosInUnity { get; set; }
        /// <summary>
        /// 是否审核
        /// </summary>
        public bool IsCheck { get; set; }
        /// <summary>
        /// IconForSetMeal, Brief and IntroOrigin hold extra display text or image names.
        /// </summary>
        public string IconForSetMeal { get; set; }
        public string Brief { get; set; }
        public string IntroOrigin { get; set; }
    }
}
