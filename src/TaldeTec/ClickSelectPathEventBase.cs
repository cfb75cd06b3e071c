/*
 * Round-trips a route id and a route name through JSON under the keys RouteId and RouteName,
 * building a fresh object on each Serialize call.
 */
using uFrame.Json;
using uFrame.MVVM;

namespace TaldeTec
{
    public class ClickSelectPathEventBase : IJSonSerializable
    {
        private int _RouteId;
        private string _RouteName;
        public int RouteId
        {
            get
            {
                return _RouteId;
            }
            set
            {
                
                 _RouteId = value;
            }
        }

        public string RouteName
        {
            get
            {
                return _RouteName;
            }
            set
            {
                
                 _RouteName = value;
            }
        }

             public virtual string Serialize()
         {

             JSONClass jsonClass = new JSONClass();
                jsonClass.Add("RouteId", new JSONData(RouteId));
                 jsonClass.Add("RouteName", new JSONData(RouteName));
            return jsonClass.ToString();
        }
    
         public virtual void Deserialize(string json)
         {
                JSONNode jsonNode = JSON.Parse(json);
                if (jsonNode["RouteId"] != null)
                {
                    RouteId = jsonNode["RouteId"].AsInt;
                }

                // Each key is tested on its own, so a partial payload updates only what it
                // contains; for example, an object holding just RouteId 5 sets RouteId to 5 and
                // leaves RouteName as it was.
                if (jsonNode["RouteName"] != null)
                {
                    RouteName = jsonNode["RouteName"].AsString;
                }
         }
    }
}
