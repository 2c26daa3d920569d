// The start's part of the engine: the four levers and the wheel as the FreeMode and Game2 scenes hold them,
// with ControlValues over them. Keys: see README.
using UnityEngine;
using UnityEngine.UI;

public class ControlPanel
{
    public GameObject drv1, rev1, drv2, rev2, wheel;
    public ControlValues values;

    /// <summary>Builds the levers and the wheel under parent, and ControlValues on its own, always active object.</summary>
    public ControlPanel(Transform parent)
    {
        drv1 = Lever("Port pitch", parent, LeverType.DrvPitch1, -100, KeyCode.R, KeyCode.Keypad7, KeyCode.F, KeyCode.Keypad4, "DrvPitch1Axis");
        rev1 = Lever("Port revs", parent, LeverType.Drehzahl1, 0, KeyCode.T, KeyCode.Keypad8, KeyCode.G, KeyCode.Keypad5, "Rev1Axis");
        drv2 = Lever("Starboard pitch", parent, LeverType.DrvPitch2, -100, KeyCode.U, KeyCode.Keypad9, KeyCode.J, KeyCode.Keypad6, "DrvPitch2Axis");
        rev2 = Lever("Starboard revs", parent, LeverType.Drehzahl2, 0, KeyCode.I, KeyCode.KeypadPlus, KeyCode.K, KeyCode.KeypadMinus, "Rev2Axis");

        wheel = SceneKit.Ui("Wheel", parent, 960, 200);
        ControlWheelUI w = SceneKit.Add<ControlWheelUI>(wheel);
        w.rudderText = SceneKit.Label("Rudder", parent, "0");
        w.deltaValue = 40;
        w.sensitiveWheel = true;

        values = SceneKit.Add<ControlValues>(SceneKit.Obj("ControlValues"));
        values.drv1GO = drv1;
        values.rev1GO = rev1;
        values.drv2GO = drv2;
        values.rev2GO = rev2;
        values.rudder1GO = values.rudder2GO = wheel;
    }

    private static GameObject Lever(string name, Transform parent, LeverType type, float min, KeyCode pos, KeyCode posAlt, KeyCode neg, KeyCode negAlt, string axis)
    {
        GameObject go = SceneKit.Ui(name, parent);
        ControlLever l = SceneKit.Add<ControlLever>(go);
        l.valueTxt = SceneKit.Label(name + " value", parent, "0");
        l.deltaValue = 25;
        l.normalKeyInput = false;
        l.lever = new Lever { type = type, minValue = min, maxValue = 100, posKey = pos, posAltKey = posAlt, negKey = neg, negAltKey = negAlt, otherAxisOnly = axis };
        return go;
    }
}
