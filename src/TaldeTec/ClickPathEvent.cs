/*
 * Adds only an empty public constructor over ClickPathEventBase's serialization.
 */
namespace TaldeTec
{
    public class ClickPathEvent : ClickPathEventBase
    {
        
         public ClickPathEvent()
         {
         }
    }
}
