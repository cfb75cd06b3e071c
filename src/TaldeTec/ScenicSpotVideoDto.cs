/*
 * Data holder for a scenic spot video: id, intro, detail and video text.
 */
namespace TaldeTec
{
    public class ScenicSpotVideoDto
    {
        public int Id { get; set; }
        public string Intro { get; set; }
        public string Detail { get; set; }
        public string Video { get; set; }
    }
}
