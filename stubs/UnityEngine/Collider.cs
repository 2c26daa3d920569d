// Stand-in for Unity's Collider: UnityStandIn.Engine sends OnTriggerEnter when two enabled colliders start to overlap.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>World-space bounds, as minimum and maximum corner.</summary>
        internal virtual void Bounds(out Vector3 min, out Vector3 max)
        {
            min = max = transform.position;
        }
    }
}
