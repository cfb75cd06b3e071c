/*
 * Serialize returns the text of an empty JSON object and Deserialize does nothing, so no subclass
 * field is converted either way.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec
{
    public class UserEnterRouteEventBase : IJSonSerializable
    {

        public virtual string Serialize()
        {
            JSONClass jsonObject = new JSONClass();
            return jsonObject.ToString();
        }
        public virtual void Deserialize(string json)
        {
        }

    }
}
