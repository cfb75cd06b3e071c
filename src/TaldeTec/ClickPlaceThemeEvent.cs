/*
 * Event carrying a place id. Serialize writes a JSONClass with no entries and Deserialize ignores
 * its input, so PlaceId exists only on the live instance.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    
    public class ClickPlaceThemeEvent : ClickPlaceThemeEventBase {
        
        public int PlaceId;
    }
    
    public class ClickPlaceThemeEventBase : IJSonSerializable {
        
        public ClickPlaceThemeEventBase() {
        }
        
        public virtual string Serialize() {
            JSONClass _jSONClass = new JSONClass();
            return _jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
