/*
 * Data holder placing a public place, by PublicPlaceId, at a map position on a layer.
 */
namespace TaldeTec
{
    public class PublicPlaceListDto
    {
        public int Id { get; set; }
        public int Layer { get; set; }
        public int PublicPlaceId { get; set; }
        public string PosInUnityMap { get; set; }
    }
}
