using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events keyed by int, with no, one or two arguments. A listener is reached only by a
/// Notify with the same argument types it was registered with.
/// </summary>
public static class EventMgr
{
    private static readonly Dictionary<int, Delegate> s_events = new Dictionary<int, Delegate>();

    public static void Register(int eventId, Action callBack) { Add(eventId, callBack); }
    public static void Register<T>(int eventId, Action<T> callBack) { Add(eventId, callBack); }
    public static void Register<T1, T2>(int eventId, Action<T1, T2> callBack) { Add(eventId, callBack); }

    public static void Unregister(int eventId, Action callBack) { Remove(eventId, callBack); }
    public static void Unregister<T>(int eventId, Action<T> callBack) { Remove(eventId, callBack); }
    public static void Unregister<T1, T2>(int eventId, Action<T1, T2> callBack) { Remove(eventId, callBack); }

    public static void Notify(int eventId)
    {
        foreach (var d in Listeners(eventId))
        {
            (d as Action)?.Invoke();
        }
    }

    public static void Notify<T>(int eventId, T arg)
    {
        foreach (var d in Listeners(eventId))
        {
            (d as Action<T>)?.Invoke(arg);
        }
    }

    public static void Notify<T1, T2>(int eventId, T1 arg1, T2 arg2)
    {
        foreach (var d in Listeners(eventId))
        {
            (d as Action<T1, T2>)?.Invoke(arg1, arg2);
        }
    }

    private static void Add(int eventId, Delegate callBack)
    {
        Delegate old;
        s_events.TryGetValue(eventId, out old);
        s_events[eventId] = Delegate.Combine(old, callBack);
    }

    private static void Remove(int eventId, Delegate callBack)
    {
        Delegate old;
        if (s_events.TryGetValue(eventId, out old))
        {
            Delegate rest = Delegate.Remove(old, callBack);
            if (rest == null)
            {
                s_events.Remove(eventId);
            }
            else
            {
                s_events[eventId] = rest;
            }
        }
    }

    /// <summary>
    /// A copy of the listeners at the time of the call, so a listener may register or unregister.
    /// </summary>
    private static Delegate[] Listeners(int eventId)
    {
        Delegate d;
        return s_events.TryGetValue(eventId, out d) ? d.GetInvocationList() : new Delegate[0];
    }
}
