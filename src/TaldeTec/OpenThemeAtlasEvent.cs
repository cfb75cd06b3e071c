/*
 * Event carrying the route id that ThemeAtlasGuiController reads to choose which route's atlas
 * pictures to load. Its serialization writes no fields and reads none.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    
    public class OpenThemeAtlasEvent : OpenThemeAtlasEventBase {
        
        public int RouteId;
    }
    
    public class OpenThemeAtlasEventBase : IJSonSerializable {
        
        public OpenThemeAtlasEventBase() {
        }
        
        public virtual string Serialize() {
            JSONClass _jSONClass = new JSONClass();
            return _jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
