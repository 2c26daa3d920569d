// Stand-in for Unity's CanvasGroup: alpha and whether the UI under it takes input.
namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
