// Stand-in for Unity's Object: name, Destroy (at the end of the frame) and DontDestroyOnLoad.
using UnityStandIn;

namespace UnityEngine
{
    public class Object
    {
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static void Destroy(Object obj)
        {
            Engine.MarkForDestroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public override string ToString() { return name; }
    }
}
