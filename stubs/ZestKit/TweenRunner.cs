// Stand-in for the Prime31 ZestKit tween plug-in: the behaviour that advances the running tweens
// every frame, made on its own root object the first time a tween starts.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31.ZestKit
{
    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner instance;

        private readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();

        /// <summary>
        /// Runs the tick every frame until it returns true. A destroyed runner compares equal to
        /// null, so a fresh scene gets a new one.
        /// </summary>
        public static void Add(Func<float, bool> tick)
        {
            if (instance == null)
            {
                instance = new GameObject("TweenRunner").AddComponent<TweenRunner>();
            }
            if (!instance.tweens.Contains(tick))
            {
                instance.tweens.Add(tick);
            }
        }

        private void Update()
        {
            // A completion handler may start tweens, so this walks a copy.
            foreach (Func<float, bool> tick in tweens.ToArray())
            {
                if (tick(Time.deltaTime))
                {
                    tweens.Remove(tick);
                }
            }
        }

        private void OnDisable()
        {
            tweens.Clear();
        }
    }
}
