namespace TaldeTec
{
    /// <summary>
    /// Award definition with list and detail icons and a numeric grade.
    /// </summary>
    public class AwardDto
    {
        public int Id { get; set;}
        public string IconName { get; set;}
        public string DetailIcon { get; set;}
        public string AwardName { get; set;}
        public string AwardExplain { get; set;}
        public int AwardGrade { get; set;}
    }
}
