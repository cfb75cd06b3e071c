using System.Collections;
using UnityEngine;

namespace FensaBex.Common
{

    /// <summary>
    /// Fires onTimer every interval seconds from a coroutine, repeatCount times, or without end
    /// when repeatCount is 0.
    /// </summary>
    public class Timer : MonoBehaviour
    {

        /** Notifier task object */
        public Delegates.Notifier onTimer;
        /** Notifier reset object */
        public Delegates.Notifier onTimerReset;
        /** Notifier complete object */
        public Delegates.Notifier onTimerComplete;
        /** Indicates the task execution interval time (seconds). */
        public float interval;
        /** Indicates how many times the task execute. 0 -> non stop*/
        public int repeatCount;
        /** Time to start the timer */
        protected float startTime = 0f;
        /** The number of current iterations */
        protected int crtCount = 0;
        /** The total time from the start and stop pause */
        protected float crtTime = 0f;
        /** If the timer is executed (read-only).  */
        public bool running = false;

        /** If the timer has no loop count. */
        public bool forever
        {
            get { return repeatCount == 0; }
        }

        /** Total time (read-only). */
        public float time
        {
            get
            {
                // Running: completed cycles plus time since the current cycle began. Paused:
                // completed cycles plus the saved partial cycle.
                if (running)
                    return crtCount * interval + Time.time - startTime;
                else
                    return crtCount * interval + crtTime;
            }
        }

        /** The total number of iterations (read-only). */
        public int count
        {
            get { return crtCount; }
        }

        /** If the timer has been completed (read-only). */
        public bool complete
        {
            get
            {
                if (forever)
                    return false;
                else
                    return crtCount == repeatCount;
            }
        }


        public void Dispose()
        {
            // StopAllCoroutines stops every coroutine on this component, not only Run.
            StopAllCoroutines();
            ClearNotifiers();
        }

        protected void OnDestroy()
        {
            ClearNotifiers();
        }

        /** Reset second time when the recovery execution. */
        public void Reset()
        {
            // Clears progress without restarting. Call Play afterwards to run again.
            if (running)
                ClearCoroutine();
            crtCount = 0;
            crtTime = 0f;
            startTime = 0f;
            OnTimerReset();
        }

        public void ResetPlay()
        {
            // Restarts from zero first, then raises onTimerReset.
            Play(0f);
            OnTimerReset();
        }

        /** Pause the timer. */
        public void Stop()
        {

            if (running)
            {
                ClearCoroutine();
                // The partial cycle is kept for resuming. It is capped just below interval so that
                // Play(time) does not count a cycle whose onTimer never fired.
                crtTime = Time.time - startTime;
                if (crtTime >= interval)
                    crtTime = interval - 0.00001f;
            }
        }

        ///简单的暂停和继续
        public void Play()
        {
            // Resumes from the total elapsed time, which includes the saved partial cycle.
            if (!running)
                Play(time);
        }

        /**
         * Play
         *  Continues from when the pause or start playing the custom point in time
         * @timeOffset   Start Playing time, when it is longer than the time for a single cycle will lead to the overall cycle length, 0%.
         *              if Used to echo the time will need the revised porcessor parameters.
         */
        public void Play(float offset)
        {


            if (running)
                ClearCoroutine();
            
            // Negative offsets start at 0. Finite timers cap the offset at interval*repeatCount;
            // at that cap no coroutine starts. Example: interval 2, offset 5 gives count 2,
            // partial 1, and the first tick after 1 second.
            if (offset < 0f)
                offset = 0;
            else if (offset > 0f && !forever)
            {
                float maxOffset = interval * repeatCount;
                if (offset > maxOffset)
                {
                    offset = maxOffset;
                }
            }
            crtCount = Mathf.FloorToInt(offset / interval);
            crtTime = offset % interval;
            startTime = Time.time - crtTime;
            if (crtCount < repeatCount || forever)
            {
                StartCoroutine(Run());
                running = true;
            }
        }

        /// <summary>
        /// The first wait covers the rest of a resumed partial cycle. After that, every wait is a
        /// full interval.
        /// </summary>
        IEnumerator Run()
        {
            while (true)
            {
                if (crtTime > 0)
                {
                    yield return new WaitForSeconds(interval - crtTime);
                    OnTimer();
                    crtTime = 0f;
                }
                yield return new WaitForSeconds(interval);
                OnTimer();
            }
        }

        void OnTimer()
        {
            // The count is raised, and the coroutine stopped, before any callback runs. onTimer
            // therefore sees the final count, and onTimerComplete follows the last onTimer.
            crtCount++;
            if (!forever && crtCount >= repeatCount)
            { //当循环结束时
                ClearCoroutine();
            }
            else
            {
                // Marks the start of the next cycle for the time property.
                startTime = Time.time;
            }
            if (onTimer != null)
            {
                onTimer();
            }
            //到时间后执行
            if (onTimerComplete != null && !forever && crtCount >= repeatCount)
            {
                onTimerComplete();
            }
        }

        void OnTimerReset()
        {
            if (onTimerReset != null)
            {
                onTimerReset();
            }
        }

        public void ClearNotifiers()
        {
            onTimer = null;
            onTimerComplete = null;
            onTimerReset = null;
        }

        private void ClearCoroutine()
        {
            StopAllCoroutines();
            running = false;
        }
    }
}
