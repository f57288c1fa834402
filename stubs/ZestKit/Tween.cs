// Stand-in for the Prime31 ZestKit tween plug-in: one tween of any value type, read and written
// through delegates, advanced by TweenRunner.
using System;
using UnityEngine;

namespace Prime31.ZestKit
{
    internal class Tween<T> : ITween<T>
    {
        private readonly UnityEngine.Object target;
        private readonly Func<T> getter;
        private readonly Action<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T to;
        private readonly float duration;
        /// <summary>
        /// Starts linear, while ZestKit starts a tween with its defaultEaseType, QuartIn unless
        /// changed.
        /// </summary>
        private EaseType easeType = EaseType.Linear;
        private Action<ITween<T>> completionHandler;
        private T from;
        private float elapsed;
        private bool paused;

        public Tween(UnityEngine.Object target, Func<T> getter, Action<T> setter, Func<T, T, float, T> lerp, T to, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.lerp = lerp;
            this.to = to;
            this.duration = duration;
        }

        public ITween<T> setEaseType(EaseType easeType)
        {
            this.easeType = easeType;
            return this;
        }

        public ITween<T> setCompletionHandler(Action<ITween<T>> completionHandler)
        {
            this.completionHandler = completionHandler;
            return this;
        }

        public void start()
        {
            from = getter();
            elapsed = 0f;
            paused = false;
            TweenRunner.Add(Tick);
        }

        public void pause()
        {
            paused = true;
        }

        public void resume()
        {
            paused = false;
        }

        /// <summary>
        /// Advances by deltaTime and sets the eased value; true when the tween is over.
        /// A tween whose target was destroyed just ends.
        /// </summary>
        private bool Tick(float deltaTime)
        {
            if (target == null)
            {
                return true;
            }
            if (paused)
            {
                return false;
            }
            elapsed += deltaTime;
            float t = duration > 0f ? Mathf.Min(elapsed / duration, 1f) : 1f;
            setter(lerp(from, to, Ease(t)));
            if (t < 1f)
            {
                return false;
            }
            if (completionHandler != null)
            {
                completionHandler(this);
            }
            return true;
        }

        private float Ease(float t)
        {
            switch (easeType)
            {
                case EaseType.SineOut:
                    return Mathf.Sin(t * Mathf.PI * 0.5f);
                case EaseType.SineInOut:
                    return 0.5f * (1f - Mathf.Cos(t * Mathf.PI));
                default:
                    return t;
            }
        }
    }
}
