//This array2d is indexed from zero. 
using UnityEngine;


public class Array2d {
    private int _n;
    private int _m;
    private double[] _a;

    /// <summary>
    /// The stored array is the caller's array object, so setElement writes are visible to the
    /// caller.
    /// </summary>
    public Array2d(int n, int m, ref double[] a) {
        _n = n;
        _m = m;
        _a = a;
    }

    /** @brief returns element i,j */
    public double getElement(int i, int j) {
        // Storage is row-major: with _m=3, element (1,2) sits at 1*3+2=5. Only upper bounds are
        // checked, and out-of-range reads return 0.
        if (i < _n && j < _m)
            return _a[i * _m + j];
        else return 0;
    }

    /** @brief sets element i,j */
    public bool setElement(int i, int j, double value) {
        // Out-of-range writes change nothing and return false.
        if (i < _n && j < _m) {
            _a[i * _m + j] = value;
            return true;
        } else return false;
    }

    public void print() {
        for (int i = 0; i < _n; i++) {
            for (int j = 0; j < _m; j++) {
            }
        }
    }
}
