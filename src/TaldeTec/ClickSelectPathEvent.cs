/*
 * Adds only an empty constructor over ClickSelectPathEventBase's JSON handling.
 */
namespace TaldeTec
{
    public class ClickSelectPathEvent : ClickSelectPathEventBase
    {
        
         public ClickSelectPathEvent()
         {
         }
    }
}
