/*
 * Event telling answer views how a picked option fared. OptionIndex is the slot, taken from the
 * CheckRightEvent. IsRight is 1 for correct and 0 for wrong, as PlaceQuestionController publishes
 * it. Serialize writes both values as a JSON object.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class RefreshOptionStateEventBase : uFrame.MVVM.IJSonSerializable
    {
        private int _OptionIndex;

        private int _IsRight;
        
        public RefreshOptionStateEventBase()
        {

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
        
        /// <summary>
        /// An int rather than a bool; the controller only ever sets it to 1 or 0.
        /// </summary>
        public int IsRight
        {
            get
            {
                return _IsRight;
            }
            set
            {
                _IsRight = value;
            }
        }

        public virtual string Serialize()
        {
            var jsonObject = new JSONClass();
            jsonObject.Add("OptionIndex", new JSONData(OptionIndex));
            
            jsonObject.Add("IsRight", new JSONData(IsRight));
            
            return jsonObject.ToString();
        }

        public virtual void Deserialize(string json)
        {
            var node = JSON.Parse(json);
            // Keys absent from the JSON are skipped, so the matching field keeps its current
            // value.
            if (node["OptionIndex"] != null)
            {
                OptionIndex = node["OptionIndex"].AsInt;
            }
            
            if (node["IsRight"] != null)
            {
                IsRight = node["IsRight"].AsInt;
            }
        }
    }
}
