using UnityEngine;

/// <summary>
/// Static class for one- and two-dimensional piecewise linear interpolation using grid data points
/// </summary>
public static class Interpolation
{
    public enum errorCodes
    {
        noErr,
        unspecErr,
        extrapolationErr,
    };

    /// <summary>
    /// Returns y at x on the line through the two points. Points whose x values coincide within eps
    /// give y0 only if their y values also match, otherwise error 1.
    /// </summary>
    public static double linear1d(double x0, double y0, double x1, double y1, double x, ref int error, double eps)
    {
        double delta = x0 - x1;

        // Compared as float, so eps values below float precision have no effect.
        if (Mathf.Abs((float) delta) <= eps){
            if (Mathf.Abs((float)(y0 - y1)) <= eps){
                error = 0;
                return y0;
            }

            error = 1;
            return 0.0;
        }

        error = 0;

        // Lagrange form: at x = x0 this gives y0, at x = x1 it gives y1.
        return y0 * (x - x1) / delta + y1 * (x - x0) / (-delta);
    }

    /// <summary>
    /// xy holds the pairs interleaved as x0,y0,x1,y1,... and at least two pairs are required.
    /// </summary>
    public static double linear1d(int n, double[] xy, double xb, ref int error, ref double eps)
    {
        if (n < 2)
        {
            error = 1;
            return 0.0;
        }
        error = 0;

        Array1d a = new Array1d(n, xy, 2);
        Array2d b = new Array2d(n, 2, ref xy);

        int num = a.index(xb);
        int num2, num3;

        // Out-of-range inputs extrapolate from the end segment and report error 2.
        if (num < 0)
        {
            num2 = 0;
            num3 = 1;
            error = 2;
        }
        else if (num >= n - 1)
        {
            num2 = n - 2;
            num3 = n - 1;
            error = 2;
        }
        else
        {
            num2 = num;
            num3 = num + 1;
        }
        int errorNew = 0;
        double value = linear1d(b.getElement(num2, 0), b.getElement(num2, 1), b.getElement(num3, 0), b.getElement(num3, 1), xb, ref errorNew, eps);
        
        // Error codes are combined with OR, so 1 and 2 together give 3.
        error |= errorNew;
        return value;
    }

    /// <summary>
    /// z is indexed as an n by m grid. First x is interpolated on the two bracketing y rows, then y
    /// is interpolated between those results.
    /// </summary>
    public static double linear2d(int n, int m, double[] x, double[] y, double[] z, double xb, double yb, ref int error, double eps)
    {
        if (n < 2 || m < 2)
        {
            error = 1;
            return 0.0;
        }
        error = 0;

        Array1d temp = new Array1d(n, x);
        int num = temp.index(xb);
        int num2, num3;

        if (num < 0)
        {
            num2 = 0;
            num3 = 1;
            error = 2;
        }
        else if (num >= n - 1)
        {
            num2 = n - 2;
            num3 = n - 1;
            error = 2;
        }
        else
        {
            num2 = num;
            num3 = num + 1;
        }

        Array1d temp2 = new Array1d(m, y);
        num = temp2.index(yb);
        int num4, num5;

        if (num < 0)
        {
            num4 = 0;
            num5 = 1;
            error = 2;
        }
        else if (num >= m - 1)
        {
            num4 = m - 2;
            num5 = m - 1;
            error = 2;
        }
        else
        {
            num4 = num;
            num5 = num + 1;
        }

        Array2d c = new Array2d(n, m, ref z);
        int errorNew = 0;
        double value = linear1d(temp.getElement(num2), c.getElement(num2, num4), temp.getElement(num3), c.getElement(num3, num4), xb, ref errorNew, eps);
        
        error |= errorNew;
        double value2 = linear1d(temp.getElement(num2), c.getElement(num2, num5), temp.getElement(num3), c.getElement(num3, num5), xb, ref errorNew, eps);
        
        error |= errorNew;
        // The final step interpolates along y between the two values found along x.
        double result = linear1d(temp2.getElement(num4), value, temp2.getElement(num5), value2, yb, ref errorNew, eps);
        error |= errorNew;

        return result;
    }
}
