/*
 * Event raised when AR content is entered, carrying the content, an optional video URL and a video
 * flag.
 */
using UnityEngine;

namespace TaldeTec
{
    public class EnterARContentEvent :EnterARContentEventBase
    {    
	    public ArContent ArContent;
		
	    public string VideoUrl;
		
	    public bool IsVideo;
            
        public EnterARContentEvent()
        {
        }
    }
}
