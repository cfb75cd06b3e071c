/*
 * Serialize returns a new empty JSON object and Deserialize does nothing, so the event carries no
 * payload.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class PublicPlaceHideEventBase : IJSonSerializable
    {

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
         }
    }
}
