using System.Diagnostics;
using System;
using UnityEngine;

/** @brief Array with 2 double columns, that stores a measured table with minimum 1 value (x[i], data[i]) in each row.
 * 
 * For e.g. linear interpolation between fixed points.
*/
public class DoubleTable1d {
    private int _size; //!< Describes total number of rows.
    private double[,] _tableData; //!< Data array with number of rows, 2 columns.
    private NaturalCubicSpline _spline; //!< If interpolateSpline() is called, the data points are converted to a NaturalCubicSpline and stored here to avoid conversion on each call.
    private bool _splineValid; //!< Describes validity of _spline. spline has to be updated when new values were added to the data list.

    #region Constructor
    /** @brief This constructor creates an empty table (size == 0).*/
    public DoubleTable1d() {
        _size = 0;
        _tableData = new double[0, 2];
        _spline = null;
        _splineValid = false;
    }

    /** @brief This constructor creates an empty table (size == n) with _size == n, _tableData[n,2] and with all entries in double[n][0] = 0 and double[n][1] = 0. */
    public DoubleTable1d(int n) {
        _size = n;
        _tableData = new double[n, 2];
        _spline = null;
        _splineValid = false;
    }

    /** @brief This constructor creates a filled table (size == n) with _size == n, _tableData[n][2] = a. */
    public DoubleTable1d(int n, double[,] a) {
        _size = n;
        _tableData = a;
        _spline = null;
        _splineValid = false;
    }

    /** @brief This constructor creates a table with list<double> x as first column and list<double> data as second column with size == x.size() == data.size(). */
    public DoubleTable1d(double[] x, double[] data) {
        int length = x.Length;
        // If the lengths differ, the fields are left unset and _tableData stays null.
        if (length == data.Length) {
            _size = length;
            _tableData = new double[length, 2];
            _spline = null;
            _splineValid = false;
            for (int i = 0; i < length; i++) {
                _tableData[i, 0] = x[i];
                _tableData[i, 1] = data[i];
            }
        }
    }

    /** @brief This constructor is used to copy a whole DoubleTable1d t into this.*/
    public DoubleTable1d(ref DoubleTable1d t) {
        _size = t._size;
        // This copy shares the same array as t, so inserting into one table does not change the
        // other. It replaces its own array on insert.
        _tableData = t._tableData;
        _spline = t._spline;
        _splineValid = t._splineValid;
    }

    /** @brief This method is used to copy a whole DoubleTable1d t into this.*/
    public DoubleTable1d copy(ref DoubleTable1d t) {
        // Only the table array is shared, not copied. The spline is deep-copied, and if the source
        // has none, an empty spline is created in its place.
        if (this != t) {
            _size = t._size;
            _tableData = t._tableData;
            _splineValid = t._splineValid;
            if (_spline != null) _spline = null;
            if (t._spline != null) _spline = new NaturalCubicSpline(ref t._spline);
            else _spline = new NaturalCubicSpline();
        }
        return this;
    }
    #endregion

    /** @brief simples Sortierverfahren. Sortierte einsetzung einer neuen Zahl. Iteriert mit Laufzeit O(_size).
     * 
     * @return Gibt den absoluten Index zurueck, an welchem x eingefuegt werden muss.
    */
    public int index(double x) {
        for (int i = 0; i < _size; i++) {
            // Returns the first row whose x is strictly greater than the given x, so an equal x is
            // inserted after the existing entries. For example, with x column {1,3,5} and x=3 the
            // result is 2.
            if (_tableData[i, 0] > x) return i;
        }
        return _size;
    }

    public double indexDouble(double x) {
        for (int i = 0; i < _size; i++) {
            if (_tableData[i, 0] > x) return _tableData[i, 0];
        }
        // When no row's x is greater, the row count is returned and not an x value.
        return _size;
    }
    /** @brief neue Zahl a_new an Index index einfuegen. Schreibt oberen Objektzeiger auf Index + 1 und den der folgenden Zahlen um einen hoeher. */
    public void insert(double x, double data) { //assuming x already is strictly monotonous ascending
                                                //add a new tableRow to the table.
        _splineValid = false;


        if (_size == 0) {
            _tableData = new double[1, 2];
            _tableData[0, 0] = x;
            _tableData[0, 1] = data;
            _size = 1;
            return;
        }

        double[,] newtable = _tableData;
        int index = this.index(x);
        if (index == _size) {
            _tableData = new double[_size + 1, 2];
            for (int j = 0; j < _size; j++) {
                _tableData[j, 0] = newtable[j, 0];
                _tableData[j, 1] = newtable[j, 1];
            }
            _tableData[_size, 0] = x;
            _tableData[_size, 1] = data;
            ++_size;
        } else if (index == 0) {
            _tableData = new double[_size + 1, 2];
            _tableData[0, 0] = x;
            _tableData[0, 1] = data;
            for (int j = 0; j < _size; j++) {
                _tableData[j + 1, 0] = newtable[j, 0];
                _tableData[j + 1, 1] = newtable[j, 1];
            }
            ++_size;
        } else {
            _tableData = new double[_size + 1, 2];

            for (int j = 0; j < index; j++) {
                _tableData[j, 0] = newtable[j, 0];
                _tableData[j, 1] = newtable[j, 1];
            }

            _tableData[index, 0] = x;
            _tableData[index, 1] = data;

            for (int j = index + 1; j < _size + 1; j++) {
                _tableData[j, 0] = newtable[j - 1, 0];
                _tableData[j, 1] = newtable[j - 1, 1];
            }
            ++_size;
        }
    }
    
    /** @brief interpolate using linear interpolation.
     * 
     * The first column has to be strictly monotonous increasing, the second one containing the corresponding y-Values.
     * 
     * @return returns the corresponding y-Value of the function of the interpolated x.
     * */
    public double interpolateLinear(double x) {
        if (_size <= 0) {
            UnityEngine.Debug.Log("Error : Cannot interpolate linear if no data is in list.");
            return 0;
        }

        int index = this.index(x);

        //index == 0 also gilt noch, wenn es nur einen Wetz gibt.

        if (_size == 1) {
            return _tableData[0, 1];
        }
        else if (_size == 2) {
            double x1, x2;
            double data1, data2;
            x1 = _tableData[0, 0];
            data1 = _tableData[0, 1];
            x2 = _tableData[1, 0];
            data2 = _tableData[1, 1];

            // Duplicate x values would make the division by zero, so 0 is returned instead.
            if (x2 == x1) return 0;
            // Values outside [x1, x2] are extrapolated along the line through the two points. For
            // example, with points (0,0) and (2,4), x=3 gives 6.
            return ((data1 * (x2 - x)) + (data2 * (x - x1))) / (x2 - x1);
        } else {
            double x1, x2;
            double data1, data2;

            // x < x1
            if (index == 0) {
                x1 = _tableData[0, 0];
                data1 = _tableData[0, 1];
                x2 = _tableData[1, 0];
                data2 = _tableData[1, 1];
            }
            // x zwischen xN-1 xN
            else if (index == _size) {
                x1 = _tableData[_size - 2, 0];
                data1 = _tableData[_size - 2, 1];
                x2 = _tableData[_size - 1, 0];
                data2 = _tableData[_size - 1, 1];
            }
            // defaultfall
            else {
                x1 = _tableData[index - 1, 0];
                data1 = _tableData[index - 1, 1];
                x2 = _tableData[index, 0];
                data2 = _tableData[index, 1];
            }

            if (x2 == x1) return 0;
            return ((data1 * (x2 - x)) + (data2 * (x - x1))) / (x2 - x1);
        }
    }

    /// <summary>
    /// The spline is rebuilt lazily, only after an insert has invalidated it. An empty table has no
    /// spline, so it gives 0 as interpolateLinear does.
    /// </summary>
    public double interpolateSpline(double x) {
        if (_size <= 0) {
            UnityEngine.Debug.Log("Error : Cannot interpolate spline if no data is in list.");
            return 0;
        }
        if (!_splineValid) update();
        return _spline.evaluate(x);
    }

    public NaturalCubicSpline toSpline() {
        // With fewer than three points the result is null, even if a spline was cached earlier.
        if (_size >= 3) {
            update();
            return _spline;
        }
        else return null;
    }

    /** @brief Interne Methode: Wenn spline nicht gueltig, generiere spline aus Tabellendaten. */
    private void update() {
        if (!_splineValid) {
            int n = _size;
            if (n >= 1) {
                //calculate sizes from double arrays
                DoubleDenseVector x = new DoubleDenseVector(n);
                DoubleDenseVector y = new DoubleDenseVector(n);
                for (int i = 0; i <= n - 1; i++) {
                    x.setValue(i, _tableData[i, 0]);
                    y.setValue(i, _tableData[i, 1]);
                }
                if (_spline != null) _spline = null;
                _spline = new NaturalCubicSpline(ref x, ref y);
                _splineValid = true;
            }
        }
    }

    public string toString() {
        string content = string.Empty;
        for (int i = 0; i < _size; i++) {
            content += " [x: " + _tableData[i, 0] + ", data: " + _tableData[i, 1] + "] \n";
        }
        return content;
    }
}
