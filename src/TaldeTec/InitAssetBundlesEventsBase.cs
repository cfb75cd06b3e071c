/*
 * JSON-serializable uFrame event payloads for asset bundle initialization. One signals completion
 * and carries no data. The other carries a float progress Value, which is written to and read back
 * from a "Value" key.
 */
namespace TaldeTec
{
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.Kernel;

    public class InitAssetBundlesFinishedBase : uFrame.MVVM.IJSonSerializable
    {
        
        public InitAssetBundlesFinishedBase()
        {
        }
        public virtual string Serialize()
        {
            var json = new uFrame.Json.JSONClass();
            // No fields, so this yields an empty JSON object.
            return json.ToString();
        }
        /// <summary>
        /// Nothing to read, since Serialize writes no keys.
        /// </summary>
        public virtual void Deserialize(string json)
        {
        }
    }
    public class InitAssetBundlesProgressChangeEventBase : uFrame.MVVM.IJSonSerializable
    {
        
        private float _Value;
        public InitAssetBundlesProgressChangeEventBase()
        {
        }
        public float Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }
        public virtual string Serialize()
        {
            var json = new uFrame.Json.JSONClass();
                    json.Add("Value",new uFrame.Json.JSONData(this.Value));
            return json.ToString();
        }
        public virtual void Deserialize(string json)
        {
            var data = uFrame.Json.JSON.Parse(json);
                    // A missing key leaves Value unchanged rather than resetting it to zero.
                    if (data["Value"] != null)
            {
                this.Value = data["Value"].AsFloat;
            }
        }
    }
}
