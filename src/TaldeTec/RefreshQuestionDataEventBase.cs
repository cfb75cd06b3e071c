/*
 * Payload with one int, ExploreId, and its JSON form. Serialize writes a single-key object, and
 * Deserialize sets the id only when that key is present, otherwise leaving 0 on a new instance.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class RefreshQuestionDataEventBase : uFrame.MVVM.IJSonSerializable
    {
        private int _ExploreId;

        public RefreshQuestionDataEventBase()
        {

        }

        public int ExploreId
        {
            get
            {
                return _ExploreId;
            }
            set
            {
                _ExploreId = value;
            }
        }

        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("ExploreId", new JSONData(ExploreId));
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            if (node["ExploreId"] != null)
            {
                ExploreId = node["ExploreId"].AsInt;
            }
        }
    }
}
