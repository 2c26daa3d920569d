using UnityEngine;
using Peak.Can.Basic;

/// <summary>
/// Moves the ship by the motion model (Schiffsbewegung), with the set points of the levers or, where
/// config.xml's real-controls is true, of the control stand over CAN. Lever 1 is the port VSP (Vsp1),
/// lever 2 the starboard one (Vsp2).
/// </summary>
public class ShipMovement : MonoBehaviour
{
    public ControlValues controlValues;

    public ShipData shipData = new ShipData();
    public VspSimData vsp1 = new VspSimData(1, -3.0);   // port
    public VspSimData vsp2 = new VspSimData(0, 3.0);    // starboard

    // Ids of the control stand's frames, one a VSP, each on its own channel
    public uint canIdVsp1 = 0x101;
    public uint canIdVsp2 = 0x102;

    private Schiffsbewegung model;
    private InputSB input;
    private OutputSB output;

    private bool realControls;
    private CanVspParam canVsp1;
    private CanVspParam canVsp2;

    private float startTime;
    private Vector3 startPosition;
    private Quaternion startRotation;

    /// <summary>
    /// Surge speed u in m/s, negative astern.
    /// </summary>
    public float Speed
    {
        get { return (float)output.u; }
    }

    void Start()
    {
        model = new Schiffsbewegung(ref shipData, ref vsp1, ref vsp2);
        startTime = Time.time;
        startPosition = transform.position;
        startRotation = transform.rotation;

        realControls = ApplicationManager.Instance.RealControls;
        if (realControls)
        {
            canVsp1 = new CanVspParam(PCANBasic.PCAN_USBBUS1, canIdVsp1);
            canVsp2 = new CanVspParam(PCANBasic.PCAN_USBBUS2, canIdVsp2);
            canVsp1.initializeCan();
            canVsp2.initializeCan();
        }
    }

    void Update()
    {
        // Game time in ms since the start, so the ship stands while the time scale is 0.
        input.Time = (long)((Time.time - startTime) * 1000);

        if (realControls)
        {
            ReadControlStand();
        }
        else
        {
            ReadLevers();
        }

        model.berechnen(ref input, ref output);

        // The model's x is ahead and y to starboard of where the ship started; its heading turns to starboard.
        transform.position = startPosition + startRotation * new Vector3((float)output.y, 0, (float)output.x);
        transform.rotation = startRotation * Quaternion.Euler(0, (float)output.heading * Mathf.Rad2Deg, 0);
    }

    /// <summary>
    /// Lever units are percent: pitch and rudder -1..1, revolutions 0..1.
    /// </summary>
    private void ReadLevers()
    {
        input.PitchDrivingVsp1 = controlValues.getDrv1() / 100;
        input.PitchRudderVsp1 = controlValues.getRudder1() / 100;
        input.RevolutionVsp1 = controlValues.getRev1() / 100;

        input.PitchDrivingVsp2 = controlValues.getDrv2() / 100;
        input.PitchRudderVsp2 = controlValues.getRudder2() / 100;
        input.RevolutionVsp2 = controlValues.getRev2() / 100;
    }

    /// <summary>
    /// readCan takes one frame a call, so each queue is read until it is empty; the last frame counts.
    /// </summary>
    private void ReadControlStand()
    {
        while (canVsp1.readCan() == TPCANStatus.PCAN_ERROR_OK) { }
        while (canVsp2.readCan() == TPCANStatus.PCAN_ERROR_OK) { }

        input.PitchDrivingVsp1 = canVsp1.PitchDriving;
        input.PitchRudderVsp1 = canVsp1.PitchRudder;
        input.RevolutionVsp1 = canVsp1.Revolution;

        input.PitchDrivingVsp2 = canVsp2.PitchDriving;
        input.PitchRudderVsp2 = canVsp2.PitchRudder;
        input.RevolutionVsp2 = canVsp2.Revolution;
    }

    void OnDestroy()
    {
        if (realControls)
        {
            canVsp1.unInitializeCan();
            canVsp2.unInitializeCan();
        }
    }
}
