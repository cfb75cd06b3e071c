/*
 * Carries one person figure's picture and text content, linked to an explore by ExploreId.
 */
namespace Assets.Code.Route.Dto
{
    public class ExplorePersonDto
    {
        public int PersonFigureId { get; set; }
        public int ExploreId { get; set; }
        public string PersonPicture { get; set; }
        public string Content { get; set; }
    }
}
