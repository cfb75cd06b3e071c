/*
 * Links a figure id and name to one explore place id.
 */
namespace TaldeTec
{
    public class FigureRelationDto
    {
        public int FigureId { get; set; }
        public string Name { get; set; }
        public int ExploreId { get; set; }
    }
}
