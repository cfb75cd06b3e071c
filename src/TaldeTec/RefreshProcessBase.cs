/*
 * Payload for a quiz step request with one int, Process. Serialize writes it as a JSON object.
 * Deserialize reads it back only when the key is present; otherwise the value stays as it was.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class RefreshProcessBase : uFrame.MVVM.IJSonSerializable
    {
        private int _Process;

        public RefreshProcessBase()
        {
        }
        public int Process
        {
            get
            {
                return _Process;
            }
            set
            {
                _Process = value;
            }
        }

        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("Process", new JSONData(Process));
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            if (node["Process"] != null)
            {
                Process = node["Process"].AsInt;
            }
        }
    }
}
