// Stand-in for DOTween's settings chained onto a tween.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>True: the tween runs on unscaled time, so it goes on while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.isIndependentUpdate = isIndependentUpdate;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T From<T>(this T t) where T : Tweener
        {
            t.makeFrom();
            return t;
        }
    }
}
