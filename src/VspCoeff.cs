/*
 * Evaluates an aerodynamic coefficient as a series in st and beta powers and str harmonics,
 * weighting each term by the next entry of a 396-value array.
 */
using UnityEngine;

/// <summary>
/// Coefficient for aerodynamic force of a certein ship state
/// </summary>
public class VspCoeff
{
    private double[] _coeff;

    /// <summary>
    /// constructor.
    /// </summary>
    public VspCoeff(double[] array)
    {
        // 396 terms: 6 with st power 0, then for st powers 1–5 three at beta power 0 and fifteen
        // at each beta power 1–5.
        if (array.Length == 396)
        {
            _coeff = array;
        }
        else
        {
            Debug.Log("VspCoeff wrong array size.");
        }
    }

    public double evaluateC(double beta, double str, double st)
    {
        const double degToRad = System.Math.PI / 180.0;
        str *= degToRad;
        // st is scaled to a fraction, so 50 becomes 0.5 before its powers are taken.
        st *= 0.01;
        beta *= degToRad;
		
		double val = 0;
		int i = 0;
		for (int levSt = 0; levSt <= 5; levSt++)
		{
            double powST = System.Math.Pow(st, levSt);
			for (int levBeta = 0; levBeta <= 5; levBeta++)
			{
                double powBeta = System.Math.Pow(beta, levBeta);
				val += powST * powBeta * _coeff[i++];
				if (levSt > 0)
				{
					for (int harm = 1; harm <= 7; harm++)
					{
						// At beta power 0 only the first harmonic is used, which keeps the index i
						// in step with the array layout.
						if (levBeta > 0 || harm <= 1)
						{
							val += powST * powBeta * System.Math.Sin(harm * str) * _coeff[i++];
							val += powST * powBeta * System.Math.Cos(harm * str) * _coeff[i++];
						}
					}
				}
			}
		}
        return val;
    }
}
