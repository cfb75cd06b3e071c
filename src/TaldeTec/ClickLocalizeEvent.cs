/*
 * Adds only an empty public constructor over ClickLocalizeEventBase's serialization.
 */
namespace TaldeTec
{
    public class ClickLocalizeEvent : ClickLocalizeEventBase
    {
        
         public ClickLocalizeEvent()
         {
         }
    }
}
