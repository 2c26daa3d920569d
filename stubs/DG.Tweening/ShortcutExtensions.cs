// Stand-in for DOTween's shortcut extensions on Transform and CanvasGroup.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.Lerp);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return target.DOLocalRotateQuaternion(Quaternion.Euler(endValue), duration);
        }

        public static Tweener DOLocalRotateQuaternion(this Transform target, Quaternion endValue, float duration)
        {
            return Tweener.To(target, () => target.localRotation, v => target.localRotation = v, endValue, duration, Quaternion.Slerp);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Tweener.To(target, () => target.alpha, v => target.alpha = v, endValue, duration, Mathf.Lerp);
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
