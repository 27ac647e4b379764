// Stands in for DOTween (DG.Tweening): DOTween.To, the Transform shortcuts DOMove/DOScale, Ease and the tween callbacks, run on the engine's clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    // OutFlash follows an out-quad curve here (its flashes are not drawn).
    public enum Ease
    {
        OutFlash
    }

    public class Tweener
    {
        internal UnityEngine.Object target;
        internal bool hasTarget;
        internal Action<float> apply;
        internal float duration;
        float _elapsed;
        Action _onUpdate;
        Action _onComplete;

        public Tweener SetEase(Ease ease)
        {
            // The ease argument is ignored: every tween follows the out-quad curve in Step, while
            // DOTween applies whichever ease is chosen.
            return this;
        }

        public Tweener OnUpdate(Action action)
        {
            _onUpdate = action;
            return this;
        }

        public Tweener OnComplete(Action action)
        {
            _onComplete = action;
            return this;
        }

        // True once the tween is over (completed, or killed because its target is gone or a callback threw).
        internal bool Step(float deltaTime)
        {
            if (hasTarget && target == null)
                return true;
            _elapsed += deltaTime;
            float t = duration > 0 ? Mathf.Min(_elapsed / duration, 1f) : 1f;
            try
            {
                apply(t * (2f - t));
                if (_onUpdate != null)
                    _onUpdate();
                if (t >= 1f && _onComplete != null)
                    _onComplete();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: tween killed: " + e.Message);
                return true;
            }
            return t >= 1f;
        }
    }

    public static class DOTween
    {
        static readonly List<Tweener> _tweens = new List<Tweener>();

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3 from = getter();
            Tweener tween = new Tweener { duration = duration, apply = t => setter(from + (endValue - from) * t) };
            PluginsUpdater.Ensure();
            _tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tweener tween in _tweens.ToArray())
            {
                if (tween.Step(deltaTime))
                    _tweens.Remove(tween);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Bind(DOTween.To(() => target.position, v => target.position = v, endValue, duration), target);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Bind(DOTween.To(() => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration), target);
        }

        static Tweener Bind(Tweener tween, Transform target)
        {
            tween.target = target;
            tween.hasTarget = true;
            return tween;
        }
    }
}
