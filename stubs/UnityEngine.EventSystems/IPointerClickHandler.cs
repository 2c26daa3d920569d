// Stand-in for Unity's IPointerClickHandler.
namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
