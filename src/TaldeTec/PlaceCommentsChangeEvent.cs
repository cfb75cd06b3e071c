/*
 * Adds only an empty constructor to PlaceCommentsChangeEventBase.
 */
namespace TaldeTec
{
    public class PlaceCommentsChangeEvent : PlaceCommentsChangeEventBase
    {
        
         public PlaceCommentsChangeEvent()
         {
         }
    }
}
