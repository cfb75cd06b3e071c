/*
 * Adds only an empty constructor to ClickPlaceDetailEventBase's JSON handling.
 */
namespace TaldeTec
{
    public class ClickPlaceDetailEvent : ClickPlaceDetailEventBase
    {
        
         public ClickPlaceDetailEvent()
         {
         }
    }
}
