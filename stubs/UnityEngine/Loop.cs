// Stands in for the Unity engine: the player loop (EngineLoop, not in Unity), Time, coroutines, Input, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Not in Unity: the Player and tests drive frames through this class.</summary>
    public static class EngineLoop
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static float fixedAccum;

        /// <summary>Called with the build index when a scene loads, after the old scene's objects are destroyed.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Called when an AudioSource plays.</summary>
        public static Action<AudioSource> SoundPlayed;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;
        /// <summary>false mutes Debug.Log/LogWarning/LogError.</summary>
        public static bool LogEnabled = true;

        /// <summary>Runs one frame: scene loads, Start, FixedUpdate steps, Update, coroutines, animators, LateUpdate, end-of-frame coroutines, destruction.</summary>
        public static void Tick(float deltaTime)
        {
            Time.BeginFrame(deltaTime);
            Input.BeginFrame();
            SceneManager.Process();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Runs(mb) && !mb.started) { mb.started = true; mb.Send("Start"); }
            fixedAccum += Time.deltaTime;
            // Each whole 0.02 s in the accumulated time runs one FixedUpdate step, with no cap on
            // steps per frame, unlike Unity, whose Time.maximumDeltaTime limits them; a Tick of
            // one second runs about 50 steps here.
            while (fixedAccum >= Time.fixedDeltaTime)
            {
                fixedAccum -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Call("FixedUpdate");
                Time.inFixed = false;
            }
            Call("Update");
            Resume(false);
            Animator.Advance();
            Call("LateUpdate");
            Resume(true);
            for (int i = 0; i < destroyQueue.Count; i++)
                DestroyNow(destroyQueue[i]);
            destroyQueue.Clear();
        }

        /// <summary>Sends OnApplicationPause(paused) to every active behaviour.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.awakened && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.Send("OnApplicationPause", paused);
        }

        /// <summary>Feeds a key press: GetKeyDown/GetKey during the next frame, GetKeyUp the frame after.</summary>
        public static void PressKey(KeyCode key) => Input.Press(key);

        /// <summary>Destroys every object (DontDestroyOnLoad ones too) and clears scenes, time, input and cached prefs.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.live.ToArray())
                if (go.transform.parent is null) DestroyNow(go);
            GameObject.live.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            Animator.all.Clear();
            fixedAccum = 0f;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            SceneManager.Reset();
            PlayerPrefs.data = null;
        }

        static bool Runs(MonoBehaviour mb) => mb.awakened && mb.isEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy;

        static void Call(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) mb.Send(message);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.Ready(endOfFrame)) c.Step();
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines)
                if (ReferenceEquals(c.owner, owner) && (routine == null || c.routine == routine)) c.Finish();
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                var all = new List<GameObject>();
                go.Collect(all);
                foreach (GameObject g in all)
                    if (g.activeInHierarchy) GameObject.Deactivate(g);
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awakened) mb.Send("OnDestroy");
                foreach (GameObject g in all)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) Kill(c);
                    GameObject.live.Remove(g);
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awakened)
                {
                    if (mb.isEnabled && mb.gameObject.activeInHierarchy) mb.Send("OnDisable");
                    mb.Send("OnDestroy");
                }
                Kill(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb)
            {
                behaviours.Remove(mb);
                StopCoroutines(mb, null);
            }
            if (c is Animator a) Animator.all.Remove(a);
        }
    }

    public static class Time
    {
        internal static bool inFixed;
        static float delta;
        /// <summary>
        /// The time scale is fixed at 1 with no setter in this stub, unlike Unity, where timeScale
        /// can be set to slow, speed up or pause scaled time.
        /// </summary>
        public static float timeScale => 1f;
        public static float deltaTime => inFixed ? fixedDeltaTime : delta;
        /// <summary>
        /// The fixed step is fixed at 0.02 with no setter in this stub; Unity starts from the same
        /// 0.02 but lets it be set.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// This advances once per Tick and stays the same inside FixedUpdate steps in this stub,
        /// unlike Unity, where Time.time read during FixedUpdate gives the fixed-step time.
        /// </summary>
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            delta = dt;
            time += dt;
        }

        internal static void Reset()
        {
            frameCount = 0;
            delta = time = 0f;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>
    /// Unlike Unity's CustomYieldInstruction, this one does not implement IEnumerator;
    /// Coroutine.Ready polls keepWaiting itself, and only once at least one frame has passed since
    /// the yield.
    /// </summary>
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int waitFrame;
        float waitUntil;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            stack.Push(routine);
        }

        internal void Finish()
        {
            done = true;
            stack.Clear();
        }

        internal bool Ready(bool endOfFrame)
        {
            if (wait is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame || Time.frameCount <= waitFrame) return false;
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= waitUntil;
                case Coroutine c: return c.done;
                case AsyncOperation a: return a.isDone;
                case CustomYieldInstruction y: return !y.keepWaiting;
                default: return true;
            }
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish();
                    return;
                }
                if (done) return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                if (top.Current is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                wait = top.Current;
                waitFrame = Time.frameCount;
                if (wait is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                return;
            }
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist in this stub, where Unity's KeyCode has many more.
        /// </summary>
        Return = 13, Escape = 27, Space = 32, M = 109, O = 111,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F9 = 290
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<KeyCode> pending = new List<KeyCode>(), releasing = new List<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Only Horizontal and Vertical exist, each read straight from the arrow keys as -1, 0 or 1
        /// with no smoothing, and any other name gives 0; Unity smooths axis values by its input
        /// settings and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axis) =>
            axis == "Horizontal" ? (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f) :
            axis == "Vertical" ? (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f) : 0f;

        internal static void Press(KeyCode key) => pending.Add(key);

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in releasing) { held.Remove(k); up.Add(k); }
            releasing.Clear();
            foreach (KeyCode k in pending) { held.Add(k); down.Add(k); releasing.Add(k); }
            pending.Clear();
        }

        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); pending.Clear(); releasing.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { if (EngineLoop.LogEnabled) Console.WriteLine(message); }
        public static void LogWarning(object message) { if (EngineLoop.LogEnabled) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { if (EngineLoop.LogEnabled) Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception e) { if (EngineLoop.LogEnabled) Console.Error.WriteLine(e); }
    }
}
