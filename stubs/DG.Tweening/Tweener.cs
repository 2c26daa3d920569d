// Stand-in for DOTween's Tweener: a tween of one value from its start (read when it begins) to an end value.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Action makeFrom;

        internal static Tweener To<T>(object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            Tweener t = new Tweener();
            T start = default(T);
            t.target = target;
            t.duration = duration;
            t.begin = delegate { start = getter(); };
            t.apply = delegate (float p) { setter(lerp(start, endValue, p)); };
            // From(): jump to the end value now and tween back to the value the target had.
            t.makeFrom = delegate
            {
                T now = getter();
                setter(endValue);
                endValue = now;
            };
            DOTween.Add(t);
            return t;
        }
    }
}
