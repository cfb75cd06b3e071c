/*
 * Pools Timer components so they can be reused instead of added anew each time. Awake creates a
 * holder GameObject and an empty free list. BorrowTimer hands out the first free timer, re-enabled
 * with the new settings, or adds a fresh Timer component to the holder. ReturnTimer stops, clears,
 * resets and disables a timer, then appends it to the free list. The static Instance finds or
 * creates a GameObject by name and gets or adds the TimerService component on it, and OnDestroy
 * runs Dispose to tear down the holder and its timers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

using uFrame.Kernel;
using FensaBex.Common;

namespace TaldeTec
{
    /// <summary>
    /// 定时器服务，管理可复用的Timer实例
    /// </summary>
    public class TimerService : TimerServiceBase
    {
        private const string MonoSingleName = "TimerService";

        private static GameObject monoSingle;
        private static TimerService instance;

        private GameObject timerGO;
        private List<Timer> freeTimers;

        public TimerService()
        {
            
        }

        public override void Setup()
        {
            base.Setup();
            
        }

        #region Destructors
        private bool destroyed { get; set; }

        #endregion


        #region singleton

        public static bool HasInstance
        {
            get { return instance != null; }
        }

        public static TimerService InitInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Looks up the GameObject named by MonoSingleName, creating one when none exists. It then
        /// takes that object's TimerService component, or adds one, and caches both references in
        /// static fields for later calls.
        /// </summary>
        public static TimerService Instance
        {
            get
            {
                // Unity compares a destroyed object as equal to null, so after destruction the
                // lookup runs again rather than returning a dead object.
                if (monoSingle == null)
                {
                    monoSingle = GameObject.Find(MonoSingleName);
                    if (monoSingle == null)
                    {
                        monoSingle = new GameObject();
                        monoSingle.name = MonoSingleName;
                    }
                }
                if (instance == null)
                {
                    instance = monoSingle.GetComponent<TimerService>();
                    if (instance == null) instance = monoSingle.AddComponent<TimerService>();
                }
                return instance;
            }
        }

        #endregion


        #region components operate
        protected void Awake()
        {
            //初始化
            timerGO = new GameObject();
            timerGO.name = "TimerCpts";
            freeTimers = new List<Timer>();
        }

        internal void Dispose()
        {
            if (timerGO != null)
            {
                // Every Timer created by this service lives on the holder, whether borrowed or
                // free, so disposing the holder's components covers both.
                Timer[] curComs = timerGO.GetComponents<Timer>();
                for (int i = 0; i < curComs.Length; i++)
                {
                    curComs[i].Dispose();
                }
                Object.Destroy(timerGO);
                timerGO = null;
            }

            // Borrowing and returning both use this list, so the pool is meant for use only before
            // Dispose.
            freeTimers = null;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (!destroyed)
            {
                Dispose();
            }
            
        }

        /// <summary>
        /// 初始化一个定时器
        /// </summary>
        /// <param name="interval">间隔时间，秒为单位,最小值 0.016</param>
        /// <param name="repeatCount">重复循环次数，-1表示无限循环， 0 or 1 只调一次就不调了</param>
        /// <returns>返回Timer实例</returns>
        private Timer CreateTimer(float interval, int repeatCount)
        {
            Timer timer;
            // Each new timer is a separate component on the shared holder, so the number of
            // components grows to the peak number of timers in use at once.
            timer = timerGO.AddComponent<Timer>();
            timer.interval = interval;
            timer.repeatCount = repeatCount;

            return timer;
        }
        #endregion

        /// <summary>
        /// 获取一个Timer实例
        /// </summary>
        /// <param name="interval">间隔时间，秒为单位,最小值 0.016</param>
        /// <param name="repeatCount">重复循环次数，-1表示无限循环， 0 or 1 只调一次就不调了</param>
        /// <returns>返回Timer实例</returns>
        public Timer BorrowTimer(float interval, int repeatCount)
        {
            Timer timer;
            // Reuse takes from the front while returns append at the end, so the timer returned
            // longest ago is handed out first.
            if (freeTimers.Count > 0)
            {
                timer = freeTimers[0];
                freeTimers.RemoveAt(0);
                // Returned timers were disabled so they would stop updating. Enabling brings a
                // timer back, and the next two lines overwrite whatever interval and repeat count
                // the previous borrower set.
                timer.enabled = true;
                timer.interval = interval;
                timer.repeatCount = repeatCount;
            }
            else
            {
                timer = CreateTimer(interval, repeatCount);
            }

            return timer;
        }

        /// <summary>
        /// 回收Timer实例
        /// </summary>
        /// <param name="timer">Timer实例</param>
        public void ReturnTimer(Timer timer)
        {
            // Once destroyed is true, returns are ignored and the timer is left as it is.
            if (destroyed) 
            {
                return;
            }

            // A timer already in the free list is rejected with an error log. Otherwise a double
            // return would put it in the list twice, and it could be lent to two borrowers at
            // once.
            if (freeTimers.IndexOf(timer) != -1)
            {
                Debug.LogError("TimeMgr.ReturnTimer:freeTimers.IndexOf(timer) != -1,此函\u07FC数当周期结束后被\u07FC引擎\u07FC调用，同一个Timer不能多次退回");
                return;
            }
            // Stop, ClearNotifiers and Reset run before pooling, so the next borrower does not
            // inherit anything from the previous use.
            timer.Stop();
            timer.ClearNotifiers();
            timer.Reset();
            //使其不被更新
            timer.enabled = false;
            freeTimers.Add(timer);
        }
    }
}
