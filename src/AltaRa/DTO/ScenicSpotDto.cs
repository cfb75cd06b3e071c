/*
 * Plain data holder for one scenic spot: an integer Id plus six text properties, with no behavior
 * of its own.
 */
namespace AltaRa.DTO
{
    public class ScenicSpotDto
    {
        public int Id { get; set; }
        public string SceneName { get; set; }
        public string Intro { get; set; }
        public string IconName { get; set; }
        public string Label { get; set; }
        public string Time { get; set; }
        public string Address { get; set; }
    }
}
