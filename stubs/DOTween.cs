// Stand-in for DOTween (a Unity tweening asset): the Transform shortcuts the game calls. A tween moves
// its value linearly, frame by frame, from a kept runner object, and ends on the exact value.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        class Tween { public Transform target; public float duration, elapsed; public Action<float> apply; }

        class TweenRunner : MonoBehaviour
        {
            internal readonly List<Tween> tweens = new List<Tween>();

            void Update()
            {
                foreach (Tween tween in tweens.ToArray())
                {
                    tween.elapsed += Time.deltaTime;
                    float k = Math.Min(1, tween.elapsed / tween.duration);
                    tween.apply(k);
                    if (k >= 1)
                        tweens.Remove(tween);
                }
            }
        }

        static TweenRunner runner;

        static void Add(Transform target, float duration, Action<float> apply)
        {
            if (runner == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            runner.tweens.Add(new Tween { target = target, duration = duration, apply = apply });
        }

        public static void DOKill(this Transform target) => runner?.tweens.RemoveAll(t => t.target == target);

        public static void DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            // The move is linear here, unlike DOTween, whose default ease is OutQuad; this call
            // also returns nothing, where DOTween returns the tween.
            Add(target, duration, k => target.localPosition = k < 1 ? from + (endValue - from) * k : endValue);
        }

        public static void DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            Quaternion from = target.localRotation, to = Quaternion.Euler(endValue);
            Add(target, duration, k => target.localRotation = k < 1 ? Quaternion.Lerp(from, to, k) : to);
        }
    }
}
