using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// A loaded picture of the atlas and the name and id of its place.
    /// </summary>
    public class PictureData
    {
        public Texture2D Texture { get; set; }
        public string PlaceName { get; set; }
        public int PlaceId { get; set; }
    }
}
