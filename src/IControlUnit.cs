/// <summary>
/// One control that sets a value for the ship: a lever or the steering wheel, found by ControlValues.
/// </summary>
public interface IControlUnit
{
    float getCurrentValue();
}
