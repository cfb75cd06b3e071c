using System.ComponentModel;

namespace TaldeTec
{
    /// <summary>
    /// SubType of a Normal explore point; 2 (ThankYouLetter) is the treasure box. The description is
    /// shown by the route detail.
    /// </summary>
    public enum ExploreNormalType
    {
        [Description("历史物件")]
        History = 1,
        [Description("宝箱")]
        ThankYouLetter = 2,
        [Description("人物")]
        People = 3,
        [Description("风景")]
        Scenery = 4,
        [Description("遗物")]
        Relic = 5,
        [Description("遗迹")]
        Ruin = 6,
        [Description("动物")]
        Animal = 7
    }
}
