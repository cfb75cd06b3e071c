/*
 * SwitchTopEventBase holds one integer, topPlane, and converts it to and from a JSON object under
 * the key "topPlane". Serialize always writes the key. Deserialize assigns topPlane only when the
 * parsed node has that key, so a missing key leaves the current value in place.
 */
namespace TaldeTec
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Json;
    using uFrame.MVVM;
    
    
    public class SwitchTopEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        private int _topPlane;
        
        public int topPlane
        {
            get
            {
                return _topPlane;
            }
            set
            {
                _topPlane = value;
            }
        }
        
        public virtual string Serialize()
        {
            JSONClass jsonClass = new JSONClass();
            jsonClass.Add("topPlane", new JSONData(this.topPlane));
            return jsonClass.ToString();
        }
        
        public virtual void Deserialize(string json)
        {
            JSONNode jsonNode = JSON.Parse(json);
            // When the lookup gives null, topPlane keeps its prior value, which is 0 on a new
            // instance.
            if ((jsonNode["topPlane"] != null))
            {
                this.topPlane = jsonNode["topPlane"].AsInt;
            }
        }
    }
}
