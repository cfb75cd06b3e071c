/*
 * Plays the children of this object as a looping frame animation, one frame per tick of a pooled
 * timer. Start collects every child and hides it. Play borrows a timer whose ticks call
 * OnTweenTimer, and those ticks only advance frames while not paused. Setting Pause to false runs
 * Play, which replaces the timer. Setting Pause to true hides all frames and rewinds to -1; the
 * borrowed timer is kept, but its ticks do nothing while paused.
 */
using System.Collections.Generic;
using TaldeTec;
using UnityEngine;

namespace FensaBex.Common
{
    public class TextureFrame : MonoBehaviour
    {
        /// <summary>
        /// Passed to BorrowTimer as the tick interval only when Play runs, so a change takes effect
        /// at the next Play.
        /// </summary>
        public float IntervalTime = 1;
        /// <summary>
        /// When true, each frame after the first hides the one before it; when false, shown frames
        /// pile up until the cycle's reset tick hides them all.
        /// </summary>
        public bool CoverPreImage;
        [SerializeField]
        private bool _pause = true;
        /// <summary>
        /// Starts at -1, the same as every cycle after a Reset, so frame 0 follows a blank tick.
        /// </summary>
        private int _value = -1;
        private Timer _timer;
        private List<GameObject> objs;
        
        public bool Pause
        {
            get { return _pause; }
            set
            {
                _pause = value;
                if (!_pause)
                {
                    Play();
                }
                else
                {
                    Stop();
                }
            }
        }

        void Start()
        {
            objs = new List<GameObject>();
            for (int i = 0; i < transform.childCount; i++)
            {
                objs.Add(transform.GetChild(i).gameObject);
                objs[i].SetActive(false);
            }
        }

        public void Play()
        {
            // Returning any earlier timer first keeps repeated Play calls from leaving two timers
            // driving OnTweenTimer.
            ClearTimer();
            _timer = TimerService.Instance.BorrowTimer(IntervalTime, 0);
            _timer.onTimer += OnTweenTimer;
            _timer.Play();
        }

        public void Stop()
        {
            Reset();
        }

        void OnDestroy()
        {
            ClearTimer();
        }

        void ClearTimer()
        {
            if (_timer != null)
            {
                TimerService.Instance.ReturnTimer(_timer);
                _timer = null;
            }
        }

        void OnTweenTimer()
        {
            if (!_pause)
            {
                // With three children a cycle takes four ticks: a reset tick moves the value from
                // -1 to 0, then frames 0, 1 and 2 are shown, and after frame 2 the value wraps to
                // -1.
                if (_value >= 0)
                {
                    if (CoverPreImage && _value != 0)
                    {
                        objs[_value - 1].SetActive(false);
                    }
                    objs[_value].SetActive(true);
                }
                else
                {
                    Reset();
                }

                _value++;
                if (_value >= objs.Count)
                {
                    _value = -1;
                }
            }
        }

        void Reset()
        {
            for (int i = 0; i < objs.Count; i++)
            {
                objs[i].SetActive(false);
            }
            _value = -1;
        }
    }
}
