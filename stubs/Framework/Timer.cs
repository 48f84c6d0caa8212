// Stand-in for the game framework's Timer: named, repeating or one-shot callbacks, ticked by EngineLoop.Step.
using System.Collections.Generic;

public delegate void TimerCallBack(params object[] args);

public static class Timer
{
    private class Entry
    {
        public string Name;
        public float Delay;
        public float Remaining;
        public int CountLeft;
        public TimerCallBack CallBack;
        public bool Dead;
    }

    private static readonly List<Entry> timers = new List<Entry>();
    private static readonly object[] NoArgs = new object[0];

    /// <summary>Calls callBack every delay seconds, count times (count &lt;= 0: for ever). The time scale is not modelled.</summary>
    public static void AddTimer(float delay, bool ignoreTimeScale, int count, string name, TimerCallBack callBack)
    {
        timers.Add(new Entry { Name = name, Delay = delay, Remaining = delay, CountLeft = count, CallBack = callBack });
    }

    /// <summary>Calls callBack once after delay seconds.</summary>
    public static void DelayCallBack(float delay, TimerCallBack callBack) => AddTimer(delay, false, 1, null, callBack);

    /// <summary>Removes every timer of that name; none of them fires again, even later in the current tick.</summary>
    public static void DestroyTimer(string name)
    {
        if (name == null)
        {
            return;
        }
        foreach (Entry timer in timers)
        {
            timer.Dead |= timer.Name == name;
        }
        timers.RemoveAll(timer => timer.Dead);
    }

    /// <summary>Counts down every timer that existed when the tick began; a timer due more than once in dt fires that often.</summary>
    internal static void Tick(float dt)
    {
        foreach (Entry timer in timers.ToArray())
        {
            if (timer.Dead)
            {
                continue;
            }
            timer.Remaining -= dt;
            while (!timer.Dead && timer.Remaining <= 0f)
            {
                if (timer.CountLeft > 0 && --timer.CountLeft == 0)
                {
                    timer.Dead = true;
                    timers.Remove(timer);
                }
                timer.Remaining = timer.Delay > 0f ? timer.Remaining + timer.Delay : 0f;
                timer.CallBack?.Invoke(NoArgs);
                if (timer.Delay <= 0f)
                {
                    break;
                }
            }
        }
    }

    internal static void Reset() => timers.Clear();
}
