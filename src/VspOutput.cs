using UnityEngine;

/// <summary>
/// VSP calculation result. Provides locally relevant data:
/// - Global relevant: Forces acting on ship
/// - Local Relevant : Input Power, Incoming Flow, etc.
/// - internal Relevant: Any calculation, for debuging/sanity only, does not have direct input/output character
/// </summary>
[System.Serializable]
public class VspOutput
{
    /// <summary>
    /// Resulting total forces on hull including rudder that have to be communicate to the ship
    /// indices represeting (0x,1y,2z,3,xRot,4yRot,5zRot)
    /// </summary>
    public double[] forcesShip;

    /// <summary>
    /// the VSP input power
    /// </summary>
    public double inputPower;

    /// <summary>
    /// the VSP input torque
    /// </summary>
    public double inputTorque;
    
    ///<summary>
    ///foward direction depend flow direction [PI(foward) to 2*PI(back)]
    ///</summary>
    public double wakeDirection;

    ///<summary>
    ///foward direction depend flow increment [0-1]
    ///</summary>
    public double wakeStrength;

    /// <summary>
    /// pitch resulting for pure fwd cmd
    /// </summary>
    public double pitchForward;

    /// <summary>
    /// pitch resulting for pure rudder cmd
    /// </summary>
    public double pitchRudder;

    /// <summary>
    /// pitch direction of effective resulting pitch
    /// </summary>
    public double pitchDir;

    /// <summary>
    /// effective rsulting pitch
    /// </summary>
    public double pitch;

    public double ecc;
    public double eccDir;

    public double beta;
    public double circumferentialSpeed;
    public double vspRevolutions;

    public double cx;
    public double cy;
    public double cq;

    public double[] thrust;

    public double guardPlateLoadPitchDir;
    public double mechLoss;

    public ErrorValues errorStatus;

    public string errorMessage;


    public VspOutput()
    {
        // Six entries, so the indices run 0 to 5, unlike the seven listed in the summary above.
        forcesShip = new double[6];
        thrust = new double[2];
    }
    /// <summary>
    /// Resets every field for reuse without reallocating the arrays, so it needs the arrays from
    /// the constructor.
    /// </summary>
    public void initialize()
    {
        for (int i = 0; i < 6; i++)
            forcesShip[i] = 0;

        inputPower = 0;
        inputTorque = 0;

        wakeDirection = 0;
        wakeStrength = 0;

        pitchForward = 0;
        pitchRudder = 0;
        pitchDir = 0;
        pitch = 0;
        ecc = 0;
        eccDir = 0;

        beta = 0;
        circumferentialSpeed = 0;
        vspRevolutions = 0;

        // The chained assignment sets all three coefficients to zero.
        cx = cy = cq = 0;
        for (int i = 0; i < 2; i++)
            thrust[i] = 0;

        guardPlateLoadPitchDir = 0;
        guardPlateLoadPitchDir = 0;

        mechLoss = 0;

        // Starts each calculation valid, with an empty message, so an earlier error does not
        // linger.
        errorStatus = ErrorValues.valid;

        errorMessage = string.Empty;
    }

    /// <summary>
    /// Log this instance.
    /// </summary>
    public string print()
    {
        string res = string.Empty;
        res += "pitchForward: " + pitchForward + "\n";
        res += "pitchRudder: " + pitchRudder + "\n";
        res += "pitchDir: " + pitchDir + "\n";
        res += "pitch: " + pitch + "\n";
        res += "ecc: " + ecc + "     eccDir: " + eccDir + "\n";
        // The label for circumferentialSpeed has no separator, so its value runs straight onto the
        // beta value.
        res += "beta: " + beta + "circumferentialSpeed" + circumferentialSpeed + "\n";
        res += "vspRevolutions" + vspRevolutions + "\n";
        res += "cx: " + cx + "    cy: " + cy + "      cq: " + cq + "\n";
        res += "Thrust: " + thrust[0] + ", " + thrust[1] + "\n";
        return res;
    }
}
