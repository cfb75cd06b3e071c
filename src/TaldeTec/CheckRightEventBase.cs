/*
 * Event sent when an answer option is picked. PlaceQuestionController sends OptionId to the server
 * as answerId and copies OptionIndex into RefreshOptionStateEvent. Serialize writes both ints as a
 * JSON object, and Deserialize reads them back.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class CheckRightEventBase : uFrame.MVVM.IJSonSerializable
    {
        private int _OptionId;

        private int _OptionIndex;
        
        public CheckRightEventBase()
        {

        }

        public int OptionId
        {
            get
            {
                return _OptionId;
            }
            set
            {
                _OptionId = value;
            }
        }
        
        public int OptionIndex
        {
            get
            {
                return _OptionIndex;
            }
            set
            {
                _OptionIndex = value;
            }
        }

        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("OptionId", new JSONData(OptionId));
            
            jsonObject.Add("OptionIndex", new JSONData(OptionIndex));
            
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            // Only keys present in the JSON are applied; a missing key leaves its field unchanged,
            // which is 0 on a fresh instance.
            if (node["OptionId"] != null)
            {
                OptionId = node["OptionId"].AsInt;
            }
            
            if (node["OptionIndex"] != null)
            {
                OptionIndex = node["OptionIndex"].AsInt;
            }
            
        }
    }
}
