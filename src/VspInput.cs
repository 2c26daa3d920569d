/*
 * Serializable snapshot of one step's engine state, six ship speed components and lever commands,
 * with a one-line text dump for logs.
 */
using UnityEngine;

[System.Serializable]
public class VspInput
{
    public int instance;

    public long time;

    public double engineRevolutions;

    public double engineNominalPower;

    public int engineStatus;

    public double[] shipSpeed;

    public double leverForwardCmd;

    public double leverRudderCmd;

    public VspInput()
    {
        instance = 0;
        // Six entries, which print reads through ShipSpeedComp indices.
        shipSpeed = new double[6];
    }

    /// <summary>
    /// Log this instance.
    /// </summary>
    public string print()
    {
        string res = string.Empty;
        res += "engineRevolutions: " + engineRevolutions + " ";
        res += "engineNominalPower: " + engineNominalPower + " ";
        res += "engineStatus: " + engineStatus + " ";
        // Components are written in the order xVel, yVel, zAngl, xForce, yForce, zTorque,
        // separated by commas.
        res += "ShipSpeed: " + shipSpeed[(int)ShipSpeedComp.xVel] + ", " + shipSpeed[(int)ShipSpeedComp.yVel] + "," + shipSpeed[(int)ShipSpeedComp.zAngl] + "," + shipSpeed[(int)ShipSpeedComp.xForce] + "," + shipSpeed[(int)ShipSpeedComp.yForce] + "," + shipSpeed[(int)ShipSpeedComp.zTorque] + " ";
        res += "leverForwardCmd: " + leverForwardCmd + " ";
        res += "leverRudderCmd: " + leverRudderCmd + " ";
        return res;
    }
}
