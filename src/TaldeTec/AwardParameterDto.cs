/*
 * Simple id, title and content record for award parameters.
 */
namespace TaldeTec
{
    public class AwardParameterDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
