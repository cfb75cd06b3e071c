/*
 * Data holder for a store: an id and six text properties named for icon, present, name, path icon
 * and two situations.
 */
namespace TaldeTec
{
    public class StoreDto
    {
        public int Id { get; set; }
        public string StoreIcon { get; set; }
        public string StorePresent { get; set; }
        public string StoreName { get; set; }
        public string StorePathIcon { get; set; }
        public string StoreSituation1 { get; set; }
        public string StoreSituation2 { get; set; }
    }
}
