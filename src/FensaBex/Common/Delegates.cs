/*
 * Groups callback signatures used across the codebase, each named after its parameter types.
 * Examples are NotifierInt for Carousel's page index and NotifierGoBool for CheckClickTarget's hit
 * reports.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace FensaBex.Common
{
    public class Delegates
    {
        public delegate void Notifier();

        public delegate void NotifierObject(object v);

        public delegate void NotifierBool(bool v);

        public delegate void NotifierFloat(float v);

        public delegate void NotifierShort(short v);

        public delegate void NotifierInt(int v);

        public delegate void NotifierIntInt(int v1, int v2);

        public delegate void NotifierString(string v);

        public delegate void NotifierV3(Vector3 v3);

        public delegate void NotifierV2(Vector2 v2);

        public delegate void NotifierBytes(byte[] bytes);

        public delegate void NotifierStrStr(string v1, string v2);

        public delegate void NotifierStrVT3(string v1, Vector3 v2);

        public delegate void NotifierStrTexture2D(string v1, Texture2D t2d);

        public delegate void NotifierTexture2D(Texture2D t2d);

        public delegate void NotifierGoBool(GameObject obj, bool v2);

        public delegate void NotifierGoInt(GameObject obj, int v);

        public delegate void NotifierGoIntBool(GameObject obj, int v1, bool v2);

        public delegate void NotifierBoolBool(bool v1, bool v2);

        public delegate void NotifierFloatFloat(float v1, float v2);

        /// <summary>
        /// The only asynchronous signature here: callers can await the returned Task&lt;bool&gt;.
        /// </summary>
        public delegate Task<bool> NotifierShare();

        /// <summary>
        /// Because of params, callers can invoke it with any number of arguments, which arrive as a
        /// single object array.
        /// </summary>
        public delegate void NotifierParamsObject(params object[] args);
    }
}
