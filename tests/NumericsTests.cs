/*
 * Exercises the numeric helpers used by the models: sorted one-dimensional tables with linear and
 * natural-spline interpolation, offset-indexed dense vectors, strided and two-dimensional arrays,
 * and the interleaved-pair and grid interpolation routines with their error codes. It also covers
 * the two-dimensional table, the lever-to-pitch diagram and the VSP coefficient layout. Each
 * expectation is worked out by hand from small data, often a polynomial that linear or bilinear
 * interpolation reproduces exactly. Vec builds vectors whose first index is not zero, so index
 * arithmetic is checked along with the values.
 */
using System;
using Xunit;

public class NumericsTests
{
    private static DoubleDenseVector Vec(int lower, params double[] values)
    {
        // Indices run from lower to lower + n - 1, so Vec(3, five values) covers 3..7.
        Range r = new Range(lower, lower + values.Length - 1);
        DoubleDenseVector v = new DoubleDenseVector(ref r);
        for (int i = 0; i < values.Length; i++) v.setValue(lower + i, values[i]);
        return v;
    }

    [Fact]
    public void DoubleTable1d_InsertKeepsRowsSortedByX()
    {
        DoubleTable1d t = new DoubleTable1d();
        t.insert(5, 50);
        t.insert(1, 10); // front
        t.insert(3, 30); // middle
        t.insert(7, 70); // end
        t.insert(3, 31); // equal x goes after the existing 3
        // Rows print in x order as [x: …, data: …] with a newline each, so the string shows both
        // the sort and where the duplicate 3 landed.
        Assert.Equal(" [x: 1, data: 10] \n [x: 3, data: 30] \n [x: 3, data: 31] \n [x: 5, data: 50] \n [x: 7, data: 70] \n", t.toString());
    }

    [Fact]
    public void DoubleTable1d_InterpolateLinear_InsideExtrapolatedAndSmallTables()
    {
        // An empty table gives 0, and a single row gives its value at any x.
        Assert.Equal(0, new DoubleTable1d().interpolateLinear(1), 12);
        Assert.Equal(4, new DoubleTable1d(new double[] { 2 }, new double[] { 4 }).interpolateLinear(9), 12);

        DoubleTable1d two = new DoubleTable1d(new double[] { 0, 2 }, new double[] { 0, 4 });
        // Through (0,0) and (2,4) the slope is 2, giving 2 at x = 1, 6 at x = 3 and -2 at x = -1.
        Assert.Equal(2, two.interpolateLinear(1), 12);
        Assert.Equal(6, two.interpolateLinear(3), 12);
        Assert.Equal(-2, two.interpolateLinear(-1), 12);
        // Two rows at the same x give 0 rather than either stored value.
        Assert.Equal(0, new DoubleTable1d(new double[] { 1, 1 }, new double[] { 3, 5 }).interpolateLinear(1), 12);

        DoubleTable1d t = new DoubleTable1d(new double[] { 0, 1, 3, 4 }, new double[] { 0, 2, 6, 4 });
        // x = 2 lies between (1,2) and (3,6), giving 2 + 1·2 = 4. The first segment has slope 2,
        // so x = -1 gives -2. The last segment runs from (3,6) to (4,4) with slope -2, so x = 5
        // gives 2.
        Assert.Equal(4, t.interpolateLinear(2), 12);
        Assert.Equal(2, t.interpolateLinear(1), 12);   // on a knot
        Assert.Equal(-2, t.interpolateLinear(-1), 12); // first segment extended
        Assert.Equal(2, t.interpolateLinear(5), 12);   // last segment extended
    }

    [Fact]
    public void DoubleTable1d_InterpolateSpline_MatchesHandComputedSplineAndRebuildsAfterInsert()
    {
        DoubleTable1d t = new DoubleTable1d();
        t.insert(0, 0);
        t.insert(2, 0);
        t.insert(1, 1);
        // Natural spline through (0,0),(1,1),(2,0): c1 = -1.5, b0 = 1.5, d0 = -0.5.
        Assert.Equal(1, t.interpolateSpline(1), 12);
        // On [0,1] the spline is 1.5x - 0.5x³, which at 0.5 is 0.75 - 0.0625 = 0.6875; the
        // symmetric data give the same value at 1.5.
        Assert.Equal(0.6875, t.interpolateSpline(0.5), 12);
        Assert.Equal(0.6875, t.interpolateSpline(1.5), 12);
        // Outside the knots the spline follows its end tangent: slope 1.5 at 0 gives -1.5 at -1,
        // and slope -1.5 at 2 gives -1.5 at 3.
        Assert.Equal(-1.5, t.interpolateSpline(-1), 12);
        Assert.Equal(-1.5, t.interpolateSpline(3), 12);

        // Adding (3,1) must rebuild it: c1 = -2, c2 = 2 gives 0.75, 0.5, 0.25 at the midpoints.
        t.insert(3, 1);
        Assert.Equal(0.75, t.interpolateSpline(0.5), 12);
        Assert.Equal(0.5, t.interpolateSpline(1.5), 12);
        Assert.Equal(0.25, t.interpolateSpline(2.5), 12);
        Assert.Equal(1, t.interpolateSpline(3), 12);
    }

    [Fact]
    public void NaturalCubicSpline_FromOffsetVectors_IsSmoothNaturalAndLinearOutside()
    {
        double[] xs = { 0, 1, 3, 4, 7 };
        double[] ys = { 1, 2, 0, 3, 1 };
        // Both vectors start at index 3, so the spline must read its knots through the offset
        // rather than from index 0.
        DoubleDenseVector x = Vec(3, xs), y = Vec(3, ys);
        NaturalCubicSpline s = new NaturalCubicSpline(ref x, ref y);
        const double e = 1e-6;
        // d2 is the central difference of the first derivative with step 1e-6, an estimate of the
        // second derivative.
        Func<double, double> d2 = p => (s.evaluateDerivative(p + e) - s.evaluateDerivative(p - e)) / (2 * e);

        for (int i = 0; i < xs.Length; i++) Assert.Equal(ys[i], s.evaluate(xs[i]), 10);
        // Equal left and right slopes at each inner knot, to 4 digits, show that the pieces join
        // smoothly.
        for (int i = 1; i < xs.Length - 1; i++)
            Assert.Equal(s.evaluateDerivative(xs[i] - e), s.evaluateDerivative(xs[i] + e), 4);
        // Probed 2e-6 inside each end, the second derivative is near zero, which is the natural
        // end condition.
        Assert.Equal(0, d2(xs[0] + 2 * e), 3);
        Assert.Equal(0, d2(xs[4] - 2 * e), 3);

        double slope0 = s.evaluateDerivative(0), slope7 = s.evaluateDerivative(7);
        // A nonzero end slope keeps the next check from passing because of a flat line.
        Assert.NotEqual(0, slope0, 3);
        // Linear extension from the end knots: s(-2) = 1 + (-2 - 0)·slope0 and s(10) = 1 + (10 -
        // 7)·slope7.
        Assert.Equal(1 - 2 * slope0, s.evaluate(-2), 10);
        Assert.Equal(1 + 3 * slope7, s.evaluate(10), 10);
        Assert.Equal(0, s.evaluateDerivative(-0.1), 12);
        Assert.Equal(0, s.evaluateDerivative(7.1), 12);
    }

    [Fact]
    public void DoubleDenseVector_OffsetRangesSubvectorsAndOperators()
    {
        DoubleDenseVector v = Vec(3, 1, 2, 3, 4, 5);
        Assert.Equal(5, v.length());
        // maxIndex is the last index, 7, not the length; getValue outside 3..7 gives 0.
        Assert.Equal(7, v.maxIndex());
        Assert.Equal(1, v.getValue(3), 12);
        Assert.Equal(0, v.getValue(2), 12);

        Range r = new Range(4, 6);
        // The subvector keeps the parent's indices, so range 4..6 holds 2, 3 and 4 at indices 4 to
        // 6.
        DoubleDenseVector sub = v.getSmallerVector(ref r);
        Assert.Equal(6, sub.maxIndex());
        Assert.Equal(2, sub.getValue(4), 12);
        Assert.Equal(4, sub.getValue(6), 12);
        Range one = new Range(4, 4);
        // A one-element range gives null instead of a vector.
        Assert.Null(v.getSmallerVector(ref one));

        DoubleDenseVector w = Vec(3, 5, 4, 3, 2, 1);
        DoubleDenseVector sum = v + w, diff = v - w;
        Assert.Equal(6, sum.getValue(3), 12);
        Assert.Equal(6, sum.getValue(7), 12);
        Assert.Equal(-4, diff.getValue(3), 12);
        Assert.Equal(4, diff.getValue(7), 12);
        // Dot product: 1·5 + 2·4 + 3·3 + 4·2 + 5·1 = 35.
        Assert.Equal(35, v * w, 12);

        DoubleDenseVector other = Vec(0, 1, 2, 3, 4, 5); // same length, other offset
        // Vectors must share their index range, not just their length: sum and difference give
        // null and the dot product gives 0.
        Assert.Null(v + other);
        Assert.Null(v - other);
        Assert.Equal(0, v * other, 12);

        // A reversed range collapses to 0..0.
        Range bad = new Range(5, 2);
        Assert.Equal(0, bad.lower());
        Assert.Equal(0, bad.upper());
    }

    [Fact]
    public void DoubleDenseVector_IndexBisectsAscendingAndDescending()
    {
        DoubleDenseVector asc = Vec(0, 0, 1, 2, 3, 4, 5);
        // index returns the lower index of the bracketing pair, so 2.5, between the values at
        // indices 2 and 3, gives 2.
        Assert.Equal(2, DoubleDenseVector.index(ref asc, 2.5, 0, 5));
        Assert.Equal(0, DoubleDenseVector.index(ref asc, 0.5, 0, 5));
        Assert.Equal(4, DoubleDenseVector.index(ref asc, 4.9, 0, 5));
        Assert.Equal(2, DoubleDenseVector.index(ref asc, 3, 0, 5)); // knot: left bracket

        DoubleDenseVector desc = Vec(0, 10, 8, 6, 4, 2);
        // For descending data the bounds are passed high index first; 5 lies between 6 at index 2
        // and 4 at index 3, so the result is 2.
        Assert.Equal(2, DoubleDenseVector.index(ref desc, 5, 4, 0));
        Assert.Equal(0, DoubleDenseVector.index(ref desc, 9, 4, 0));
        Assert.Equal(3, DoubleDenseVector.index(ref desc, 3, 4, 0));
    }

    [Fact]
    public void Array1dIndexAndArray2dBounds()
    {
        Array1d a = new Array1d(3, new double[] { 1, 2, 3 });
        // Below the first value index gives -1; at or beyond the last value it gives the last
        // index, 2.
        Assert.Equal(-1, a.index(0.5));
        Assert.Equal(0, a.index(1));
        Assert.Equal(1, a.index(2.5));
        Assert.Equal(2, a.index(3));
        Assert.Equal(2, a.index(9));

        double[] xy = { 1, 100, 2, -100, 3, 100 };
        // Stride 2 reads every second entry, so the x values 1, 2, 3 come out of the interleaved
        // array.
        Array1d strided = new Array1d(3, xy, 2);
        Assert.Equal(2, strided.getElement(1), 12);
        Assert.Equal(1, strided.index(2.5));

        // Row-major 3 by 2, so element (1,1) is xy[1·2 + 1] = -100; any row or column out of range
        // reads 0.
        Array2d m = new Array2d(3, 2, ref xy);
        Assert.Equal(-100, m.getElement(1, 1), 12);
        Assert.Equal(0, m.getElement(3, 0), 12);
        Assert.Equal(0, m.getElement(0, 2), 12);
    }

    [Fact]
    public void Interpolation_Linear1d_InterleavedPairsAndErrors()
    {
        double[] xy = { 0, 0, 1, 2, 3, 6, 4, 4 };
        double eps = 1e-9;
        int err = -1;
        // With pairs (0,0),(1,2),(3,6),(4,4), x = 2 gives 4 with err 0. Outside the range the end
        // segments are extended and err becomes 2. A single pair yields 0 with err 1.
        Assert.Equal(4, Interpolation.linear1d(4, xy, 2, ref err, ref eps), 12);
        Assert.Equal(0, err);
        Assert.Equal(-2, Interpolation.linear1d(4, xy, -1, ref err, ref eps), 12);
        Assert.Equal(2, err);
        Assert.Equal(2, Interpolation.linear1d(4, xy, 5, ref err, ref eps), 12);
        Assert.Equal(2, err);
        Assert.Equal(0, Interpolation.linear1d(1, xy, 0.5, ref err, ref eps), 12);
        Assert.Equal(1, err);

        // Extrapolating onto a segment with coinciding x and different y: 2 | 1.
        double[] dup = { 0, 0, 1, 2, 1, 3 };
        Interpolation.linear1d(3, dup, 2, ref err, ref eps);
        Assert.Equal(3, err);

        Assert.Equal(5, Interpolation.linear1d(1, 5, 1, 5, 3, ref err, 1e-6), 12);
        Assert.Equal(0, err);
        Assert.Equal(0, Interpolation.linear1d(1, 5, 1, 6, 3, ref err, 1e-6), 12);
        Assert.Equal(1, err);
    }

    [Fact]
    public void Interpolation_Linear2d_GridInsideAndExtrapolation()
    {
        // z = 1 + 2x + 3y + xy is reproduced exactly by bilinear interpolation and its extension.
        double[] x = { 0, 1, 3 }, y = { 0, 2 };
        double[] z = new double[6];
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 2; j++) z[i * 2 + j] = 1 + 2 * x[i] + 3 * y[j] + x[i] * y[j];
        int err = -1;
        // At (2,1) the result is 1 + 4 + 3 + 2 = 10. At (4,1), with x beyond 3, the extension
        // still reproduces 1 + 8 + 3 + 4 = 16 and err is 2.
        Assert.Equal(1 + 4 + 3 + 2, Interpolation.linear2d(3, 2, x, y, z, 2, 1, ref err, 0), 12);
        Assert.Equal(0, err);
        Assert.Equal(1 + 8 + 3 + 4, Interpolation.linear2d(3, 2, x, y, z, 4, 1, ref err, 0), 12);
        Assert.Equal(2, err);
        Assert.Equal(1 + 1 - 3 - 0.5, Interpolation.linear2d(3, 2, x, y, z, 0.5, -1, ref err, 0), 12);
        Assert.Equal(2, err);
        // A grid with a single x point gives 0 and err 1.
        Assert.Equal(0, Interpolation.linear2d(1, 2, x, y, z, 0.5, 1, ref err, 0), 12);
        Assert.Equal(1, err);
    }

    [Fact]
    public void Table2d_EmptyIsZeroAndGridIsBilinear()
    {
        Assert.Equal(0, new Table2d().evaluate(1, 1), 12);
        // z(x,y) = 10x + y + 4xy on x = {0,1,2}, y = {0,2}, rows along x.
        Table2d t = new Table2d(3, 2, new double[] { 0, 1, 2 }, new double[] { 0, 2 }, new double[] { 0, 2, 10, 20, 20, 38 });
        // At (0.25,1.5) the result is 2.5 + 1.5 + 1.5 = 5.5, and at (1.5,0.5) it is 15 + 0.5 + 3 =
        // 18.5.
        Assert.Equal(2.5 + 1.5 + 1.5, t.evaluate(0.25, 1.5), 12);
        Assert.Equal(15 + 0.5 + 3, t.evaluate(1.5, 0.5), 12);
    }

    [Fact]
    public void ElectronicPitchDiagram1_LeverToPitch()
    {
        ElectronicPitchDiagram d = new ElectronicPitchDiagram(1);
        double f = 0, r = 0;
        // Levers run from -10 to 10; full forward gives pitch 1 and full rudder gives 0.62.
        d.leverToPitch(10, 0, ref f, ref r);
        Assert.Equal(1, f, 5);
        Assert.Equal(0, r, 5);
        d.leverToPitch(0, 10, ref f, ref r);
        Assert.Equal(0, f, 5);
        Assert.Equal(0.62, r, 5);
        // With both levers full, the forward pitch drops to 0.2 while the rudder stays at 0.62.
        // Half rudder the other way, -5, gives half of -0.62.
        d.leverToPitch(10, 10, ref f, ref r);
        Assert.Equal(0.2, f, 5);
        Assert.Equal(0.62, r, 5);
        d.leverToPitch(-10, -5, ref f, ref r);
        Assert.Equal(-0.8, f, 5);
        Assert.Equal(-0.31, r, 5);
    }

    [Fact]
    public void ElectronicPitchDiagram_CustomParameters_PickSignBranchesAndRotateByGammaDegrees()
    {
        ElectronicPitchDiagram d = new ElectronicPitchDiagram(0.5, 1, 0.3, 0.6, 2, 0.8, 0.1, 0.2, 0);
        double f = 0, r = 0;
        // The rudder result follows the lever's sign. Lever 5 becomes 0.5, reduced by 0.1 and
        // scaled by 0.6. Lever -5 becomes -0.5, reduced by 0.2 and scaled by 0.3.
        d.leverToPitch(10, 5, ref f, ref r);
        Assert.Equal(0.8, f, 5);
        Assert.Equal(0.6 * (0.5 - 0.1), r, 5);
        d.leverToPitch(-10, -5, ref f, ref r);
        Assert.Equal(-0.4, f, 5);
        Assert.Equal(0.3 * (-0.5 - 0.2), r, 5);

        // The last argument, 30, rotates the pitch vector by 30°. Forward 1 becomes (cos 30°, sin
        // 30°) = (0.866, 0.5). Rudder 0.5 becomes (-0.5·sin 30°, 0.5·cos 30°) = (-0.25, 0.433).
        ElectronicPitchDiagram g = new ElectronicPitchDiagram(1, 1, 0.5, 0.5, 2, 0.8, 0, 0, 30);
        g.leverToPitch(10, 0, ref f, ref r);
        Assert.Equal(Math.Cos(Math.PI / 6), f, 5);
        Assert.Equal(0.5, r, 5);
        g.leverToPitch(0, 10, ref f, ref r);
        Assert.Equal(-0.25, f, 5);
        Assert.Equal(0.5 * Math.Cos(Math.PI / 6), r, 5);
    }

    [Fact]
    public void VspCoeff_EvaluateC_IndexLayout()
    {
        // Sets one of the 396 coefficients to 1, so evaluateC returns only that term's basis
        // function.
        Func<int, double> only = k =>
        {
            double[] c = new double[396];
            c[k] = 1;
            return new VspCoeff(c).evaluateC(30, 60, 50);
        };
        // The call's 30 and 60 become radians, π/6 and π/3, and its 50 becomes 0.5.
        double beta = Math.PI / 6, str = Math.PI / 3, st = 0.5;
        // Term 0 is the constant, term 1 is beta, terms 7 and 8 are st·sin and st·cos of str, and
        // term 84 is st².
        Assert.Equal(1, only(0), 12);
        Assert.Equal(beta, only(1), 12);
        Assert.Equal(st * Math.Sin(str), only(7), 12);
        Assert.Equal(st * Math.Cos(str), only(8), 12);
        Assert.Equal(st * st, only(84), 12);
    }
}
