/*
 * Holds two lists, comment item view models and integer Collections, whose properties store and
 * return the given references without copying, so both start null and callers share each list.
 * Serialize emits an empty JSON object and Deserialize ignores its input, so neither list survives
 * a JSON round trip.
 */
using System.Collections.Generic;
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class PlaceCommentsChangeEventBase : IJSonSerializable
    {
        private List<PlaceCommentsItemViewModel> _comments;
        private List<int> _Collections;
        public List<PlaceCommentsItemViewModel> comments
        {
            get
            {
                return _comments;
            }
            set
            {
                
                 _comments = value;
            }
        }

        public List<int> Collections
        {
            get
            {
                return _Collections;
            }
            set
            {
                
                 _Collections = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
         }
    }
}
