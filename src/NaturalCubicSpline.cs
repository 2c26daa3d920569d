/*
 * Natural cubic spline through tabulated points. The constructor copies x and y into zero-based
 * vectors. init then solves for the second-order coefficients c with zero curvature at both ends
 * and derives b and d for each interval. evaluate combines a, b, c and d with Horner's scheme, and
 * outside the table it continues linearly along the end slope given by evaluateDerivative. The
 * coefficients must exist before evaluate or evaluateDerivative is called; the default constructor
 * leaves every vector null.
 */
using System;
using UnityEngine;

/// <summary>
/// Natürlicher kubischer Spline zum interpolieren von Kurven.
/// 
/// Methoden:
/// - evaluate(): Interpolieren von Werten, die NICHT in der Tabelle enthalten sind
/// - evaluateDerivative(): Ableitung Interpol. Werten
/// </summary>
public class NaturalCubicSpline {
    /// <summary>
    /// Knot abscissas, zero-based; the piece on interval j is a_j + b_j t + c_j t^2 + d_j t^3 with
    /// t = x - x_j.
    /// </summary>
    public DoubleDenseVector _x;
    public DoubleDenseVector _a;
    public DoubleDenseVector _b;
    public DoubleDenseVector _c;
    public DoubleDenseVector _d;

    /// <summary>
    /// Standartkonstruktor
    /// </summary>
    public NaturalCubicSpline(){
        _x = _a = _b = _c = _d = null;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="x">Vektor mit x-Werten</param>
    /// <param name="y">Vektor mit y-Werten</param>
    public NaturalCubicSpline(ref DoubleDenseVector x, ref DoubleDenseVector y)
    {
        int n = 0;
        int minIndex = 0;

        Range rangeX = x.getRange();
        Range rangeY = y.getRange();

        // Both inputs must share the same index range. On a mismatch, or with fewer than one
        // point, the constructor returns early and creates no vector.
        if (rangeX.equals(ref rangeY))
        {
            n = x.length();
            minIndex = rangeX.lower();
        }
        else
        {
            Debug.Log("Fehler bei der Erstellung eines NaturalCubicSpline, die beiden Vektoren sind nicht gleich lang.");
            return;
        }

        if (n < 1)
        {
            Debug.Log("Fehler bei der Erstellung eines NaturalCubicSpline, Länge der Vektoren zu klein");
            return;
        }

        Range rangeA = new Range(0, n - 1);
        Range rangeXNew = new Range(0, n - 1);
        _a = new DoubleDenseVector(ref rangeA);
        _x = new DoubleDenseVector(ref rangeXNew);

        for(int i = 0; i < n; i++)
        {
            // Shifting by minIndex re-bases the data to index 0, which init and evaluate rely on.
            _x.setValue(i, x.getValue(i + minIndex));
            _a.setValue(i, y.getValue(i + minIndex));
        }

        init();
    }

    /// <summary>
    /// Copy-Konstruktor
    /// </summary>
    /// <param name="n">Zu kopierender Spline</param>
    public NaturalCubicSpline(ref NaturalCubicSpline n)
    {
        _x = n._x;
        _a = n._a;
        _b = n._b;
        _c = n._c;
        _d = n._d;
    }

    /// <summary>
    /// Methode zur Berechnung der Intepolationskoeffizienten
    /// </summary>
    private void init()
    {
        // Here n counts intervals, not points: four knots give n = 3, with h_0..h_2 and c_0..c_3.
        int n = _x.length() - 1;
        Range range = new Range(0, n - 1);
        DoubleDenseVector h = new DoubleDenseVector(ref range);
        
        //Abstand xj-x(j-1)
        for (int j = 0; j <= n - 1; j++)
            h.setValue(j, _x.getValue(j + 1) - _x.getValue(j));
            
        
        //c wird für die gesamte Break-Tabelle berechnet
        range = new Range(0, n);
        // Starting every c at zero sets the natural boundary c_0 = c_n = 0, which the n >= 2 paths
        // below never overwrite.
        _c = new DoubleDenseVector(ref range);
        for (int j = 0; j <= n; j++)
            _c.setValue(j, 0.0);

        // With one knot the spline is the constant a_0. With two knots it is the straight line of
        // slope (a_1 - a_0)/h_0, so c and d are single zeros.
        if (n < 2)
        {
            //Höchstens 2 Datenpunkte
            range = new Range(0, 0);
            _c = new DoubleDenseVector(ref range);
            _c.setValue(0, 0.0);
            range = new Range(0, 0);
            _d = new DoubleDenseVector(ref range);
            _d.setValue(0, 0.0);
            range = new Range(0, 0);
            _b = new DoubleDenseVector(ref range);

            if (n == 1) {
                _b.setValue(0, (_a.getValue(1) - _a.getValue(0)) / h.getValue(0));
            }
            else {
                _b.setValue(0, 0.0);
            }
        }
        else
        {
            //Berechnung von c
            if (n == 2)
            {
                //Nur ein Punkt in Break-Tabelle
                _c.setValue(1, 3.0 / (2 * (_x.getValue(2) - _x.getValue(0))) * ((_a.getValue(2) - _a.getValue(1)) / h.getValue(1) - (_a.getValue(1) - _a.getValue(0)) / h.getValue(0)));
            }
            else
            {
                //Genrelles lineares Gleichungssystem
                range = new Range(1, n - 1);
                // For interior knots 1..n-1 the continuity conditions give h_{j-1} c_{j-1} +
                // 2(h_{j-1}+h_j) c_j + h_j c_{j+1} = 3(slope_j - slope_{j-1}). diag holds the
                // middle coefficients and b holds the right-hand side.
                DoubleDenseVector diag = new DoubleDenseVector(ref range);
                range = new Range(1, n - 1);
                DoubleDenseVector b = new DoubleDenseVector(ref range);

                for (int j = 1; j <= n - 1; j++)
                {
                    diag.setValue(j, 2 * (h.getValue(j - 1) + h.getValue(j)));
                    b.setValue(j, 3 * ((_a.getValue(j + 1) - _a.getValue(j)) / h.getValue(j) - (_a.getValue(j) - _a.getValue(j - 1)) / h.getValue(j - 1)));
                }
                
                //Zerlegung des Tridiagonal-Gleichungssystems
                range = new Range(1, n - 1);
                DoubleDenseVector l = new DoubleDenseVector(ref range); //Untere Hauptdiagonale
                range = new Range(1, n - 2);
                DoubleDenseVector m = new DoubleDenseVector(ref range); //Obere Hauptdiagonale
                
                // Tridiagonal factorisation without pivoting: l_j is the reduced pivot, equal to
                // diag_j minus h_{j-1} m_{j-1}, and m_j = h_j / l_j is the normalised upper entry.
                l.setValue(1, diag.getValue(1));
                m.setValue(1, h.getValue(1) / l.getValue(1));

                for (int j = 2; j <= n - 2; j++)
                {
                    l.setValue(j, diag.getValue(j) - h.getValue(j - 1) * m.getValue(j - 1));
                    m.setValue(j, h.getValue(j) / l.getValue(j));
                }

                // The last pivot is computed outside the loop because m has no entry n-1.
                l.setValue(n - 1, diag.getValue(n - 1) - h.getValue(n - 2) * m.getValue(n - 2));

                //Vorwärtssubstitution
                range = new Range(1, n - 1);
                DoubleDenseVector z = new DoubleDenseVector(ref range);
                range = new Range(1, n - 1);
                DoubleDenseVector q = new DoubleDenseVector(ref range);

                // q_j = z_j / l_j solves the lower system. So c_{n-1} equals q_{n-1}, and back
                // substitution c_j = q_j - m_j c_{j+1} fills in the rest.
                z.setValue(1, b.getValue(1));
                q.setValue(1, z.getValue(1) / l.getValue(1));

                for (int j = 2; j <= n - 1; j++)
                {
                    z.setValue(j, b.getValue(j) - m.getValue(j - 1) * z.getValue(j - 1));
                    q.setValue(j, z.getValue(j) / l.getValue(j));
                }

                _c.setValue(n - 1, q.getValue(n - 1));

                //Rückwärtssubstitution
                for (int j = n - 2; j >= 1; j--)
                    _c.setValue(j, q.getValue(j) - m.getValue(j) * _c.getValue(j + 1));
            }

            //Berechnung von Breaks und Koefficienten
            range = new Range(0, n - 1);
            _b = new DoubleDenseVector(ref range);
            range = new Range(0, n - 1);
            _d = new DoubleDenseVector(ref range);

            // Worked case: knots (0,0), (1,1), (2,0) give n = 2 and c_1 = 3/(2*2) * (-1 - 1) =
            // -1.5. Then b_0 = 1 - (1/3)(-1.5) = 1.5, d_0 = -0.5, b_1 = -1 - (1/3)(-3) = 0 and d_1
            // = 0.5. The pieces reach 1 at x = 1 and 0 at x = 2.
            for (int j = 0; j <= n - 1; j++){
                _b.setValue(j, (_a.getValue(j + 1) - _a.getValue(j)) / h.getValue(j) - h.getValue(j) / 3 * (_c.getValue(j + 1) + 2 * _c.getValue(j)));
                _d.setValue(j, (_c.getValue(j + 1) - _c.getValue(j)) / (3 * h.getValue(j)));
            }
        }
    }

    /// <summary>
    /// Berechnung eines Wertes für einen Eingabewert x
    /// </summary>
    /// <param name="x">x-Wert an Stelle x</param>
    /// <returns>y-Wert an Stelle x</returns>
    public double evaluate(double x) {
        int n = _x.maxIndex();
        int j = DoubleDenseVector.index(ref _x, x, 0, _x.maxIndex());

        // Below the first knot the value follows the tangent at x_0, so the curve continues
        // without a jump in value or slope.
        if (x < _x.getValue(0)) {
            double derivative = evaluateDerivative(_x.getValue(0));
            x -= _x.getValue(0);

            return _a.getValue(0) + derivative * x;
        }
        
        if (x <= _x.getValue(n)) {
            x -= _x.getValue(j);

            return _a.getValue(j) + (_b.getValue(j) + (_c.getValue(j) + _d.getValue(j) * x) * x) * x;
        }

        // Above the last knot the tangent at x_n is used in the same way.
        double v = evaluateDerivative(_x.getValue(n));
        x -= _x.getValue(n);

        return _a.getValue(n) + v * x;
    }

    /// <summary>
    /// Berechnung der ersten Ableitung für einen Eingabewert x.
    /// Kann nur für Eingabewerte innerhalb des Spline-Wertebereichs benutzt werden.
    /// Wird für den Errechnungswerte außerhalb berechnet so wird 0 returned
    /// </summary>
    /// <param name="x">x-Wert</param>
    public double evaluateDerivative(double x) {
        // Inputs outside [x_0, x_n] log a message and return 0; within this class evaluate calls
        // it only at the two end knots.
        if (_x.getValue(0) <= x && x <= _x.getValue(_x.maxIndex())) {
            int n = DoubleDenseVector.index(ref _x, x, 0, _x.maxIndex());
            x -= _x.getValue(n);

            // Derivative of the cubic piece, b + 2c t + 3d t^2, again in Horner form.
            return _b.getValue(n) + (2 * _c.getValue(n) + 3 * _d.getValue(n) * x) * x;
        }

        Debug.Log("Fehler in Methode evaluateDerivative");
        return 0.0;
    }


    public string toString()
    {
        string value = "Natural Cubic Spline: \n";

        value += "_x : " + _x.toString() + "\n";
        value += "_a: " + _a.toString() + "\n";
        value += "_b: " + _b.toString() + "\n";
        value += "_c: " + _c.toString() + "\n";
        value += "_d: " + _d.toString() + "\n";

        return value;
    }
} 
