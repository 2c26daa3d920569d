// Stand-in for Unity's MonoBehaviour; UnityStandIn.Engine sends its messages (Awake, Start, Update, ...) by name.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
    }
}
