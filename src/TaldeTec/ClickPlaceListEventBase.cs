/*
 * Round-trips one PlaceListId through JSON under the key PlaceListId; Serialize builds a fresh
 * object each call, and Deserialize assigns the value only when the parsed entry is not null,
 * otherwise keeping the previous value.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ClickPlaceListEventBase : IJSonSerializable
    {
        private int _PlaceListId;
        public int PlaceListId
        {
            get
            {
                return _PlaceListId;
            }
            set
            {
                
                 _PlaceListId = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
                jsonClass.Add("PlaceListId", new JSONData(PlaceListId));
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
                JSONNode jsonNode = JSON.Parse(json);
                if (jsonNode["PlaceListId"] != null)
                {
                    PlaceListId = jsonNode["PlaceListId"].AsInt;
                }
         }
    }
}
