// Stand-in for Unity's MeshRenderer: nothing is drawn; it keeps whether it shows and its material.
namespace UnityEngine
{
    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }
}
