// Stand-in for DOTween (DG.Tweening): linear tweens of a transform's local Y, advanced each frame by a hidden
// runner behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Called when a tween ends.
    /// </summary>
    public delegate void TweenCallback();

    /// <summary>
    /// Moves a transform's local Y from where it was to the end value over the duration.
    /// </summary>
    public class Tweener
    {
        readonly Transform _target;
        readonly float _startY;
        readonly float _endY;
        readonly float _duration;
        float _elapsed;
        TweenCallback _onComplete;

        internal Tweener(Transform target, float endValue, float duration)
        {
            _target = target;
            _startY = target.localPosition.y;
            _endY = endValue;
            _duration = duration;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            _onComplete = action;
            return this;
        }

        /// <summary>
        /// Returns true, after calling OnComplete, once the tween has ended.
        /// </summary>
        internal bool Advance(float deltaTime)
        {
            _elapsed += deltaTime;
            var t = _duration > 0 ? Math.Min(_elapsed / _duration, 1f) : 1f;
            var p = _target.localPosition;
            _target.localPosition = new Vector3(p.x, _startY + (_endY - _startY) * t, p.z);
            if (t < 1)
            {
                return false;
            }

            _onComplete?.Invoke();
            return true;
        }
    }

    /// <summary>
    /// Tweens started from a transform.
    /// </summary>
    public static class ShortcutExtensions
    {
        static TweenRunner _runner;

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            if (!_runner)
            {
                _runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
            }

            var tween = new Tweener(target, endValue, duration);
            _runner.tweens.Add(tween);
            return tween;
        }
    }

    /// <summary>
    /// The hidden behaviour that advances the running tweens by Time.deltaTime.
    /// </summary>
    class TweenRunner : MonoBehaviour
    {
        internal readonly List<Tweener> tweens = new List<Tweener>();

        void Update()
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.Advance(Time.deltaTime))
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
