/*
 * An event type with no fields; its JSON handling comes from ShowGuideEventBase.
 */
namespace TaldeTec
{
    public class ShowGuideEvent : ShowGuideEventBase
    {
        
    }
}
