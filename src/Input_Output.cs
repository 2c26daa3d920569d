/*
 * Two plain data structs carry one simulation step. InputSB holds a timestamp plus revolution,
 * rudder pitch and driving pitch commands for two VSP units. OutputSB holds the resulting
 * position, heading, velocities, turn rate and per-unit thrust. Each struct has a print() text
 * dump and an equals() that compares the chosen fields with exact double equality.
 */
using UnityEngine;

[System.Serializable]
public struct InputSB
{
    /// <summary>
    /// Unlike the six command fields, time has no SerializeField attribute, so Unity's serializer
    /// leaves this private field out.
    /// </summary>
    private long time;
    [SerializeField]
    private double revolutionVsp1;
    [SerializeField]
    private double pitchRudderVsp1;
    [SerializeField]
    private double pitchDrivingVsp1;

    [SerializeField]
    private double revolutionVsp2;
    [SerializeField]
    private double pitchRudderVsp2;
    [SerializeField]
    private double pitchDrivingVsp2;

    public string print()
    {
        string value = "Input: \n";
        value += "Time: " + time + "\n";
        value += "Vsp1:  Revolution: " + revolutionVsp1 + ", PitchRudder: " + pitchRudderVsp1 + ", PitchDriving: " + pitchDrivingVsp1 + "\n";
        value += "Vsp2:  Revolution: " + revolutionVsp2 + ", PitchRudder: " + pitchRudderVsp2 + ", PitchDriving: " + pitchDrivingVsp2 + "\n";

        return value;

    }

    public long Time
    {
        get { return time; }
        set { time = value; }
    }

    public double PitchDrivingVsp1
    {
        get { return pitchDrivingVsp1; }
        set { pitchDrivingVsp1 = value; }
    }
    public double RevolutionVsp1
    {
        get { return revolutionVsp1; }
        set { revolutionVsp1 = value; }
    }
    public double PitchRudderVsp1
    {
        get { return pitchRudderVsp1; }
        set { pitchRudderVsp1 = value; }
    }


    public double PitchDrivingVsp2
    {
        get { return pitchDrivingVsp2; }
        set { pitchDrivingVsp2 = value; }
    }
    public double RevolutionVsp2
    {
        get { return revolutionVsp2; }
        set { revolutionVsp2 = value; }
    }
    public double PitchRudderVsp2
    {
        get { return pitchRudderVsp2; }
        set { pitchRudderVsp2 = value; }
    }

    /// <summary>
    /// True only when all six command values equal 0.0 exactly; Time is not checked, so an input
    /// with a nonzero Time and all-zero commands still counts as empty.
    /// </summary>
    public bool empty()
    {
        if (revolutionVsp1 == 0.0 && revolutionVsp2 == 0.0 && pitchDrivingVsp1 == 0.0 && pitchDrivingVsp2 == 0.0 && pitchRudderVsp1 == 0.0 && pitchRudderVsp2 == 0.0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Compares the six command values with exact ==; Time is ignored, so two inputs sent at
    /// different times with the same commands are equal.
    /// </summary>
    public bool equals(InputSB i)
    {
        return ((i.revolutionVsp1 == revolutionVsp1) && (i.pitchRudderVsp1 == pitchRudderVsp1) && (i.pitchDrivingVsp1 == pitchDrivingVsp1) &&
                (i.revolutionVsp2 == revolutionVsp2) && (i.pitchRudderVsp2 == pitchRudderVsp2) && (i.pitchDrivingVsp2 == pitchDrivingVsp2));
    }

}

[System.Serializable]
public struct OutputSB
{
    public double x;
    public double y;
    public double heading;
    public double u;
    public double v;
    public double drehrate;
    public double schubXVsp1;
    public double schubYVsp1;
    public double schubXVsp2;
    public double schubYVsp2;

    public string print()
    {
        string value = "Output: \n";

        value += "Position: x: " + x + " y: " + y + "\n";
        value += "Heading (rad): " + heading + "\n";
        value += "u: " + u + " v: " + v + "\n";
        value += "Turn rate: " + drehrate + "\n";
        value += "Schub Vsp1: X: " + schubXVsp1 + " Y: " + schubYVsp1 + "\n";
        value += "Schub Vsp2: X: " + schubXVsp2 + " Y: " + schubYVsp2 + "\n";


        return value;
    }

    /// <summary>
    /// Only the pose and velocity fields are compared; the four thrust components are left out, so
    /// outputs that differ only in thrust compare equal.
    /// </summary>
    public bool equals(OutputSB o)
    {
        return ((o.x == x) && (o.y == y) && (o.heading == heading) && (o.u == u) && (o.v == v) && (o.drehrate == drehrate));
    }

}
