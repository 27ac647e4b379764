/*
 * Subscriptions are keyed by a string name on one shared, lazily created instance. Each entry
 * pairs a target object with a handler. RemoveObserver drops all of a target's entries under every
 * name in one call. Handlers run on the posting thread before PostNotification returns.
 */
using System.Collections.Generic;

/// <summary>
/// 消息中心：同步派发；派发中增删观察者或再派发都安全（按快照遍历，跳过中途移除的和已销毁的）
/// </summary>
public class NotificationCenter
{
    public delegate void NotificationHandler(Notification notif);

    private class Observer
    {
        public object target;
        public NotificationHandler handler;
        public bool removed;
    }

    private static NotificationCenter _default;

    private Dictionary<string, List<Observer>> _observers = new Dictionary<string, List<Observer>>();

    public static NotificationCenter DefaultCenter()
    {
        if (_default == null)
        {
            _default = new NotificationCenter();
        }
        return _default;
    }

    public void AddObserver(object observer, NotificationHandler handler, string name)
    {
        List<Observer> list;
        if (!_observers.TryGetValue(name, out list))
        {
            list = new List<Observer>();
            _observers.Add(name, list);
        }
        // A second subscription with the same target and an equal delegate is ignored, so the
        // handler still runs once per post.
        if (list.Exists(o => o.target == observer && o.handler == handler))
        {
            return;
        }
        list.Add(new Observer { target = observer, handler = handler });
    }

    public void RemoveObserver(object observer)
    {
        foreach (List<Observer> list in _observers.Values)
        {
            list.RemoveAll(o =>
            {
                // The flag is set as well as removing the entry, because a post already in
                // progress holds a copy of the list and checks this flag to skip the entry.
                o.removed |= o.target == observer;
                return o.removed;
            });
        }
    }

    public void PostNotification(string name, object obj = null)
    {
        List<Observer> list;
        if (!_observers.TryGetValue(name, out list))
        {
            return;
        }
        Notification notif = new Notification(obj);
        // Observers added during this post are not in the copy, so they first hear the next post.
        foreach (Observer o in list.ToArray())
        {
            if (o.removed)
            {
                continue;
            }
            // Unity 对象已销毁：移除而不派发
            UnityEngine.Object uo = o.target as UnityEngine.Object;
            // Unity's == treats a destroyed object as null while the reference is still set.
            // Together the two tests catch destroyed targets, and a non-Unity target gives uo null
            // and passes through.
            if (!ReferenceEquals(uo, null) && uo == null)
            {
                o.removed = true;
                list.Remove(o);
                continue;
            }
            // If a handler throws, the exception leaves PostNotification, and the observers after
            // it miss this post.
            o.handler(notif);
        }
    }
}

public class Notification
{
    public object Object;

    public Notification(object obj)
    {
        Object = obj;
    }
}
