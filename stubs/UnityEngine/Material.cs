// Stand-in for Unity's Material (art: a named placeholder).
namespace UnityEngine
{
    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }
}
