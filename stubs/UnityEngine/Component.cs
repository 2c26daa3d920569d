// Stand-in for Unity's Component.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
    }
}
