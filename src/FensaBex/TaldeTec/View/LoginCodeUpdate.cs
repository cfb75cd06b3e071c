/*
 * Keeps a verification-code countdown global: the latest instance to wake becomes Instance. While
 * StartCount is true, Update subtracts frame time from Count until it reaches zero or below, then
 * clamps it to 0 and clears StartCount.
 */
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// 单独处理验证码的倒计时，防止切换界面设置多次倒计时
    /// </summary>
    public class LoginCodeUpdate : MonoBehaviour
    {
        public static LoginCodeUpdate Instance { get; private set; }
        public float Count { get; set; }
        
        public bool StartCount { get; set; }
        
        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            if (StartCount)
            {
                if (Count > 0)
                {
                    Count -= Time.deltaTime;
                }
                else
                {
                    Count = 0;
                    StartCount = false;
                }
            }
        }
    }
}
