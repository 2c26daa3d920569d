// Stand-in for Unity's LineRenderer: nothing is drawn; it keeps the points of the line.
namespace UnityEngine
{
    public class LineRenderer : Component
    {
        private readonly Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
}
