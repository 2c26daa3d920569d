/// <summary>
/// Data of one VSP for VspSim. Instance 0 is the starboard propeller, 1 the port one. The coefficient
/// arrays are in VspCoeff.evaluateC's layout; the defaults are the plainest working propeller: thrust
/// along the steering direction in proportion to the pitch, less a drag that grows with the advance
/// angle, and a torque that grows with the square of the pitch.
/// </summary>
[System.Serializable]
public class VspSimData
{
    public int instance;
    public int pitchDiagram = 1;        // number of the ElectronicPitchDiagram
    public double diameter = 2.0;       // m
    public double bladeLength = 2.0;    // m
    public double positionX = -9.0;     // m ahead of the ship's origin
    public double positionY = 3.0;      // m to starboard
    public double gearRatio = 0.1;      // VSP revolutions per engine revolution

    public double[] cx = coefficients(8, 0.8, 1, -0.8);    // st * cos(steering), - beta
    public double[] cy = coefficients(7, 0.8);             // st * sin(steering)
    public double[] cq = coefficients(0, 0.05, 84, 1.2);   // constant, st^2

    public VspSimData() {
    }

    public VspSimData(int instance, double positionY) {
        this.instance = instance;
        this.positionY = positionY;
    }

    /// <summary>
    /// 396 coefficients, zero but for the given pairs of index and value.
    /// </summary>
    private static double[] coefficients(params double[] indexValue) {
        double[] c = new double[396];
        for (int i = 0; i < indexValue.Length; i += 2) {
            c[(int)indexValue[i]] = indexValue[i + 1];
        }
        return c;
    }
}
