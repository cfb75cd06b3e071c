/*
 * Event raised when AR content is closed, carrying the ArContent involved.
 */
using UnityEngine;

namespace TaldeTec
{
    public class CloseARContentEvent :CloseARContentEventBase
    {    
	    public ArContent ArContent;
            
        public CloseARContentEvent()
        {
        }
    }
}
