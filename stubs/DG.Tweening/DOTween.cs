// Stand-in for DOTween's manager: the running tweens, advanced once a frame by UnityStandIn.Engine.
using System.Collections.Generic;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();

        internal static void Add(Tween t) { running.Add(t); }

        internal static void Update(float scaledDelta, float unscaledDelta)
        {
            foreach (Tween t in running.ToArray())
            {
                if (running.Contains(t) && t.Advance(scaledDelta, unscaledDelta)) running.Remove(t);
            }
        }

        /// <summary>Stops every tween of the target, first taking it to its end where complete is true.</summary>
        public static int Kill(object target, bool complete = false)
        {
            List<Tween> hit = running.FindAll(t => t.target == target);
            foreach (Tween t in hit)
            {
                running.Remove(t);
                if (complete) t.Apply(1f);
            }
            return hit.Count;
        }

        public static void Clear() { running.Clear(); }
    }
}
