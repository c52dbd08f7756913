using System;
using System.Collections.Generic;

/// <summary>
/// Events by name: SetEvent calls every handler subscribed under that name with its argument.
/// </summary>
public class EventManager
{
    private static Dictionary<string, List<Action<object>>> events = new Dictionary<string, List<Action<object>>>();

    public static void Subscribe(string name, Action<object> handler)
    {
        if (!events.ContainsKey(name))
        {
            events[name] = new List<Action<object>>();
        }
        events[name].Add(handler);
    }

    public static void Unsubscribe(string name, Action<object> handler)
    {
        if (events.ContainsKey(name))
        {
            events[name].Remove(handler);
        }
    }

    public static void SetEvent(string name, object arg = null)
    {
        if (events.ContainsKey(name))
        {
            // A copy, so that a handler may unsubscribe while the event runs.
            foreach (Action<object> handler in events[name].ToArray())
            {
                handler(arg);
            }
        }
    }
}
