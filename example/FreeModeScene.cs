// The start's part of the engine: the FreeMode scene (build index 1), built in code as the scene file would hold it.
// Art (models, sprites, ocean) is blank objects.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Build is the entry point; every other method here is a helper it calls, except ShipLine, which
/// Game2Scene also uses for its ship line.
/// </summary>
public static class FreeModeScene
{
    /// <summary>
    /// Some steps depend on earlier ones. panel.values must exist before the ship and both
    /// propellers take it. Propeller fills fm.spinScript1 and fm.spinScript2 through its out
    /// parameters before changeTime copies them. Each ButtonGroupMaster must exist before Slave
    /// passes it as master.
    /// </summary>
    public static void Build()
    {
        // FreeModeManager gathers references to most of what is built below, and each of its
        // fields is set as soon as that part exists.
        FreeModeManager fm = SceneKit.Add<FreeModeManager>(SceneKit.Obj("FreeModeManager"));

        // The ship, with its 3D and 2D looks and the places the 3D camera moves between
        GameObject ship = SceneKit.Obj("Ship");
        ShipMovement sm = SceneKit.Add<ShipMovement>(ship);
        fm.ship = sm;
        // These six objects are created inactive, and nothing in Build turns any of them on.
        fm.ship3D = SceneKit.Obj("Ship 3D", ship.transform, false);
        fm.ship2D = SceneKit.Obj("Ship 2D", ship.transform, false);
        fm.environment3D = SceneKit.Obj("Environment 3D", null, false);
        fm.environment2D = SceneKit.Obj("Environment 2D", null, false);
        fm.oceanLQ = SceneKit.Obj("Ocean LQ", null, false);
        fm.oceanHQ = SceneKit.Obj("Ocean HQ", null, false);
        // The look-at point and the two camera places are children of the ship, so they move and
        // turn with it.
        Transform lookAt = SceneKit.Obj("Look at", ship.transform).transform;
        lookAt.localPosition = new Vector3(0, 3, 0);
        Transform posBack = SceneKit.Obj("Camera back", ship.transform).transform;
        posBack.localPosition = new Vector3(0, 10, -40);
        // The front place sits 40 ahead of the ship and is turned 180 degrees about y, so its
        // forward axis points back at the ship.
        Transform posFront = SceneKit.Obj("Camera front", ship.transform).transform;
        posFront.localPosition = new Vector3(0, 10, 40);
        posFront.localRotation = Quaternion.Euler(0, 180, 0);
        // Only its local y rotation is read later, by the steering wheel watch.
        SteeringWheelRotate wheel3D = SceneKit.Add<SteeringWheelRotate>(SceneKit.Obj("Steering wheel", ship.transform));

        // Cameras
        GameObject cam3D = SceneKit.Obj("Camera 3D", ship.transform);
        SceneKit.Add<Camera>(cam3D);
        CameraFollow follow = SceneKit.Add<CameraFollow>(cam3D);
        // Both camera scripts start disabled. While they stay off, their watch lines read "off"
        // instead of a position.
        follow.enabled = false;
        follow.lookAt = lookAt;
        follow.ship = sm;
        follow.posFront = posFront;
        follow.posBack = posBack;
        fm.camScript3D = follow;
        // The same ColorCorrectionCurves instance goes to the pause menu and to the saturation
        // watch.
        ColorCorrectionCurves colors = SceneKit.Add<ColorCorrectionCurves>(cam3D);

        GameObject topCam = SceneKit.Obj("Top camera");
        SceneKit.Add<Camera>(topCam);
        TopViewCamera top = SceneKit.Add<TopViewCamera>(topCam);
        top.enabled = false;
        top.height = 60;
        top.target = ship.transform;
        fm.camScript2D = top;

        GameObject freeCam = SceneKit.Obj("Free camera");
        // The free camera starts 20 above and 60 behind the origin.
        freeCam.transform.position = new Vector3(0, 20, -60);
        SceneKit.Add<Camera>(freeCam);
        SceneKit.Add<FreeFlyCam>(freeCam);

        // Both propellers' DrawLines get this camera as screenCamera.
        Camera uiCam = SceneKit.Add<Camera>(SceneKit.Obj("UI camera"));

        // Interface
        Transform canvas = SceneKit.Ui("Canvas", null).transform;
        fm.FreeModeUI2D = SceneKit.Ui("UI 2D", canvas, 0, 0, false);
        fm.FreeModeUI3D = SceneKit.Ui("UI 3D", canvas, 0, 0, false);
        fm.gradients = SceneKit.Ui("Gradients", canvas, 0, 0, false);
        fm.kinematicsUI = SceneKit.Ui("Kinematics", canvas, 0, 0, false);
        fm.hydroDynamicsUI = SceneKit.Ui("Hydrodynamics", canvas, 0, 0, false);
        // The group is fully shown (alpha 1, interactable), but its object starts inactive.
        CanvasGroup props = SceneKit.Group("Propellers", canvas, true, false);
        fm.propellers = props.gameObject;

        CanvasGroup controls = SceneKit.Group("Controls", canvas, true);
        // The ship and both propellers share the one ControlValues built here.
        ControlPanel panel = new ControlPanel(controls.transform);
        sm.controlValues = panel.values;
        LeverVisuals(controls.transform);

        // The two VSPs sit 300 px to the left and right of x 960, where ControlPanel puts the
        // wheel. Each call also returns its disc's Spin through the out field.
        fm.vspLeft = Propeller(1, props.transform, fm.kinematicsUI.transform, panel.values, uiCam, 660, 540, out fm.spinScript1);
        fm.vspRight = Propeller(2, props.transform, fm.kinematicsUI.transform, panel.values, uiCam, 1260, 540, out fm.spinScript2);

        // Buttons: 2D/3D and pause always, kinematics/hydrodynamics in 2D
        FreeMenuManager fmm = SceneKit.Add<FreeMenuManager>(SceneKit.Obj("FreeMenuManager"));
        CanvasGroup buttons1 = SceneKit.Group("Buttons 1", canvas, true);
        // The mode buttons sit under "UI 2D", which starts inactive, so ScreenState lists them
        // only once that panel is turned on.
        CanvasGroup buttons2 = SceneKit.Group("Buttons 2", fm.FreeModeUI2D.transform, true);
        // The slaves array can only be filled after both slaves exist, because Slave needs the
        // master first.
        fm.Top3D = SceneKit.Add<ButtonGroupMaster>(SceneKit.Obj("View buttons"));
        fm.Top = Slave("2D", buttons1.transform, fm.Top3D, fm.ThreeDToTop);
        fm.but3D = Slave("3D", buttons1.transform, fm.Top3D, fm.TopTo3D);
        fm.Top3D.slaves = new[] { fm.Top, fm.but3D };
        fm.kinModiButtonGroup = SceneKit.Add<ButtonGroupMaster>(SceneKit.Obj("Mode buttons"));
        fm.kin = Slave("Kinematics", buttons2.transform, fm.kinModiButtonGroup, fm.HydroToKine);
        ButtonGroupSlave hydro = Slave("Hydrodynamics", buttons2.transform, fm.kinModiButtonGroup, fm.KineToHydro);
        fm.kinModiButtonGroup.slaves = new[] { fm.kin, hydro };
        SceneKit.Button("Pause", buttons1.transform, fmm.ToggleMenu);

        // Time slider
        CanvasGroup timeGroup = SceneKit.Group("Time slider group", canvas, true);
        GameObject sliderGo = SceneKit.Ui("Time slider", timeGroup.transform, 960, 1000);
        Slider slider = SceneKit.Add<Slider>(sliderGo);
        // Slider's minimum stays at its default of 0, so the time slider runs from 0 to 4. A
        // double-click resets it to 1.
        slider.maxValue = 4;
        ChangeTime changeTime = SceneKit.Add<ChangeTime>(sliderGo);
        changeTime.textField = SceneKit.Label("Time", timeGroup.transform);
        changeTime.spinScriptPropeller1 = fm.spinScript1;
        changeTime.spinScriptPropeller2 = fm.spinScript2;
        // Each change of the slider value calls ChangeTimeByValue with the new value.
        slider.onValueChanged.AddListener(changeTime.ChangeTimeByValue);
        SceneKit.Add<DoubleClickOnSlider>(sliderGo).resetValue = 1;

        // Pause menu
        fmm.menu = SceneKit.Group("Pause menu", canvas, false);
        SceneKit.Button("Resume", fmm.menu.transform, fmm.ToggleMenu);
        SceneKit.Button("Menu", fmm.menu.transform, fm.loadMenu);
        fmm.timeSlider = slider;
        fmm.colorChangeScript = colors;
        fmm.controls = controls;
        fmm.buttons1 = buttons1;
        fmm.buttons2 = buttons2;
        fmm.timeSliderCG = timeGroup;
        fmm.rotateProps = props;

        GameObject compass = SceneKit.Ui("Compass", canvas);
        SceneKit.Add<CompassToNorth>(compass).boatT = ship.transform;
        // The frame rate component is given a target of 30. Its effect is reported by the "frame
        // rate" watch.
        SceneKit.Add<LimitFrameRate>(SceneKit.Obj("Frame rate")).targetFrameRate = 30;

        // Each watch is reported under its label only while its owner object is active in the
        // hierarchy.
        ScreenState.Watch(ship, "ship", () => ShipLine(sm));
        ScreenState.Watch(cam3D, "camera 3D", () => follow.enabled ? SceneKit.Round(cam3D.transform.localPosition) : "off");
        ScreenState.Watch(topCam, "camera top", () => top.enabled ? SceneKit.Round(topCam.transform.position) : "off");
        ScreenState.Watch(freeCam, "camera free", () => SceneKit.Round(freeCam.transform.position) + " turned " + SceneKit.Round(freeCam.transform.eulerAngles));
        ScreenState.Watch(compass, "compass", () => SceneKit.Round(compass.transform.localEulerAngles.z));
        // Signed turns the raw angle into a signed one. For example, a wheel at 350 degrees reads
        // -10.0.
        ScreenState.Watch(wheel3D.gameObject, "steering wheel", () => SceneKit.Round(Signed(wheel3D.transform.localEulerAngles.y)));
        ScreenState.Watch(sliderGo, "time slider", () => slider.value.ToString("F2"));
        // Each of these two lines lists the buttons in its group whose mark is currently enabled.
        ScreenState.Watch(fm.Top3D.gameObject, "view marked", () => Marked(fm.Top3D));
        ScreenState.Watch(fm.kinModiButtonGroup.gameObject, "mode marked", () => Marked(fm.kinModiButtonGroup));
        // The "views" line names which of these six parts have their own active flag set.
        ScreenState.Watch(canvas.gameObject, "views", () => Shown(fm.ship3D, fm.ship2D, fm.FreeModeUI3D, fm.propellers, fm.kinematicsUI, fm.hydroDynamicsUI));
        ScreenState.Watch(cam3D, "saturation", () => colors.saturation.ToString("F1"));
        ScreenState.Watch(sliderGo, "frame rate", () => Application.targetFrameRate.ToString());
    }

    /// <summary>
    /// The result gives x and z to one decimal, heading as the y euler angle, and speed to two
    /// decimals.
    /// </summary>
    public static string ShipLine(ShipMovement sm)
    {
        Transform t = sm.transform;
        return "x " + SceneKit.Round(t.position.x) + " z " + SceneKit.Round(t.position.z) + " heading " + SceneKit.Round(t.eulerAngles.y) + " speed " + sm.Speed.ToString("F2");
    }

    /// <summary>
    /// The angle is mapped from 0..360 to -180..180. For example, 270 becomes -90, 180 stays 180,
    /// and 181 becomes -179.
    /// </summary>
    public static float Signed(float angle) { return angle > 180 ? angle - 360 : angle; }

    private static string Marked(ButtonGroupMaster group)
    {
        // The names of the slaves with an enabled mark are joined with ", ". The result is an
        // empty string when none is marked.
        return string.Join(", ", Array.ConvertAll(Array.FindAll(group.slaves, s => s.activeMark.enabled), s => s.name));
    }

    private static string Shown(params GameObject[] parts)
    {
        // This checks activeSelf rather than activeInHierarchy, so a part counts as shown by its
        // own flag even under an inactive parent.
        return string.Join(", ", Array.ConvertAll(Array.FindAll(parts, p => p.activeSelf), p => p.name));
    }

    private static ButtonGroupSlave Slave(string label, Transform parent, ButtonGroupMaster master, Action onClick)
    {
        // The button runs onClick. A child image serves as its mark, which starts disabled, so
        // Marked reports nothing until it is enabled.
        Button b = SceneKit.Button(label, parent, onClick);
        ButtonGroupSlave slave = SceneKit.Add<ButtonGroupSlave>(b.gameObject);
        slave.master = master;
        slave.activeMark = SceneKit.Add<Image>(SceneKit.Ui(label + " mark", b.transform));
        slave.activeMark.enabled = false;
        return slave;
    }

    /// <summary>The sticks, red/green bars of the levers and the wheel, each shown while the scene runs.</summary>
    private static void LeverVisuals(Transform parent)
    {
        Stick("Stick port pitch", parent, LeverType.DrvPitch1);
        Stick("Stick starboard pitch", parent, LeverType.DrvPitch2);
        Stick("Stick starboard revs", parent, LeverType.Drehzahl2);
        // The port revs stick uses a different component with its own nested LeverType, so Stick
        // cannot build it and its watch is added here directly.
        GameObject portRevs = SceneKit.Ui("Stick port revs", parent);
        SceneKit.Add<RotateLeaverStickFromSlider>(portRevs).type = RotateLeaverStickFromSlider.LeverType.DrehzahlLeft;
        ScreenState.Watch(portRevs, portRevs.name, () => SceneKit.Round(Signed(portRevs.transform.localEulerAngles.x)));
        // Only the two pitch levers and the rudder get a red/green bar, and only the rudder bar is
        // horizontal.
        Bar("Bar port pitch", parent, LeverType.DrvPitch1, false);
        Bar("Bar starboard pitch", parent, LeverType.DrvPitch2, false);
        Bar("Bar rudder", parent, LeverType.Rudder1, true);
    }

    private static void Stick(string name, Transform parent, LeverType type)
    {
        GameObject go = SceneKit.Ui(name, parent);
        SceneKit.Add<RotateLeverStick>(go).type = type;
        // The stick's local x rotation is reported as a signed angle.
        ScreenState.Watch(go, name, () => SceneKit.Round(Signed(go.transform.localEulerAngles.x)));
    }

    private static void Bar(string name, Transform parent, LeverType type, bool horizontal)
    {
        GameObject go = SceneKit.Ui(name, parent);
        ShowRedGreenSlider bar = SceneKit.Add<ShowRedGreenSlider>(go);
        bar.type = type;
        bar.isHorizontal = horizontal;
        // The watch reports the left half's offsetMin and the right half's offsetMax, and adds "
        // middle" while the middle image is enabled.
        bar.rightRT = (RectTransform)SceneKit.Ui(name + " right", go.transform).transform;
        bar.leftRT = (RectTransform)SceneKit.Ui(name + " left", go.transform).transform;
        bar.middle = SceneKit.Add<Image>(SceneKit.Ui(name + " middle", go.transform));
        ScreenState.Watch(go, name, () => "left " + bar.leftRT.offsetMin + " right " + bar.rightRT.offsetMax + (bar.middle.enabled ? " middle" : ""));
    }

    /// <summary>One VSP of the kinematics view: hub, spinning disc with six blades, steering centre and its lines.</summary>
    private static RotatePropeller Propeller(int id, Transform parent, Transform linesParent, ControlValues cv, Camera uiCam, float x, float y, out Spin spin)
    {
        // Ui sets the world position after parenting, so the hub, disc and cross all land on the
        // same point (x, y).
        GameObject hub = SceneKit.Ui("VSP " + id, parent, x, y);
        RotatePropeller rp = SceneKit.Add<RotatePropeller>(hub);
        rp.id = id;
        rp.cv = cv;
        GameObject disc = SceneKit.Ui("Disc " + id, hub.transform, x, y);
        spin = SceneKit.Add<Spin>(disc);
        // The port disc turns at -90 degrees a second and the starboard disc at +90, in opposite
        // directions.
        spin.degreesPerSecond = (id == 1) ? -90 : 90;
        rp.cross = (RectTransform)SceneKit.Ui("Cross " + id, hub.transform, x, y).transform;
        rp.blades = new RectTransform[6];
        // The six blades sit every 60 degrees on a 50 px circle around (x, y). Blade 0 is at
        // (x+50, y), blade 1 at about (x+25, y+43.3) and blade 3 at (x-50, y). As children of the
        // disc, they turn with it.
        for (int i = 0; i < 6; i++)
        {
            float a = i * 60 * Mathf.Deg2Rad;
            rp.blades[i] = (RectTransform)SceneKit.Ui("Blade " + id + "." + i, disc.transform, x + 50 * Mathf.Cos(a), y + 50 * Mathf.Sin(a)).transform;
        }

        // The lines live under the kinematics panel, which starts inactive, not under the hub.
        DrawLines lines = SceneKit.Add<DrawLines>(SceneKit.Ui("Lines " + id, linesParent));
        lines.screenCamera = uiCam;
        lines.cv = cv;
        lines.background = (RectTransform)hub.transform;
        lines.id = id;
        lines.cross = rp.cross;
        lines.blades = rp.blades;
        RectTransform[] tip;
        // The green arrow takes the single line and tip of a one-element set.
        lines.greenArrow = Lines(lines.gameObject, "green", 1, out tip)[0];
        lines.greenArrowTip = tip[0];
        lines.whiteLines = Lines(lines.gameObject, "white", 6, out tip);
        lines.redLines = Lines(lines.gameObject, "red", 6, out lines.redTips);
        lines.blueLines = Lines(lines.gameObject, "blue", 6, out lines.blueTips);
        lines.yellowLines = Lines(lines.gameObject, "yellow", 6, out lines.yellowTips);

        // The centre and blade positions are reported relative to the hub, and the arrow tip
        // relative to the cross.
        ScreenState.Watch(hub, "VSP " + id + " centre", () => SceneKit.Round(rp.cross.position - hub.transform.position));
        ScreenState.Watch(hub, "VSP " + id + " blade 0", () => "at " + SceneKit.Round(rp.blades[0].position - hub.transform.position) + " turned " + SceneKit.Round(rp.blades[0].eulerAngles.z));
        ScreenState.Watch(lines.gameObject, "VSP " + id + " thrust arrow", () => SceneKit.Round(lines.greenArrowTip.position - rp.cross.position));
        return rp;
    }

    private static LineRenderer[] Lines(GameObject parent, string colour, int n, out RectTransform[] tips)
    {
        // Each call makes n lines and n tips, as siblings under parent, numbered 0 to n-1 in their
        // names.
        LineRenderer[] lines = new LineRenderer[n];
        tips = new RectTransform[n];
        for (int i = 0; i < n; i++)
        {
            lines[i] = SceneKit.Add<LineRenderer>(SceneKit.Ui(colour + " line " + i, parent.transform));
            tips[i] = (RectTransform)SceneKit.Ui(colour + " tip " + i, parent.transform).transform;
        }
        return lines;
    }
}
