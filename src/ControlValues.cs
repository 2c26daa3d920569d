/*
 * Finds the six control inputs (two rudders, two pitch, two rev) through the IControlUnit
 * interface so other scripts can read current values without knowing the component types. Awake
 * fills the references, so the getters only work after Awake and when each object has a component
 * implementing the interface.
 */
using UnityEngine;

public class ControlValues : MonoBehaviour {

    public GameObject rudder1GO;
    public GameObject rudder2GO;
    public GameObject drv1GO;
    public GameObject drv2GO;
    public GameObject rev1GO;
    public GameObject rev2GO;

    private IControlUnit rudder1;
    private IControlUnit rudder2;
    private IControlUnit drv1;
    private IControlUnit drv2;
    private IControlUnit rev1;
    private IControlUnit rev2;

    public float getRudder1() {
        return rudder1.getCurrentValue();
    }

    public float getRudder2() {
        return rudder2.getCurrentValue();
    }

    public float getDrv1() {
        return drv1.getCurrentValue();
    }

    public float getDrv2() {
        return drv2.getCurrentValue();
    }

    public float getRev1() {
        return rev1.getCurrentValue();
    }

    public float getRev2() {
        return rev2.getCurrentValue();
    }

    private void Awake() {
        // GetComponent with an interface type returns the first component on the object that
        // implements it, or null if there is none.
        rudder1 = rudder1GO.GetComponent<IControlUnit>();
        rudder2 = rudder2GO.GetComponent<IControlUnit>();
        drv1 = drv1GO.GetComponent<IControlUnit>();
        drv2 = drv2GO.GetComponent<IControlUnit>();
        rev1 = rev1GO.GetComponent<IControlUnit>();
        rev2 = rev2GO.GetComponent<IControlUnit>();
    }


}
