// Stand-in for Unity's Camera: nothing is rendered; a screen point maps to the world by the camera's own transform.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.TransformPoint(position);
        }
    }
}
