/// <summary>
/// Indices of VspInput.shipSpeed.
/// </summary>
public enum ShipSpeedComp
{
    xVel,
    yVel,
    zAngl,
    xForce,
    yForce,
    zTorque
}
