/*
 * Adds only an empty constructor over ClickPublicPlaceEventBase's JSON handling.
 */
namespace TaldeTec
{
    public class ClickPublicPlaceEvent : ClickPublicPlaceEventBase
    {
        
         public ClickPublicPlaceEvent()
         {
         }
    }
}
