using System;
using System.Collections.Generic;

/// <summary>
/// Broadcasts named messages to the listeners added under that name. A message carries no
/// argument or one argument; a listener hears a message only in the form it was added with.
/// </summary>
public static class Messenger
{
    public enum MessageType
    {
        CellReenterEditMode
    }

    private static Dictionary<string, Delegate> _listeners = new Dictionary<string, Delegate>();

    public static void AddListener(string messageName, Action listener)
    {
        AddDelegate(messageName, listener);
    }

    public static void AddListener<T>(string messageName, Action<T> listener)
    {
        AddDelegate(messageName, listener);
    }

    public static void RemoveListener(string messageName, Action listener)
    {
        RemoveDelegate(messageName, listener);
    }

    public static void RemoveListener<T>(string messageName, Action<T> listener)
    {
        RemoveDelegate(messageName, listener);
    }

    public static void Broadcast(MessageType messageType)
    {
        Broadcast(messageType.ToString());
    }

    public static void Broadcast(string messageName)
    {
        Action listeners = GetDelegate(messageName, typeof(Action)) as Action;
        if (listeners != null)
        {
            listeners();
        }
    }

    public static void Broadcast<T>(string messageName, T argument)
    {
        Action<T> listeners = GetDelegate(messageName, typeof(Action<T>)) as Action<T>;
        if (listeners != null)
        {
            listeners(argument);
        }
    }

    /// <summary>
    /// Listeners of another form under the same name are kept apart: a name holds one delegate per
    /// form, keyed by the form's type.
    /// </summary>
    private static void AddDelegate(string messageName, Delegate listener)
    {
        string key = Key(messageName, listener.GetType());
        Delegate existing;
        _listeners.TryGetValue(key, out existing);
        _listeners[key] = Delegate.Combine(existing, listener);
    }

    private static void RemoveDelegate(string messageName, Delegate listener)
    {
        string key = Key(messageName, listener.GetType());
        Delegate existing;
        if (!_listeners.TryGetValue(key, out existing))
        {
            return;
        }
        Delegate remaining = Delegate.Remove(existing, listener);
        if (remaining == null)
        {
            _listeners.Remove(key);
        }
        else
        {
            _listeners[key] = remaining;
        }
    }

    private static Delegate GetDelegate(string messageName, Type listenerType)
    {
        Delegate listeners;
        _listeners.TryGetValue(Key(messageName, listenerType), out listeners);
        return listeners;
    }

    private static string Key(string messageName, Type listenerType)
    {
        return listenerType.FullName + ":" + messageName;
    }
}
