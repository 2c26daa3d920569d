using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One button of a ButtonGroupMaster: a click makes it the group's active one, and its mark shows it.
/// </summary>
public class ButtonGroupSlave : MonoBehaviour, IPointerClickHandler {

    public ButtonGroupMaster master;
    public Image activeMark;

    public void OnPointerClick(PointerEventData data) {
        master.SetAsActive(this);
    }

    public void ShowActive(bool active) {
        activeMark.enabled = active;
    }
}
