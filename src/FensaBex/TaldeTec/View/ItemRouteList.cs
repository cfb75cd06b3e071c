/*
 * Configures a route texture loader from a route name and passes scale and rectangle updates on to
 * it. Reset sets the loader's names and size from the route, clears the Center object's children
 * and reloads. The other two methods store the scale and rectangle so that a later Reset reuses
 * them.
 */
namespace FensaBex.TaldeTec.View {
    using UnityEngine;
    using UnityEngine.UI;
    using FensaBex.Common;
    using TaldeTec;
    public class ItemRouteList : MonoBehaviour {
        [System.NonSerialized]
        public RouteTextureLoad routeTextureLoad = null;
        private Transform center;
        private Rect rect;
        private float scalex = 1;

        public void Awake() {
            // Falls back to the RouteTextureLoad on the same object only when none was assigned
            // before Awake ran.
            if (routeTextureLoad == null) {
                routeTextureLoad = this.gameObject.GetComponent<RouteTextureLoad>();
            }
            if (center == null) center = this.transform.Find("Center").transform; ;
        }

        public void Reset(string routeName) {
            if (string.IsNullOrEmpty(routeName)) return;
            // Strips "Route" and parses the rest, so "Route3" gives id 3 and object name "3". A
            // remainder that is not an integer makes int.Parse throw.
            var routeId = int.Parse(routeName.Replace("Route", string.Empty));
            routeTextureLoad.resName = routeName;
            routeTextureLoad.objName = routeId.ToString();
            // Ids other than 1 to 6 keep the loader's previous texture size values.
            if (routeId == 1){
                routeTextureLoad.textureVt = new Vector2(881 , 331);
                routeTextureLoad.width = 881;
                routeTextureLoad.height = 331;
            } else if (routeId == 2) {
                    routeTextureLoad.textureVt = new Vector2(3408 , 3505) ;
                    routeTextureLoad.width = 512;
                    routeTextureLoad.height = 512;
            } else if (routeId == 3) {
                routeTextureLoad.textureVt = new Vector2(2443, 4554);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            } else if (routeId == 4) {
                routeTextureLoad.textureVt = new Vector2(3391, 3428);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            } else if (routeId == 5) {
                routeTextureLoad.textureVt = new Vector2(5246 , 5303);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            } else if (routeId == 6) {
                routeTextureLoad.textureVt = new Vector2(5025,4998);
                routeTextureLoad.width = 512;
                routeTextureLoad.height = 512;
            }
            var count = center.childCount;
            // Removes every child of Center, starting from the last index, before the new texture
            // loads.
            for (var i = count; i > 0; i--) {
                Destroy(center.GetChild(i -1).gameObject);
            }
            // Reloads with the scale and rectangle from the last SetRouteTexture or RefleshTexture
            // call, or the field defaults if neither has run.
            SetRouteTexture(scalex, rect);
        }

        public void SetRouteTexture(float scalex,Rect rect) {
            this.scalex = scalex;
            this.rect = rect;
            routeTextureLoad.LoadTexture();
        }

        public void RefleshTexture(float scalex ,Rect rect) {
            this.scalex = scalex;
            this.rect = rect;
            routeTextureLoad.RefleshTexture(scalex , rect);
        }
    }
}
