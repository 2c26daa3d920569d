// Stand-in for DOTween's Tween: runs over its duration, after its delay, on scaled or unscaled time, easing out.
using System;

namespace DG.Tweening
{
    public class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal Action begin;
        internal Action<float> apply;
        private float elapsed;
        private bool begun;

        /// <summary>Advances the tween; true once it has finished.</summary>
        internal bool Advance(float scaledDelta, float unscaledDelta)
        {
            elapsed += isIndependentUpdate ? unscaledDelta : scaledDelta;
            if (elapsed < delay) return false;
            float t = duration <= 0 ? 1f : Math.Min(1f, (elapsed - delay) / duration);
            Apply(t);
            return t >= 1f;
        }

        internal void Apply(float t)
        {
            if (!begun)
            {
                begun = true;
                begin();
            }
            // DOTween's default ease, OutQuad.
            apply(1f - (1f - t) * (1f - t));
            if (t >= 1f && onComplete != null) onComplete();
        }
    }
}
