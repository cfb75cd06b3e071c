/*
 * Counts the online minutes of a logged-in user on a Unity component reachable through a static
 * Instance. StartTimekeeper checks login state and starts a coroutine that raises LoginTime once
 * per real-time minute and logs it. StopTimekeeper resets the count and cancels that coroutine.
 */
using TaldeTec;
using UnityEngine;
using UnityEngine.Networking;

namespace FensaBex.Common
{
    public class GradeTaskHelp : MonoBehaviour
    {
        public static GradeTaskHelp Instance { get; private set; }
        public int LoginTime = 0;
        private int _targetTime = 15;
        private Coroutine _timekeeper;


        void Awake()
        {
            // Instance points at the most recently awakened component and stays null until some
            // Awake runs.
            Instance = this;
        }
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// 开始在线计时
        /// </summary>
        public void StartTimekeeper()
        {
            print("开始登陆：" + UserService.Instance.IsLogin());
            if (UserService.Instance.IsLogin())
            {
                print("开始在线计时：" + LoginTime);
                _timekeeper = StartCoroutine(Timekeeper());
            }
        }
        /// <summary>
        /// 关闭在线计时
        /// </summary>
        public void StopTimekeeper()
        {
            print("关闭在线计时");
            LoginTime = 0;
            if (_timekeeper != null)
            {
                StopCoroutine(_timekeeper);
                _timekeeper = null;
            }
        }

        System.Collections.IEnumerator Timekeeper()
        {
            // With _targetTime at 15 and LoginTime starting at 0, the loop ends once LoginTime
            // reaches 16.
            while (LoginTime <= _targetTime)
            {
                // A realtime wait keeps counting even while Time.timeScale is zero.
                yield return new WaitForSecondsRealtime(60f);
                LoginTime++;
                SetOnLine();
            }
            print("已经完成在线15分钟");
        }

        void SetOnLine()
        {
            Debug.Log("在线时长（分钟）：" + LoginTime);
        }
    }
}
