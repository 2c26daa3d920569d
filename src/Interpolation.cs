/*
 * Piecewise linear interpolation over grid tables: a two-point Lagrange step, a 1-D lookup over n
 * points and a 2-D bilinear lookup over an n by m grid. The table forms find the bracketing
 * interval through Array1d.index. When the point lies outside the grid they clamp to the first or
 * last interval. They report the outcome through an error int that combines errorCodes values with
 * bitwise OR.
 */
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
    /// Evaluates the line through (x0,y0) and (x1,y1) in Lagrange form; for example x0=0, y0=1,
    /// x1=2, y1=5, x=1 gives delta=-2 and 1*(-1)/(-2) + 5*1/2 = 3. Points closer than eps in x
    /// count as one point: equal y returns y0, otherwise the result is unspecErr and 0.
    /// </summary>
    public static double linear1d(double x0, double y0, double x1, double y1, double x, ref int error, double eps)
    {
        double delta = x0 - x1;

        // The difference is cast to float before the comparison, so eps is checked at single
        // precision.
        if (Mathf.Abs((float) delta) <= eps){
            if (Mathf.Abs((float)(y0 - y1)) <= eps){
                error = (int)errorCodes.noErr;
                return y0;
            }

            error = (int)errorCodes.unspecErr;
            return 0.0;
        }

        error = (int)errorCodes.noErr;

        return y0 * (x - x1) / delta + y1 * (x - x0) / (-delta);
    }

    public static double linear1d(int n, double[] xy, double xb, ref int error, ref double eps)
    {
        if (n < 2)
        {
            error = (int)errorCodes.unspecErr;
            return 0.0;
        }
        error = (int)errorCodes.noErr;

        Array1d a = new Array1d(n, xy, 2);
        Array2d b = new Array2d(n, 2, ref xy);

        int index = a.index(xb);
        int lower, upper;

        // Outside the grid the end interval is used, so the result is a linear extrapolation
        // flagged with extrapolationErr.
        if (index < 0)
        {
            lower = 0;
            upper = 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else if (index >= n - 1)
        {
            lower = n - 2;
            upper = n - 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else
        {
            lower = index;
            upper = index + 1;
        }
        int errorNew = (int)errorCodes.noErr;
        double value = linear1d(b.getElement(lower, 0), b.getElement(lower, 1), b.getElement(upper, 0), b.getElement(upper, 1), xb, ref errorNew, eps);
        
        // With noErr=0, unspecErr=1 and extrapolationErr=2, OR-ing can yield 3 when an
        // extrapolated segment is also degenerate.
        error |= errorNew;
        return value;
    }

    public static double linear2d(int n, int m, double[] x, double[] y, double[] z, double xb, double yb, ref int error, double eps)
    {
        if (n < 2 || m < 2)
        {
            error = (int)errorCodes.unspecErr;
            return 0.0;
        }
        error = (int)errorCodes.noErr;

        Array1d xGrid = new Array1d(n, x);
        int index = xGrid.index(xb);
        int xLower, xUpper;

        if (index < 0)
        {
            xLower = 0;
            xUpper = 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else if (index >= n - 1)
        {
            xLower = n - 2;
            xUpper = n - 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else
        {
            xLower = index;
            xUpper = index + 1;
        }

        Array1d yGrid = new Array1d(m, y);
        index = yGrid.index(yb);
        int yLower, yUpper;

        if (index < 0)
        {
            yLower = 0;
            yUpper = 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else if (index >= m - 1)
        {
            yLower = m - 2;
            yUpper = m - 1;
            error = (int)errorCodes.extrapolationErr;
        }
        else
        {
            yLower = index;
            yUpper = index + 1;
        }

        Array2d c = new Array2d(n, m, ref z);
        int errorNew = (int)errorCodes.noErr;
        // Interpolates along x on the two bracketing y rows first, then blends those two results
        // along y. Each linear1d call overwrites errorNew on every path, so its earlier value
        // never carries over.
        double value = linear1d(xGrid.getElement(xLower), c.getElement(xLower, yLower), xGrid.getElement(xUpper), c.getElement(xUpper, yLower), xb, ref errorNew, eps);
        
        error |= errorNew;
        double value2 = linear1d(xGrid.getElement(xLower), c.getElement(xLower, yUpper), xGrid.getElement(xUpper), c.getElement(xUpper, yUpper), xb, ref errorNew, eps);
        
        error |= errorNew;
        double result = linear1d(yGrid.getElement(yLower), value, yGrid.getElement(yUpper), value2, yb, ref errorNew, eps);
        error |= errorNew;

        return result;
    }
}
