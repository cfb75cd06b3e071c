// Stand-in for cn.sharesdk.unity3d.MiniJSON (the JSON helper bundled with Mob ShareSDK for Unity): encodes tables, lists, strings and numbers as JSON (through Json.NET).
using Newtonsoft.Json;

namespace cn.sharesdk.unity3d
{
    public class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            return JsonConvert.SerializeObject(json);
        }
    }
}
