using UnityEngine;

/// <summary>
/// A group of buttons of which one shows as the active one, such as 2D/3D or kinematics/hydrodynamics.
/// </summary>
public class ButtonGroupMaster : MonoBehaviour {

    public ButtonGroupSlave[] slaves;

    public void SetAsActive(ButtonGroupSlave active) {
        foreach (ButtonGroupSlave slave in slaves) {
            slave.ShowActive(slave == active);
        }
    }
}
