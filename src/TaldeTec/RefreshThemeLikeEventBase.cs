/*
 * Base for RefreshThemeLikeEvent. Serialize writes a JSONClass with no entries and Deserialize
 * ignores its input, so subclass fields are not serialized.
 */
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec {
    
    
    public class RefreshThemeLikeEventBase : IJSonSerializable {
        
        public RefreshThemeLikeEventBase() {
        }
        
        public virtual string Serialize() {
            JSONClass _jSONClass = new JSONClass();
            return _jSONClass.ToString();
        }
        
        public virtual void Deserialize(string json) {
        }
    }
}
