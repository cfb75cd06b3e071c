/*
 * Round-trips a single PathId through JSON: Serialize writes it under the key PathId, and
 * Deserialize parses the string and assigns PathId only when that entry is not null.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ClickPathEventBase : IJSonSerializable
    {
        private int _PathId;
        public int PathId
        {
            get
            {
                return _PathId;
            }
            set
            {
                
                 _PathId = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
                jsonClass.Add("PathId", new JSONData(PathId));
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
                JSONNode jsonNode = JSON.Parse(json);
                // When the entry is null the property keeps its earlier value; for example, an
                // object without PathId leaves PathId unchanged.
                if (jsonNode["PathId"] != null)
                {
                    PathId = jsonNode["PathId"].AsInt;
                }
         }
    }
}
