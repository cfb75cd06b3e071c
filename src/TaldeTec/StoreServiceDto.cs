/*
 * Data holder for one store service: id, content text and icon name.
 */
namespace TaldeTec
{
    public class StoreServiceDto
    {
        public int Id { get; set; }
        public string ServiceContent { get; set; }
        public string ServiceIcon { get; set; }
    }
}
