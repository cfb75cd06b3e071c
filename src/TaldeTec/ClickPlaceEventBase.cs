/*
 * Writes PlaceId into a new JSON object on Serialize. Deserialize reads the same key back as an
 * int, and when the parsed entry is null it skips the assignment, keeping the existing PlaceId.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ClickPlaceEventBase : IJSonSerializable
    {
        private int _PlaceId;
        public int PlaceId
        {
            get
            {
                return _PlaceId;
            }
            set
            {
                
                 _PlaceId = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
                jsonClass.Add("PlaceId", new JSONData(PlaceId));
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
                JSONNode jsonNode = JSON.Parse(json);
                if (jsonNode["PlaceId"] != null)
                {
                    PlaceId = jsonNode["PlaceId"].AsInt;
                }
         }
    }
}
