using UnityEngine;

/// <summary>
/// Switches free mode between the 2D top view and the 3D view and between its kinematics and
/// hydrodynamics panels.
/// </summary>
public class FreeModeManager : MonoBehaviour {

    // Von Code befüllen
    public GameObject ship3D, ship2D, environment3D, environment2D;
    public CameraFollow camScript3D;
    public TopViewCamera camScript2D;

    // From Interface
    public GameObject FreeModeUI2D, FreeModeUI3D, gradients, kinematicsUI, hydroDynamicsUI, propellers;
    public RotatePropeller vspLeft, vspRight;
    public Spin spinScript1, spinScript2;


    public ButtonGroupMaster kinModiButtonGroup;
    public ButtonGroupSlave kin;
    public ButtonGroupMaster Top3D;
    public ButtonGroupSlave Top;
    public ButtonGroupSlave but3D;


    public ShipMovement ship;
    public GameObject oceanLQ, oceanHQ;


    void Awake()
    {
        int index = QualitySettings.GetQualityLevel();
        // Levels below 3 use the low-quality ocean; only one ocean object is turned on.
        if (index < 3)
        {
            oceanLQ.SetActive(true);
        }
        else {
            oceanHQ.SetActive(true);
        }
    }

    void Start () {
        // The mode comes from ApplicationManager, so that object must exist before this scene
        // starts.
        if (ApplicationManager.Instance.FreeMode3D)
        {
            Load3DMode();

            //Interface
            Top3D.SetAsActive(but3D);
        }
        else // else basically means free 2D mode is true
        {
            Load2DMode();

            // Interface
            Top3D.SetAsActive(Top);
            kinModiButtonGroup.SetAsActive(kin);
        }
    }

    private void Load3DMode()
    {
        // Set game objects active
        ship3D.SetActive(true);
        environment3D.SetActive(true);

        // Camera
        camScript3D.enabled = true; // Needed for 3D
        // A speed below -0.5 counts as moving backward, and the camera is then put in front of the
        // ship.
        if (ship.Speed < -0.5)
        {
            camScript3D.setPositionFront();
        }
        else
        {
            camScript3D.setPositionBack();
        }

        // Interface
        FreeModeUI3D.SetActive(true); // Free Mode Slide Show
    }

    private void Load2DMode()
    {
        // Set game objects active
        ship2D.SetActive(true);
        environment2D.SetActive(true);

        // Camera
        camScript2D.enabled = true; // Initalize TopViewCamera script

        // Interface
        FreeModeUI2D.SetActive(true);   // Interface Items
        gradients.SetActive(true);      // Grey Background 

        // Animation
        propellers.SetActive(true);     
        kinematicsUI.SetActive(true);

        // Animations
        SpinReset();
    }

    private void Deactivate3D()
    {
        ship3D.SetActive(false);
        environment3D.SetActive(false);
        camScript3D.enabled = false;
        FreeModeUI3D.SetActive(false);
    }

    private void Deactivate2D()
    {
        ship2D.SetActive(false);
        environment2D.SetActive(false);
        camScript2D.enabled = false;
        FreeModeUI2D.SetActive(false);
        gradients.SetActive(false);

        // Need doing here, because for example in 3D mode the canvas is still active -> RotatePropeller.cs
        PropellerReset();
        propellers.SetActive(false);
        kinematicsUI.SetActive(false);
        hydroDynamicsUI.SetActive(false);
    }

    public void ThreeDToTop()
    {
        // Deactivate 3D part
        Deactivate3D();

        // The flag is set before loading so that a 2D to 3D switch and back stays consistent.
        ApplicationManager.Instance.FreeMode3D = false;
        Load2DMode();

        //Interface
        kinModiButtonGroup.SetAsActive(kin);

        // Always opens the 2D view on the kinematics panel.
        HydroToKine();
    }

    public void TopTo3D()
    {
        // Deactivate 2D part
        Deactivate2D();
        ApplicationManager.Instance.FreeMode3D = true;
        Load3DMode();
    }


    /// <summary>
    /// Called by a button from kin to Hydro mode
    /// </summary>
    public void KineToHydro()
    {
        // Reset before hiding so the propellers start from their rest state next time.
        PropellerReset();
        propellers.SetActive(false);
        kinematicsUI.SetActive(false);
        hydroDynamicsUI.SetActive(true);
    }

    /// <summary>
    /// Called by a button from Hydro to Kin mode
    /// </summary>
    public void HydroToKine()
    {
        hydroDynamicsUI.SetActive(false);
        propellers.SetActive(true);
        kinematicsUI.SetActive(true);
        SpinReset();
    }

    private void PropellerReset()
    {
        vspLeft.Reset();
        vspRight.Reset();
    }

    private void SpinReset()
    {
        spinScript1.Reset();
        spinScript2.Reset();
    }

    public void loadMenu()
    {
        ApplicationManager.Instance.loadMenu();
    }
}
