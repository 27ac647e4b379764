/*
 * Work goes to the .NET thread pool; results come back as actions queued under a lock, and the
 * singleton's Update drains that queue once per frame.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// RunAsync 在工作线程执行；QueueOnMainThread 的回调在主线程的 Update 里执行
/// </summary>
public class Loom : SingleMonoBase<Loom>
{
    private static List<Action> _queued = new List<Action>();

    public static void RunAsync(Action action)
    {
        // Makes sure the host component exists, so actions queued back from the worker get
        // drained.
        GetInstance();
        ThreadPool.QueueUserWorkItem(state => Run(action));
    }

    public static void QueueOnMainThread(Action action)
    {
        lock (_queued)
        {
            _queued.Add(action);
        }
    }

    private static void Run(Action action)
    {
        // 和 Unity 一样：线程里的异常只记日志
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    protected override void Update()
    {
        Action[] running;
        lock (_queued)
        {
            // The queue is copied and cleared inside the lock, and the actions run outside it, so
            // an action can queue another without blocking; that new action runs next frame.
            running = _queued.ToArray();
            _queued.Clear();
        }
        foreach (Action action in running)
        {
            action();
        }
    }
}
