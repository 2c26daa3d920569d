/*
 * Maps two lever positions to a forward pitch and a rudder pitch. A constructor fixes the
 * parameter set, either as a numbered preset or as explicit values. leverToPitch scales both
 * levers by 1/10 and applies gains that depend on the sign of each lever. It also reduces forward
 * pitch more as the rudder lever grows, subtracts a coupling term from the rudder pitch and
 * rotates the result by _gamma.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;

/** @brief This class is used to create (E/R - Pitch) allocations via math.
 * 
 * This class is used to create EPC allocations between E and R values in interval [-1,1] 
 * and defined VSP pitch values. E/R pitch value diagrams are defined after a RCP java application.
 */
[Serializable]
public class ElectronicPitchDiagram
{
	public double _fMin;
	public double _fMax;
	public double _rMin;
	public double _rMax;
	public double _redExp;
	public double _redMult;
	public double _cFwd;
	public double _cRev;
	public double _gamma;

    //Constructor
    public ElectronicPitchDiagram(int diagram)
    {
        // Only 2, 3 and 4 select their own preset; 1 and any other number fall through to the
        // default set.
        switch (diagram) {
            case 4:
                _fMin = 1.0;
                _fMax = 1.0;
                _rMin = 0.78;
                _rMax = 0.78;
                _redExp = 2.0;
                _redMult = 0.5;
                _cFwd = 0.0;
                _cRev = 0.0;
                // Presets store _gamma directly as 0, so no degree conversion is needed.
                _gamma = 0.00;
                
                break;

            case 3:
                // schlepptrawl gr pelagisch
                _fMin = 1.0;
                _fMax = 1.0;
                _rMin = 0.85;
                _rMax = 0.85;
                _redExp = 2.0;
                _redMult = 0.9;
                _cFwd = 0.00;
                _cRev = 0.0;
                _gamma = 0.0;
                break;

            case 2:
                // Netzdaten Version 4
                _fMin = 1.0;
                _fMax = 1.0;
                _rMin = 0.73;
                _rMax = 0.73;
                _redExp = 2.0;
                _redMult = 0.8;
                _cFwd = 0.0;
                _cRev = 0.0;
                _gamma = 0.0;
                break;

            case 1: 
                    default : 
                // Netzdaten Version 4
                _fMin = 1.0;
                _fMax = 1.0;
                _rMin = 0.62;
                _rMax = 0.62;
                _redExp = 2.0;
                _redMult = 0.8;
                _cFwd = 0.0;
                _cRev = 0.0;
                _gamma = 0.0;
                break;
        }
        
    }

    public ElectronicPitchDiagram(double Fmin, double Fmax, double Rmin, double Rmax, double redExp, double redMult, double Cfwd, double Crev, double gamma)
    {
        _fMin = Fmin;
        _fMax = Fmax;
        _rMin = Rmin;
        _rMax = Rmax;
        _redExp = redExp;
        _redMult = redMult;
        _cFwd = Cfwd;
        _cRev = Crev;
        // gamma is given in degrees and stored in radians, so 90 becomes about 1.5708.
        _gamma = gamma * Mathf.PI / 180;
    }

	public void leverToPitch(double leverFwd, double leverR, ref double pitchFwd, ref double pitchR)
	{
		// A lever value of 10 becomes 1.0 here.
		leverFwd = leverFwd / 10.0;
		leverR = leverR / 10.0;
		// The gain is _rMin for a non-positive rudder lever and _rMax otherwise. From this,
		// |leverFwd| times _cRev or _cFwd is subtracted before the gain is applied.
		pitchR = ((leverR <= 0.0) ? _rMin : _rMax)
				* (leverR - Mathf.Abs((float)leverFwd) * ((leverFwd <= 0.0) ? _cRev : _cFwd));
		// Worked example with preset 1, levers 10 and 5: scaled to 1.0 and 0.5, the factor is
		// 1-0.8*0.5² = 0.8, so pitchFwd = 0.8 and pitchR = 0.62*0.5 = 0.31.
		pitchFwd = ((leverFwd <= 0.0) ? _fMin : _fMax) * leverFwd * (1 - _redMult * Mathf.Pow(Mathf.Abs((float)leverR), (float)_redExp));

        double temp = pitchFwd;

		// With _gamma = 0 the rotation leaves both values unchanged. The Mathf calls compute in
		// float precision.
		pitchFwd = Mathf.Cos((float)_gamma) * pitchFwd - Mathf.Sin((float)_gamma) * pitchR;
		pitchR = Mathf.Sin((float)_gamma) * temp + Mathf.Cos((float)_gamma) * pitchR;
	}

}
