// Stand-in for Unity's RectTransformUtility, for a screen-space overlay canvas (no camera).
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformDirection((Vector3)screenPoint - rect.position);
            return true;
        }
    }
}
