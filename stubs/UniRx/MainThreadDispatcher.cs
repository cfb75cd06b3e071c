// Stand-in for UniRx.MainThreadDispatcher (UniRx): the hidden, never-destroyed-on-load behaviour that
// runs UniRx's coroutines (Observable.FromCoroutine) in the engine's frame loop.
using System.Collections;
using UnityEngine;

namespace UniRx
{
    internal sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        public static new Coroutine StartCoroutine(IEnumerator routine)
        {
            return ((MonoBehaviour)Instance).StartCoroutine(routine);
        }

        public static new void StopCoroutine(Coroutine routine)
        {
            if (routine != null && instance != null) ((MonoBehaviour)instance).StopCoroutine(routine);
        }
    }
}
