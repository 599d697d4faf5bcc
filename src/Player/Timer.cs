/*
 * Times a duration on Unity's game clock when Start is called repeatedly, such as once per frame.
 * The first call records the start time and raises the start event. Later calls raise the run
 * event until the duration passes, then stop the timer. ResetTimer lets a new run begin.
 */
using UnityEngine;

namespace Player {
    public class Timer
    {
        public delegate void TimerEvent();
        public TimerEvent timerRunEvent;
        public TimerEvent timerStartEvent;
        public TimerEvent timerStopEvent;

        private float startTime;
        private bool stop;
        private bool start;
      
        public void Start(float time)
        {

            if (!start)
            {
                if (timerStartEvent != null)
                {
                    timerStartEvent();
                }
                this.startTime = Time.time;
                start = true;
            }
            // Once StopTimer has set stop, further Start calls do nothing until ResetTimer clears
            // it.
            if (!stop)
            {
                Run(time);


            }

        }

        public void StopTimer()
        {
            stop = true;

            if (timerStopEvent != null)
            {
                timerStopEvent();
            }
        }

        public void ResetTimer()
        {
            startTime = 0;
            stop = false;
           start = false;
        }

        public void StartMinutes(float time)
        {
            time = MinuteToSecond(time);
            Start(time);
        }

        public  void Run(float runTime)
        {
            // For a timer started at 10 seconds with runTime 5, the run event fires while
            // Time.time is below 15. After that, StopTimer is called.
            if ((Time.time < startTime + runTime))
            {
                if (timerRunEvent != null)
                {
                    timerRunEvent();
                }
            }else
            {
               StopTimer();
            }
        }

        public float MinuteToSecond(float min)
        {
            return min*60;
            
        }

        public float HourToSecond(float hr)
        {
            return hr*60*60;
        }

    }
}
