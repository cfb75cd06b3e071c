/*
 * Event carrying the route id that AllPlaceThemeGuiController reads to choose which route's places
 * to load. Its serialization writes no fields and reads none.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    
    public class OpenPlaceThemeEvent : OpenPlaceThemeEventBase {
        
        public int RouteId;
    }
    
    public class OpenPlaceThemeEventBase : IJSonSerializable {
        
        public OpenPlaceThemeEventBase() {
        }
        
        public virtual string Serialize() {
            JSONClass _jSONClass = new JSONClass();
            return _jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
