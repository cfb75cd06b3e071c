/*
 * Holds one boolean flag and converts it to and from JSON through uFrame.Json. Serialize writes
 * the flag under the key "IsOK". Deserialize parses the text and assigns the flag only when the
 * "IsOK" lookup is not null; otherwise the current value is kept.
 */
using System;
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec
{
    public class CheckNetworkEventBase : IJSonSerializable
    {
        private System.Boolean _IsOK;      
        public System.Boolean IsOK
        {
            get { return _IsOK; }
            set
            {                  
                _IsOK = value;
            }
        }

        public virtual string Serialize()
        {
            JSONClass jsonObject = new JSONClass();
            jsonObject.Add("IsOK", new JSONData(IsOK));       
            return jsonObject.ToString();
        }
        public virtual void Deserialize(string json)
        {
            JSONNode jsonObject = JSON.Parse(json);
            if (jsonObject["IsOK"] != null)
            {
                IsOK = jsonObject["IsOK"].AsBool;
            }      
        }

    }
}
