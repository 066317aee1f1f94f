// Small working replacement of DOTween (DG.Tweening) for the calls the game makes: moves, scales,
// rotations, paths and shakes of a Transform, with eases, delays, loops and completion callbacks. The
// tweens run from a component of their own on a hidden object kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { OutQuad, Linear, OutBack, InExpo, OutBounce }
    public enum LoopType { Restart }
    public enum RotateMode { Fast, LocalAxisAdd }
    public enum PathType { Linear }
    public enum PathMode { Ignore }

    public class Tween
    {
        internal Transform target;
        internal float duration;
        internal Func<Vector3> get;
        internal Action<Vector3> set;
        // The value at eased time k (0 to 1) from the start value.
        internal Func<Vector3, float, Vector3> at;
        private float delay, elapsed;
        private int loops = 1, played;
        private Ease ease;
        private Action onComplete;
        private bool begun;
        private Vector3 from;

        public Tween SetEase(Ease e)
        {
            ease = e;
            return this;
        }

        public Tween SetDelay(float seconds)
        {
            delay = seconds;
            return this;
        }

        // -1 loops for ever.
        public Tween SetLoops(int count, LoopType type = LoopType.Restart)
        {
            loops = count;
            return this;
        }

        public Tween Restart()
        {
            elapsed = 0;
            played = 0;
            return this;
        }

        public Tween OnComplete(Action action)
        {
            onComplete = action;
            return this;
        }

        // The start value is taken when the delay ends; each loop starts from it again.
        internal void Step(float dt)
        {
            elapsed += dt;
            if (elapsed < delay)
                return;
            if (!begun)
            {
                begun = true;
                from = get();
            }
            float k = duration > 0 ? Math.Min(1, (elapsed - delay) / duration) : 1;
            set(at(from, Eased(k)));
            if (k < 1)
                return;
            elapsed = delay;
            if (++played != loops)
                return;
            DOTweenComponent.tweens.Remove(this);
            if (onComplete != null)
                onComplete();
        }

        private float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    t -= 1;
                    return t * t * (2.70158f * t + 1.70158f) + 1;
                case Ease.InExpo:
                    return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutBounce:
                    if (t < 1 / 2.75f)
                        return 7.5625f * t * t;
                    if (t < 2 / 2.75f)
                        return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f)
                        return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default:
                    return t * (2 - t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        private static readonly System.Random random = new System.Random();

        private static Tween Run(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, float, Vector3> at)
        {
            Tween tween = new Tween { target = t, duration = duration, get = get, set = set, at = at };
            DOTweenComponent.Add(tween);
            return tween;
        }

        private static Tween To(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
        {
            return Run(t, duration, get, set, (s, k) => s + (end(s) - s) * k);
        }

        public static Tween DOMove(this Transform t, Vector3 to, float duration, bool snapping = false)
        {
            // snapping is ignored here, whereas DOTween rounds the values to whole numbers when
            // snapping is true.
            return To(t, duration, () => t.position, v => t.position = v, s => to);
        }

        public static Tween DOMoveX(this Transform t, float x, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), s => new Vector3(x, s.y, s.z));
        }

        public static Tween DOMoveY(this Transform t, float y, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), s => new Vector3(s.x, y, s.z));
        }

        public static Tween DOLocalMove(this Transform t, Vector3 to, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = v, s => to);
        }

        public static Tween DOLocalMoveX(this Transform t, float x, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = new Vector3(v.x, t.localPosition.y, t.localPosition.z), s => new Vector3(x, s.y, s.z));
        }

        public static Tween DOScale(this Transform t, Vector3 to, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, s => to);
        }

        // Fast turns to the given angles; LocalAxisAdd adds them.
        public static Tween DOLocalRotate(this Transform t, Vector3 to, float duration, RotateMode mode = RotateMode.Fast)
        {
            // DOTween's Fast mode turns the shortest way. This stub moves each euler angle
            // straight to its target, so going from 350 to 10 runs back through 180.
            return To(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, s => mode == RotateMode.LocalAxisAdd ? s + to : to);
        }

        // From where the target is, through the points in order, an equal time on each stretch.
        public static Tween DOPath(this Transform t, Vector3[] path, float duration, PathType type, PathMode mode, int resolution)
        {
            return Run(t, duration, () => t.position, v => t.position = v, (s, k) =>
            {
                float f = k * path.Length;
                int i = Math.Min((int)f, path.Length - 1);
                Vector3 a = i == 0 ? s : path[i - 1];
                return a + (path[i] - a) * (f - i);
            });
        }

        public static Tween DOShakePosition(this Transform t, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut)
        {
            // vibrato, randomness, snapping and fadeOut are ignored here, and the shake always
            // fades out. In DOTween these arguments change the shake.
            return Run(t, duration, () => t.position, v => t.position = v, (s, k) => Shaken(s, strength, k));
        }

        public static Tween DOShakeRotation(this Transform t, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            return Run(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, (s, k) => Shaken(s, strength, k));
        }

        // Random offsets that shrink to nothing at the end.
        private static Vector3 Shaken(Vector3 s, float strength, float k)
        {
            Vector3 r = new Vector3((float)random.NextDouble() - 0.5f, (float)random.NextDouble() - 0.5f, (float)random.NextDouble() - 0.5f);
            return s + r * (2 * strength * (1 - k));
        }
    }

    // Steps every tween once a frame; a tween whose target was destroyed is dropped.
    public class DOTweenComponent : MonoBehaviour
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        internal static void Add(Tween tween)
        {
            if (runner == null || runner.destroyed)
            {
                tweens.Clear();
                GameObject g = new GameObject("[DOTween]");
                DontDestroyOnLoad(g);
                runner = g.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
        }

        void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.target.destroyed)
                    tweens.Remove(t);
                else
                {
                    try
                    {
                        t.Step(Time.deltaTime);
                    }
                    catch (Exception e)
                    {
                        Engine.Error(e);
                    }
                }
            }
        }
    }
}
