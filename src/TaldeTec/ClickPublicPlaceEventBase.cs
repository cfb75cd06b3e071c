/*
 * Holds one PublicPlaceId and converts it to and from JSON under the key PublicPlaceId.
 * Deserialize parses the string and sets the property only if that entry is not null, so in that
 * case the earlier id remains.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ClickPublicPlaceEventBase : IJSonSerializable
    {
        private int _PublicPlaceId;
        public int PublicPlaceId
        {
            get
            {
                return _PublicPlaceId;
            }
            set
            {
                
                 _PublicPlaceId = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
                jsonClass.Add("PublicPlaceId", new JSONData(PublicPlaceId));
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
                JSONNode jsonNode = JSON.Parse(json);
                if (jsonNode["PublicPlaceId"] != null)
                {
                    PublicPlaceId = jsonNode["PublicPlaceId"].AsInt;
                }
         }
    }
}
