/*
 * Lets the close event be serialized as JSON, but Serialize always writes an empty object and
 * Deserialize reads nothing back. Subclass fields therefore do not survive a round trip.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Json;

namespace TaldeTec
{
    public class CloseARContentEventBase : IJSonSerializable
    {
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
