/*
 * Data holder for a general overview record: id, name, cover, intro, address, opening time, video,
 * and a raw Json text property.
 */
namespace TaldeTec
{
    public class GeneralSituationDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Cover { get; set; }
        public string Intro { get; set; }
        public string Address { get; set; }
        public string OpenTime { get; set; }
        public string Video { get; set; }
        public string Json { get; set; }
    }
}
