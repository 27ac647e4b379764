// Stands in for FairyGUI's GTween and GTweener, driven each frame by a hidden scene object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public delegate void GTweenCallback();
    public delegate void GTweenCallback1(GTweener tweener);

    /// <summary>
    /// Only the double d is held here, while FairyGUI's TweenValue also has x, y, z and w for
    /// tweens of vectors and colors.
    /// </summary>
    public struct TweenValue
    {
        public double d;
    }

    public static class GTween
    {
        static readonly List<GTweener> _tweens = new List<GTweener>();
        static TweenUpdater _updater;

        public static GTweener To(float startValue, float endValue, float duration)
        {
            if (_updater == null)
            {
                GameObject go = new GameObject("Stage");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _updater = go.AddComponent<TweenUpdater>();
            }
            GTweener t = new GTweener(startValue, endValue, duration);
            _tweens.Add(t);
            return t;
        }

        internal static void Update(float dt)
        {
            foreach (GTweener t in _tweens.ToArray())
                if (!t.Update(dt))
                    _tweens.Remove(t);
        }
    }

    internal class TweenUpdater : MonoBehaviour
    {
        void Update()
        {
            GTween.Update(Time.deltaTime);
        }
    }

    public class GTweener
    {
        public TweenValue value;
        readonly float _start, _end, _duration;
        float _delay, _elapsed;
        bool _started;
        internal bool killed;
        GObject _target;
        Action<float> _setter;
        GTweenCallback _onStart, _onComplete;
        GTweenCallback1 _onUpdate;

        internal GTweener(float start, float end, float duration)
        {
            _start = start;
            _end = end;
            _duration = duration;
            value.d = start;
        }

        public GTweener SetDelay(float value)
        {
            _delay = value;
            return this;
        }

        public GTweener OnStart(GTweenCallback callback)
        {
            _onStart = callback;
            return this;
        }

        public GTweener OnUpdate(GTweenCallback1 callback)
        {
            _onUpdate = callback;
            return this;
        }

        public GTweener OnComplete(GTweenCallback callback)
        {
            _onComplete = callback;
            return this;
        }

        // The tween dies with its target and writes its value through the setter.
        internal GTweener SetTarget(GObject target, Action<float> setter)
        {
            _target = target;
            _setter = setter;
            return this;
        }

        /// <summary>
        /// There is no complete flag here, unlike FairyGUI's Kill(bool complete), which can jump to
        /// the end value and call the completion callback. This one only stops the tween at its
        /// next update, without calling OnComplete.
        /// </summary>
        public void Kill()
        {
            killed = true;
        }

        // Eases out (quad) from start to end; false once done or killed.
        internal bool Update(float dt)
        {
            if (_target != null && _target.isDisposed)
                killed = true;
            if (killed)
                return false;
            if (_delay > 0)
            {
                _delay -= dt;
                if (_delay > 0)
                    return true;
                dt = -_delay;
            }
            if (!_started)
            {
                _started = true;
                if (_onStart != null)
                    _onStart();
            }
            _elapsed += dt;
            float t = _duration <= 0 ? 1 : Math.Min(1, _elapsed / _duration);
            // The ease is always quad-out, because there is no SetEase here as there is on
            // FairyGUI's GTweener.
            value.d = _start + (_end - _start) * t * (2 - t);
            if (_setter != null)
                _setter((float)value.d);
            if (_onUpdate != null)
                _onUpdate(this);
            if (t < 1 || killed)
                return !killed;
            killed = true;
            if (_onComplete != null)
                _onComplete();
            return false;
        }
    }
}
