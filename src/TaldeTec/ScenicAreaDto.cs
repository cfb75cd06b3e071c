using Newtonsoft.Json;

namespace TaldeTec
{
    /// <summary>
    /// Scenic area details, including media links and two fixed scenic picture slots, all held as
    /// plain strings.
    /// </summary>
    public class ScenicAreaDto
    {
        public string Name { get; set; }

        public string Icon { get; set; }

        public string OpenTime { get; set; }

        public string Location { get; set; }

        public string Intro { get; set; }

        public string Presentation { get; set; }

        public string VoiceUrl { get; set; }

        public string VideoUrl { get; set; }

        public string ScenicPicture1 { get; set; }

        public string ScenicPicture2 { get; set; }

        public string Logo { get; set; }

        public string Copyright { get; set; }
    }
}
