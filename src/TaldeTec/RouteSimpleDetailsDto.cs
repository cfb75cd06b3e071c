/*
 * Data holder for route details, with text fields and a list of RecommendPlaceDto entries, all as
 * public fields.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class RouteSimpleDetailsDto
    {
        public int RouteId;
        public string Name;
        public string Introduction;
        public string RecommendTime;
        public string ImageName;
        public List<RecommendPlaceDto> RecommendPlaces;
    }
}
