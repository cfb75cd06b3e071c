using UnityEngine;

namespace Assets.Code.Grade.Services
{
    /// <summary>
    /// One award of the award store as the screens show it: the texts and the loaded pictures.
    /// </summary>
    public class AwardStore
    {
        public int AwardId { get; set; }
        public string AwardName { get; set; }
        public string AwardGrade { get; set; }
        public string AwardExplain { get; set; }
        public Texture2D AwardDetailImage { get; set; }
        /// <summary>
        /// Hint picture and store icon, loaded from the image server.
        /// </summary>
        public Texture2D HintSrc { get; set; }
        public Texture2D ShowIconSrc { get; set; }
        public string SubText { get; set; }
        public int Price { get; set; }
        /// <summary>
        /// The award id to use when the award is exchanged.
        /// </summary>
        public int CanUseAwardId { get; set; }
    }
}
