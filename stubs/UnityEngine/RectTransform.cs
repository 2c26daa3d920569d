// Stand-in for Unity's RectTransform: a Transform of a UI element; position is in screen pixels on an overlay canvas.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }
}
