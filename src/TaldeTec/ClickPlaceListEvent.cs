/*
 * Adds only an empty constructor over ClickPlaceListEventBase's JSON handling.
 */
namespace TaldeTec
{
    public class ClickPlaceListEvent : ClickPlaceListEventBase
    {
        
         public ClickPlaceListEvent()
         {
         }
    }
}
