/*
 * Describes one award for display: icons, name, explanation and grade, plus a separate awardId,
 * hint and show icon sources, subtext and an integer price.
 */
namespace TaldeTec
{
    public class AwardDto
    {
        public int Id { get; set;}
        public string IconName { get; set;}
        public string DetailIcon { get; set;}
        public string AwardName { get; set;}
        public string AwardExplain { get; set;}
        public int AwardGrade { get; set;}
        public int awardId { get; set;}
        public string hintIconSrc { get; set;}
        public string showIconSrc { get; set;}
        public string subText { get; set;}
        public int price { get; set;}
    }
}
