/*
 * Hides its GameObject on Start and shows it again after a random delay of up to one second, so
 * objects carrying it appear at staggered times.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class PauseObject : MonoBehaviour
    {

        // Start is called before the first frame update
        void Start()
        {
            if (gameObject != null && gameObject.activeSelf)
            {
                gameObject.SetActive(false);
                float d = Random.value;
                global::TaldeTec.Tools.Delay(d, () =>
                {
                    // Unity's overloaded null check makes the callback do nothing if the object
                    // was destroyed; Start does not run again on reactivation, so this happens
                    // once.
                    if (gameObject != null)
                    {
                        gameObject.SetActive(true);
                    }
                }, gameObject);
            }
        }
    }
}
