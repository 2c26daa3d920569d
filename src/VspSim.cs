using System;

/// <summary>
/// Force model of one VSP. From the lever commands, the engine revolutions and the ship's speed it
/// finds the pitch (ElectronicPitchDiagram), the inflow and advance angle, the coefficients
/// (VspCoeff) and from them the thrust, the forces and moment on the ship, torque and power.
/// </summary>
public class VspSim
{
    public enum returnValues
    {
        noError,
        inputError
    }

    private const double rho = 1025.0; // Wasserdichte

    private VspSimData _data;
    private ElectronicPitchDiagram _pitchDiagram;
    private VspCoeff _cx;
    private VspCoeff _cy;
    private VspCoeff _cq;

    private returnValues _status;
    private string _errorMessage;
    private VspInput _lastInput;
    private VspOutput _lastOutput;

    public VspSim(ref VspSimData data)
    {
        _data = data;
        _pitchDiagram = new ElectronicPitchDiagram(data.pitchDiagram);
        _cx = new VspCoeff(data.cx);
        _cy = new VspCoeff(data.cy);
        _cq = new VspCoeff(data.cq);
        _status = returnValues.noError;
        _errorMessage = string.Empty;
    }

    public int Instance
    {
        get { return _data.instance; }
    }

    public returnValues getStatus()
    {
        return _status;
    }

    public string getErrorMessage()
    {
        return _errorMessage;
    }

    public void calculateForce(ref VspInput input, ref VspOutput output)
    {
        output.initialize();
        _lastInput = input;
        _lastOutput = output;

        _errorMessage = checkInput(input);
        if (_errorMessage != string.Empty)
        {
            _status = returnValues.inputError;
            output.errorStatus = ErrorValues.invalidInput;
            output.errorMessage = _errorMessage;
            return;
        }
        _status = returnValues.noError;

        // Pitch: levers of +-10 through the pitch diagram, then as one vector (direction 0 = ahead, pi/2 = starboard)
        double pitchFwd = 0.0, pitchR = 0.0;
        _pitchDiagram.leverToPitch(input.leverForwardCmd, input.leverRudderCmd, ref pitchFwd, ref pitchR);
        output.pitchForward = pitchFwd;
        output.pitchRudder = pitchR;
        output.pitch = Math.Sqrt(pitchFwd * pitchFwd + pitchR * pitchR);
        output.pitchDir = Math.Atan2(pitchR, pitchFwd);
        // The steering centre lies across the thrust direction.
        output.ecc = output.pitch;
        output.eccDir = output.pitchDir + Math.PI / 2;

        // Revolutions: the engine drives the VSP through the gear while it runs
        output.vspRevolutions = (input.engineStatus == 0) ? 0.0 : input.engineRevolutions * _data.gearRatio;
        output.circumferentialSpeed = Math.PI * _data.diameter * output.vspRevolutions;

        // Inflow: the VSP moves through the water with the ship's speed at its position
        // (index 5 is the turn rate about z, as in forcesShip).
        double u = input.shipSpeed[0];
        double v = input.shipSpeed[1];
        double r = input.shipSpeed[5];
        double vx = u - r * _data.positionY;
        double vy = v + r * _data.positionX;
        double inflow = Math.Sqrt(vx * vx + vy * vy);
        double motionDir = Math.Atan2(vy, vx);

        output.wakeDirection = Math.Atan2(-vy, -vx);
        if (output.wakeDirection <= 0.0)
        {
            output.wakeDirection += 2 * Math.PI;
        }
        double velSquare = output.circumferentialSpeed * output.circumferentialSpeed + inflow * inflow;
        output.wakeStrength = (velSquare > 0.0) ? inflow / Math.Sqrt(velSquare) : 0.0;
        output.beta = Math.Atan2(inflow, output.circumferentialSpeed) * 180.0 / Math.PI;

        // Coefficients over the advance angle, the steering direction against the inflow and the pitch in percent
        double steering = (output.pitchDir - motionDir) * 180.0 / Math.PI;
        steering = steering - 360.0 * Math.Round(steering / 360.0);
        output.cx = _cx.evaluateC(output.beta, steering, output.pitch * 100.0);
        output.cy = _cy.evaluateC(output.beta, steering, output.pitch * 100.0);
        output.cq = _cq.evaluateC(output.beta, steering, output.pitch * 100.0);

        // Thrust in the inflow's axes, turned into ship axes
        double q = rho / 2 * velSquare * _data.diameter * _data.bladeLength;
        double tx = output.cx * q;
        double ty = output.cy * q;
        output.thrust[0] = tx * Math.Cos(motionDir) - ty * Math.Sin(motionDir);
        output.thrust[1] = tx * Math.Sin(motionDir) + ty * Math.Cos(motionDir);

        output.forcesShip[0] = output.thrust[0];
        output.forcesShip[1] = output.thrust[1];
        output.forcesShip[5] = _data.positionX * output.thrust[1] - _data.positionY * output.thrust[0];

        output.inputTorque = output.cq * q * _data.diameter / 2;
        output.inputPower = output.inputTorque * 2 * Math.PI * output.vspRevolutions;
    }

    /// <summary>
    /// Empty where the input can be calculated, else what is wrong with it.
    /// </summary>
    private static string checkInput(VspInput input)
    {
        double[] values = { input.engineRevolutions, input.leverForwardCmd, input.leverRudderCmd, input.shipSpeed[0], input.shipSpeed[1], input.shipSpeed[5] };
        foreach (double value in values)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return "Input is not a number.";
            }
        }
        if (input.engineRevolutions < 0.0)
        {
            return "Engine revolutions below 0.";
        }
        if (Math.Abs(input.leverForwardCmd) > 10.0 || Math.Abs(input.leverRudderCmd) > 10.0)
        {
            return "Lever command outside -10..10.";
        }
        return string.Empty;
    }

    /// <summary>
    /// Log this instance with its last input and output.
    /// </summary>
    public string print()
    {
        string res = "instance: " + Instance + " status: " + _status + " " + _errorMessage + "\n";
        if (_lastInput != null)
        {
            res += _lastInput.print() + "\n";
            res += _lastOutput.print();
        }
        return res;
    }
}
