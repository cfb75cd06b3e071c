/*
 * Adds only an empty constructor to PublicPlaceHideEventBase's serialization.
 */
namespace TaldeTec
{
    public class PublicPlaceHideEvent : PublicPlaceHideEventBase
    {
        
         public PublicPlaceHideEvent()
         {
         }
    }
}
