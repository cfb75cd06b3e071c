/*
 * Event telling answer views whether they may be tapped. PlaceQuestionController publishes
 * cantouch true once a question is shown and false after an answer has been checked. Serialize
 * stores the flag as JSON, and Deserialize sets it only when the key is present.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class EnableAnswerEventBase : uFrame.MVVM.IJSonSerializable
    {
        private bool _cantouch;
        
        public EnableAnswerEventBase()
        {

        }

        public bool cantouch
        {
            get
            {
                return _cantouch;
            }
            set
            {
                _cantouch = value;
            }
        }
         
        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("cantouch", new JSONData(cantouch));
            
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            if (node["cantouch"] != null)
            {
                cantouch = node["cantouch"].AsBool;
            }
            
        }
    }
}
