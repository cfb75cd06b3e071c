/*
 * Data holder for a scenic spot ticket record, tied to a scene through SceneId and carrying text
 * and image names, an IsOnSell flag and a float Pirce.
 */
namespace AltaRa.DTO
{
    public class ScenicSpotTicketDto
    {
        public int Id { get; set; }
        public int SceneId { get; set; }
        public string SceneName { get; set; }
        public string IconName { get; set; }
        public string DetailImageName { get; set; }
        public string SceneIntro { get; set; }
        public string Attention { get; set; }
        public bool IsOnSell { get; set; }
        public float Pirce { get; set; }
    }
}
