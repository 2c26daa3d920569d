// Stand-in for Unity UI's Button: a pointer click calls the onClick listeners while it is interactable.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Button : Selectable, IPointerClickHandler
    {
        public readonly UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsInteractable()) onClick.Invoke();
        }
    }
}
