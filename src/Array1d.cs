//This array1d is indexed from zero. 

public class Array1d {
    private int _n;
    private int _stride;
    private double[] _a;

    /// <summary>
    /// The caller's array is used directly; element i is a[i * stride], so stride 2 reads every
    /// second value of an interleaved array.
    /// </summary>
    public Array1d(int n, double[] a, int stride) {
        _n = n;
        _a = a;
        _stride = stride;
    }

    public Array1d(int n, double[] a) : this(n, a, 1) {
    }

    /** @brief returns element i */
    public double getElement(int i) {
        return _a[i * _stride];
    }

    /** @brief returns i with a[i] <= x < a[i+1]: -1 below the first element, n-1 from the last on. */
    public int index(double x) {
        if (x < getElement(0))
            return -1;
        for (int i = 1; i < _n; i++) {
            if (x < getElement(i))
                return i - 1;
        }
        return _n - 1;
    }
}
