/*
 * Event carrying a place id and a route id. Serialize writes a JSONClass with no entries and
 * Deserialize ignores its input, so neither field is serialized.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    
    public class ClickExplorEvent : ClickExplorEventBase {
        
        public int PlaceId;

        public int RouteId;
    }
    
    public class ClickExplorEventBase : IJSonSerializable {
        
        public ClickExplorEventBase() {
        }
        
        public virtual string Serialize() {
            JSONClass _jSONClass = new JSONClass();
            return _jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
