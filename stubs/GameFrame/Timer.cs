// Stand-in for the GameFrame engine's timers (the engine is not on any registry): a Timer counts
// up from 0 to its limit or down from the limit to 0, ticked by its scene's TimeManager.
using System;
using System.Collections.Generic;

namespace GameFrame
{
    public enum TimerAction { Up, Down, Increment = Up, Decrement = Down }

    public enum LimitAction { Stop, Stop_Time, Reset, Repeat, Loop, MinusLimit, Reverse }

    public class Timer
    {
        public TimerAction TimeStep = TimerAction.Up;
        public LimitAction OnLimitReach = LimitAction.Stop;

        TimeSpan Time, Limit, Overshoot;
        bool Playing, Returning;

        public Timer(GameFrame.Services.TimeManager time_manager)
        {
            time_manager.Timers.Add(this);
        }

        bool Counting_Up { get { return (TimeStep == TimerAction.Up) != Returning; } }

        TimeSpan End { get { return Counting_Up ? Limit : TimeSpan.Zero; } }

        public void Play()
        {
            Returning = false;
            Time = Counting_Up ? TimeSpan.Zero : Limit;
            Playing = true;
        }

        public void Stop() { Playing = false; }

        public TimeSpan Get_Time() { return Time; }
        public void Set_Time(TimeSpan time) { Time = time; }
        public TimeSpan Get_Limit() { return Limit; }
        public void Set_Limit(TimeSpan limit) { Limit = limit; }

        internal void Tick(TimeSpan elapsed)
        {
            if (!Playing)
                return;

            if (Time == End)
            {
                switch (OnLimitReach)
                {
                    case LimitAction.Stop:
                    case LimitAction.Stop_Time:
                        Playing = false;
                        return;
                    case LimitAction.Reverse:
                        if (Returning)
                        {
                            Playing = false;
                            return;
                        }
                        Returning = true;
                        break;
                    case LimitAction.MinusLimit:
                        Time = Counting_Up ? Overshoot : Limit - Overshoot;
                        break;
                    default:
                        Time = Counting_Up ? TimeSpan.Zero : Limit;
                        break;
                }
            }

            Time += Counting_Up ? elapsed : -elapsed;
            Overshoot = Counting_Up ? Time - Limit : -Time;
            if (Overshoot >= TimeSpan.Zero)
                Time = End;
        }
    }
}

namespace GameFrame.Services
{
    public class TimeManager
    {
        internal List<GameFrame.Timer> Timers = new List<GameFrame.Timer>();

        public void Update(TimeSpan elapsed)
        {
            foreach (GameFrame.Timer timer in Timers)
                timer.Tick(elapsed);
        }
    }
}
