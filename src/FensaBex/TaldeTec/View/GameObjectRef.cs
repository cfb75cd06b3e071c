using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Named references to the objects of a screen or item, set in its prefab, so that the code
    /// finds them with refs["Name"] instead of searching the hierarchy.
    /// A reference is named by the entry of Names at the same index when there is one and it is
    /// not empty, else by the object's own name (the usual case: code also compares
    /// refs["AllBtn"].name with the name of a clicked object).
    /// In the prefab JSON: "Refs": ["@Panel/Back", "@Panel/LoginBtn"], optionally "Names": ["Back", ""].
    /// </summary>
    public class GameObjectRef : MonoBehaviour
    {
        public List<GameObject> Refs = new List<GameObject>();
        public List<string> Names = new List<string>();

        private Dictionary<string, GameObject> _map;

        /// <summary>
        /// The object with that name. A name the prefab does not hold throws, naming the prefab
        /// and the missing reference.
        /// </summary>
        public GameObject this[string name]
        {
            get
            {
                if (_map == null)
                    Build();
                GameObject go;
                if (_map.TryGetValue(name, out go))
                    return go;
                throw new KeyNotFoundException("GameObjectRef of '" + gameObject.name + "' has no reference named '" + name + "'");
            }
        }

        private void Build()
        {
            _map = new Dictionary<string, GameObject>();
            for (int i = 0; i < Refs.Count; i++)
            {
                var go = Refs[i];
                string key = Names != null && i < Names.Count && !string.IsNullOrEmpty(Names[i])
                    ? Names[i]
                    : (go != null ? go.name : null);
                // The first entry of a name wins, like a lookup through the list in order.
                if (key != null && !_map.ContainsKey(key))
                    _map.Add(key, go);
            }
        }
    }
}
