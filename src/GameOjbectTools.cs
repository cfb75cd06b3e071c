/*
 * Caches prefab instances by name in one static dictionary so each name goes through
 * ServiceTools.SetPrefab only once. The two loaders differ only in whether pos is applied as a
 * local or a world position. On a cache hit both return the stored object untouched, ignoring
 * parent, pos and isActive. The other methods look up or drop cache entries.
 */
using TaldeTec;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
public static class GameOjbectTools
{
    private static Dictionary<string, GameObject> objs = new Dictionary<string, GameObject>();
    public static async Task<GameObject> RourseGameObjectLocal(string name,
        Transform parent, Vector3 pos, bool isActive = true)
    {
        GameObject obj = ExistReourseGameObject(name);
        if (obj == null)
        {

            obj = await ServiceTools.SetPrefab(name);
            if (obj == null)
            {
                // A failed load is not cached, so the next call tries again.
                return null;
            }
            objs[name] = obj;
            obj.transform.SetParent(parent, false);
            obj.transform.localPosition = pos;
            obj.SetActive(isActive);
            return obj;
        }
        else
        {
            return obj;
        }

    }
    public static async Task<GameObject> RourseGameObject(string name,
        Transform parent, Vector3 pos, bool isActive)
    {
        GameObject obj = ExistReourseGameObject(name);
        if (obj == null)
        {

            obj = await ServiceTools.SetPrefab(name);
            if (obj == null)
            {
                return null;
            }
            objs[name] = obj;
            obj.transform.SetParent(parent, false);
            obj.transform.position = pos;
            obj.SetActive(isActive);
            return obj;
        }
        else
        {
            return obj;
        }

    }


    /// <summary>
    /// Scans the keys in order; the result equals an indexed lookup, and null when the name is
    /// absent.
    /// </summary>
    public static GameObject ExistReourseGameObject(string obj)
    {
        if (objs != null)
        {
            foreach (string keyStr in objs.Keys)
            {
                if (obj == keyStr)
                {
                    return objs[keyStr];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Only the cache entry goes; the GameObject is not destroyed, so a later load for the name
    /// creates a second instance.
    /// </summary>
    public static void RemoveReourseGameObject(string obj)
    {
        if (objs != null)
        {
            foreach (string keyStr in objs.Keys)
            {
                if (obj == keyStr)
                {
                    objs.Remove(obj);

                }
            }
        }

    }

    /// <summary>
    /// Empties the cache without touching the cached objects.
    /// </summary>
    public static void RemoveAllReourseGameObject()
    {
        if (objs != null)
        {
            objs.Clear();
        }

    }
}
