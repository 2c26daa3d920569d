/**
* C# class providing the functionality of an IML++ (C++) <a href="http://math.nist.gov/iml++/"> (Iterative Methods Library)</a> DenseVector.
* This class enables vector operations for a defined vector class.
*/
using System.Collections.Generic;
using UnityEngine;

public class DoubleDenseVector {

    private List<double> _data; //!< Vector containing the double values

    private int _offset; //!< Range to offset by (DenseVector(n) is offset by 0).
    #region Constructor
    /** @brief This constructor creates an empty vector.*/
    public DoubleDenseVector(int n) {
        // The vector holds n zeros with offset 0. For n=0, Range(0,-1) is rejected and the range
        // stays (0,0), so this gives one element.
        Range range = new Range(0, n - 1);
        _offset = range.lower();

        int size = range.upper() - range.lower() + 1;

        _data = new List<double>(size);

        for (int i = range.lower(); i < range.lower() + size; i++) {
            _data.Add(0);
        }
    }


    /** @brief This constructor creates an DoubleDenseVector object with an offset*/
    public DoubleDenseVector(ref Range r) {
        _offset = r.lower();

        int size = r.upper() - r.lower() + 1;

        _data = new List<double>(size);

        for (int i = r.lower(); i < r.lower() + size; i++) {
            _data.Add(0);
        }

    }
    #endregion

    /** @brief Returns vector value located at index i.*/
    public double getValue(int i) {
        // Only a too-small index is checked here; an index past the end throws from the List.
        if ((i - _offset) >= 0) {
            return _data[i - _offset];
        } else {
            Debug.Log("Fehler in Methode getValue. Wert konnte nicht abgerufen werden.");
            return 0;
        }
    }

    /** @brief Sets vector value located at index i. */
    public void setValue(int i, double value) {
        if ((i - _offset) >= 0) {
            _data[i - _offset] = value;
        } else {
            Debug.Log("Fehler in Methode setValue. Wert konnte nicht eingefügt werden.");
            return;
        }
    }

    /** @brief returns a smaller vector defined by Range r. */
    public DoubleDenseVector getSmallerVector(ref Range r) {
        // A range with a single element (lower == upper) returns null.
        if (r.lower() < r.upper()) {
            DoubleDenseVector newVector = new DoubleDenseVector(r.upper() - r.lower() + 1);
            // The new vector is addressed with the same indices as this one. For example, for
            // range (2,5), getValue(2) is the first element.
            newVector.setOffset(r.lower());
            for (int i = r.lower(); i <= r.upper(); i++) {
                newVector.setValue(i, getValue(i));
            }

            return newVector;
        } else {
            return null;
        }
    }

    /** @brief Sets an offset for index counting in the vector.*/
    public void setOffset(int o) {
        _offset = o;
    }

    /** @brief Returns the length (#vector elements) of a vector. */
    public int length() {
        return _data.Count;
    }

    /** @brief Returns the maximal index (by mathematical definition) of the vector.*/
    public int maxIndex() {
        return this.length() + _offset - 1;
    }

    /** @brief Returns a range containing the vector.
    Example: A vector containing 5 entries with no offset would return a range(_a,_b) = (0,4).
    A vector containing 5 entries with an offset of 3 would return a range(_a,_b) = (3,7).*/
    public Range getRange() {
        return new Range(_offset, maxIndex());
    }


    /** @brief Subtracts a number from the whole vector. */
    private void minus(double d) {
        for (int i = _offset; i <= maxIndex(); i++) {
            setValue(i, getValue(i) - d);
        }
    }

    /** @brief Multiplies a number from the vector. */
    private void times(double d) {
        for (int i = _offset; i <= maxIndex(); i++) {
            setValue(i, getValue(i) * d);
        }
    }

    /**
* @brief Divides the whole vector by a number.
* 
* If the vector is divided by zero, it returns without changing the vector.
*/
    private void divided(double d) {
        if (d == 0) {
            return;
        }
        for (int i = _offset; i <= maxIndex(); i++) {
            setValue(i, getValue(i) / d);
        }
    }

    /** @brief Returns the index of the smallest value in a vector.*/
    private int argMin(DoubleDenseVector v) {
        Range r = v.getRange();
        int index = r.lower();
        double min = v.getValue(index);

        for (int i = index; i <= r.upper(); i++) {
            // Uses <= so that the last index holding the minimum wins when values are tied.
            if (v.getValue(i) <= min) {
                min = v.getValue(i);
                index = i;
            }
        }
        return index;
    }

    /** @brief Returns L2 Norm (Euclidean Norm) of vector v. */
    private double normL2(DoubleDenseVector v) {
        return System.Math.Sqrt(v * v);
    }

    /** @brief Returns vector as string. */
    public string toString() {
        Range r = getRange();
        string content = string.Empty;
        for (int i = r.lower(); i <= r.upper(); i++) {
            content += " " + getValue(i) + ",";
        }
        return content;
    }

    #region Static methods
    /** @brief 
     * 
     * @param min unterer Index. Default: 0.
     * @param max oberer Index. Default: vec.length-1
     * */
    static public int index(ref DoubleDenseVector vec, double x, int min, int max) {
        // Bisection over a monotonic vector. If max < min, the bounds are swapped and the sign is
        // flipped so that descending data also works. The result is the lower bracket index of the
        // interval containing x.
        int sign = +1;
        int a = min;
        int b = max;
        if (b < a) {
            b = min;
            a = max;
            sign = -1;
        }
        while (b - a > 1) {
            int m = (a + b) / 2;
            if (sign * x > sign * vec.getValue(m))
                a = m;
            else
                b = m;
        }
        if (a < b) return a;
        return b;
    }
    #endregion

    #region Operators
    static public DoubleDenseVector operator -(DoubleDenseVector a, DoubleDenseVector b) {
        Range r = a.getRange();
        Range s = b.getRange();
        // Operands must have identical index ranges; otherwise the result is null.
        if (r.equals(ref s)) {
            DoubleDenseVector c = new DoubleDenseVector(ref r);
            for (int i = r.lower(); i <= r.upper(); i++) {
                c.setValue(i, a.getValue(i) - b.getValue(i));
            }
            return c;
        } else return null;
    }

    static public DoubleDenseVector operator +(DoubleDenseVector a, DoubleDenseVector b) {
        Range r = a.getRange();
        Range s = b.getRange();
        if (r.equals(ref s)) {
            DoubleDenseVector c = new DoubleDenseVector(ref r);
            for (int i = r.lower(); i <= r.upper(); i++) {
                c.setValue(i, a.getValue(i) + b.getValue(i));
            }
            return c;
        } else return null;
    }

    static public double operator *(DoubleDenseVector a, DoubleDenseVector b) {
        Range r = a.getRange();
        Range s = b.getRange();
        double c = 0;
        if (r.equals(ref s)) {
            for (int i = r.lower(); i <= r.upper(); i++) {
                c += a.getValue(i) * b.getValue(i);
            }
            return c;
        } else return c;
    }

    static public DoubleDenseVector operator *(double x, DoubleDenseVector v) {
        // Scales v in place and returns the same instance, so the caller's vector changes.
        v.times(x);
        return v;
    }
    #endregion
}
