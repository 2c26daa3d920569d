// Stand-in for Unity UI's Selectable: a control that takes input while it and the CanvasGroups above it are interactable.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g != null && !g.interactable) return false;
            }
            return interactable && isActiveAndEnabled;
        }
    }
}
