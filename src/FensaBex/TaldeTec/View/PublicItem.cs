using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Map point that stands for a single public place.
    /// </summary>
    public class PublicItem : PointItem
    {
        public PublicPlaceDto publicPlaceDto;
    }
}
