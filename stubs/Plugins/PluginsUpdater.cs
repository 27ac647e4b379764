// Stands in for the hidden scene objects DOTween and BestHTTP keep to run their work on the main thread each frame.
using System;
using System.Collections.Concurrent;
using UnityEngine;

internal class PluginsUpdater : MonoBehaviour
{
    static PluginsUpdater _instance;
    static readonly ConcurrentQueue<Action> _mainThread = new ConcurrentQueue<Action>();

    internal static void Ensure()
    {
        if (_instance != null)
            return;
        GameObject go = new GameObject("[Plugins]");
        DontDestroyOnLoad(go);
        _instance = go.AddComponent<PluginsUpdater>();
    }

    internal static void QueueOnMainThread(Action action)
    {
        _mainThread.Enqueue(action);
    }

    void Update()
    {
        Action action;
        while (_mainThread.TryDequeue(out action))
            action();
        DG.Tweening.DOTween.Update(Time.deltaTime);
    }
}
