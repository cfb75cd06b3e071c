/*
 * Keeps the last TestTools to run Awake in a static Instance.
 */
using UnityEngine;
using FensaBex.Common;

/*
 test简单封装
*/

public class TestTools : MonoBehaviour
{
    public static TestTools Instance { get; set; }
    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
    }

}
