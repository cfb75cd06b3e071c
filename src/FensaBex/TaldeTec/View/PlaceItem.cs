/*
 * PointItem subclass carrying one PlaceTogetherDto and a list of PlaceDto entries, which starts
 * empty.
 */
using System.Collections.Generic;
using TaldeTec;

namespace FensaBex.TaldeTec.View
{
    public class PlaceItem : PointItem
    {
        public PlaceTogetherDto placeTogetherDto;
        public List<PlaceDto> placeDto = new List<PlaceDto>();
    }
}
