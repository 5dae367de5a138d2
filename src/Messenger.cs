using System;
using System.Collections.Generic;

/// <summary>
/// Named messages with one argument; each argument type keeps its own listener table.
/// </summary>
public static class Messenger<T>
{
    private static readonly Dictionary<string, Action<T>> eventTable = new Dictionary<string, Action<T>>();

    public static void AddListener(string eventType, Action<T> handler)
    {
        eventTable.TryGetValue(eventType, out Action<T> listeners);
        eventTable[eventType] = listeners + handler;
    }

    public static void RemoveListener(string eventType, Action<T> handler)
    {
        if (eventTable.TryGetValue(eventType, out Action<T> listeners))
        {
            eventTable[eventType] = listeners - handler;
        }
    }

    public static void Broadcast(string eventType, T arg, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        eventTable.TryGetValue(eventType, out Action<T> listeners);
        if (listeners == null && mode == MessengerMode.REQUIRE_LISTENER)
        {
            throw new Exception("Broadcasting message " + eventType + " but no listener found.");
        }
        listeners?.Invoke(arg);
    }
}
