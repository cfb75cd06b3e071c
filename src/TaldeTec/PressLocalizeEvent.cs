/*
 * Inherits everything from PressLocalizeEventBase and declares no members of its own.
 */
using uFrame.MVVM;

namespace TaldeTec
{
    public class PressLocalizeEvent : PressLocalizeEventBase
    {
        
    }
}
