/*
 * Serialize returns the text of an empty JSON object, and Deserialize ignores its input, since the
 * type holds no data.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec
{
    public class ShowGuideEventBase : IJSonSerializable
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
