using UnityEngine;

/** @brief A Range to iterate through an array or a matrix.
 *
 * There is a lower bound and an upper bound. It can be iterated from _a to _b. For creating fancy Arrays.
    */
public class Range {

    private int _a; //!< lower range bound.
    private int _b; //!< upper range bound.

    /** @brief Constructor, which creates a Range from _a to _b. Both values need to be positive.*/
    public Range(int a, int b) {
        // If the bounds are invalid, only a log is written and _a and _b stay at 0, giving the
        // range (0,0).
        if (a <= b) {
            if (a >= 0 && b >= 0) {
                _a = a;
                _b = b;
            } else return;
        } else {
            Debug.Log("Fehler bei Erstellung einer Range. 1.Wert ist größer als der 2.");
        }
    }

    /** @brief Returns _a*/
    public int lower() {
        return _a;
    }

    /** @brief Returns _b*/
    public int upper() {
        return _b;
    }

    /** @brief Returns true if both ranges are equal. */
    public bool equals(ref Range r) {
        // Two ranges count as equal only when both bounds match, so vectors of the same length
        // with different offsets are not equal.
        return (_a == r._a && _b == r._b);
    }

    /** @brief Returns range as string. */
    public string toString() {
        string content = string.Empty;
        content += "_a:  " + _a + ",\n";
        content += "_b:  " + _b;
        return content;
    }
}
