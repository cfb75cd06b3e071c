/*
 * Holds a discerned image as a string for scan requests.
 */
using UnityEngine;

namespace Assets.Code.Serves.Dto
{
    public class ScanDiscernDto
    {  
        public string DiscernImage { get; set; }
    }
}
