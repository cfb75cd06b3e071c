
/*
 * Plain data holder for a map area: an integer id plus name, icon name, introduction and tag text.
 */
namespace TaldeTec
{
	public class MapAreaDto
	{
	    public int Id;

	    public string Name { get; set; }

	    public string IconName { get; set; }

        public string Introduction { get; set; }

        public string Tag { get; set; }

	}
}
