using UnityEngine;
using DG.Tweening;

/// <summary>
/// The project's tweens over DOTween. Menus fade on unscaled time, because they open while the time
/// scale is 0.
/// </summary>
public static class TweenManager
{
    private const float fadeSeconds = 0.5f;
    private const float slideDistance = 50f;

    /// <summary>
    /// Takes t's local position and rotation to those of target in the given seconds.
    /// </summary>
    public static void lerpFullTransfrom(Transform t, Transform target, float seconds)
    {
        t.DOKill();
        t.DOLocalMove(target.localPosition, seconds);
        t.DOLocalRotateQuaternion(target.localRotation, seconds);
    }

    /// <summary>
    /// Fades the group in while it slides in from the given direction; it takes input at once.
    /// </summary>
    public static void Fade_UI_In(CanvasGroup group, Vector2 direction)
    {
        Transform t = group.transform;
        group.DOKill(true);
        t.DOKill(true);
        group.DOFade(1, fadeSeconds).SetUpdate(true);
        t.DOLocalMove(t.localPosition + (Vector3)(direction * slideDistance), fadeSeconds).From().SetUpdate(true);
        ActivateCanvasGroup(group);
    }

    /// <summary>
    /// Fades the group out while it slides away in the given direction; it takes no input from now on.
    /// </summary>
    public static void Fade_UI_Out(CanvasGroup group, Vector2 direction)
    {
        Transform t = group.transform;
        group.DOKill(true);
        t.DOKill(true);
        Vector3 restPosition = t.localPosition;
        group.DOFade(0, fadeSeconds).SetUpdate(true);
        t.DOLocalMove(restPosition + (Vector3)(direction * slideDistance), fadeSeconds).SetUpdate(true)
            .OnComplete(() => t.localPosition = restPosition);
        group.interactable = false;
        group.blocksRaycasts = false;
    }

    public static void ActivateCanvasGroup(CanvasGroup group)
    {
        group.interactable = true;
        group.blocksRaycasts = true;
    }
}
