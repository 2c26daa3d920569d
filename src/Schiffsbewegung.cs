/*
 * Simulates planar ship motion driven by two VSP units, and also defines a small 2-D lookup table
 * type. berechnen is the per-step entry point. rungeKutta advances surge u, sway v and yaw rate r
 * from the stored time to input.Time, adding hullForces and both units' vspForces at each stage,
 * then integrates heading and position. The object keeps this state, the last time stamp and each
 * unit's last input power between calls, so times must not decrease. Table2d stores grid arrays
 * and answers bilinear queries through Interpolation.linear2d.
 */
using System;
using System.IO;
using UnityEngine;

[System.Serializable]
class Schiffsbewegung
{
    //VspSim-Objekte von STB und BB Schrauber
    private VspSim _vspStb;
    private VspSim _vspBb;

    //jeweiliger Input- und Outputobjekt
    [SerializeField]
    private VspInput vspInput1;

    /// <summary>
    /// The last request and reply exchanged with each unit are kept as fields and rebuilt on every
    /// vspForces call. Input1/Output1 belong to the port unit and Input2/Output2 to starboard.
    /// </summary>
    [SerializeField]
    private VspOutput vspOutput1;

    [SerializeField]
    private VspInput vspInput2;

    [SerializeField]
    private VspOutput vspOutput2;

    //diverse Zustandsvariablen des Schiffes
    [SerializeField]
    private double _inputPowerStb;

    /// <summary>
    /// This field and _inputPowerStb hold the input power reported by each unit's previous
    /// calculation; vspForces compares it with the nominal power before the next calculation.
    /// </summary>
    [SerializeField]
    private double _inputPowerBb;

    /// <summary>
    /// Updated only when a step moves forward, so a repeated time stamp leaves it unchanged.
    /// </summary>
    [SerializeField]
    private long _time; //in Millisekunden

    [SerializeField]
    private double _u, _v, _r; //Schiffsgeschwindigkeiten - vorwaerts/seitwaerts/drehrate

    /// <summary>
    /// _psi is the heading in radians, integrated from _r; _x and _y are positions in the frame
    /// that body velocities are rotated into.
    /// </summary>
    [SerializeField]
    private double _x, _y, _psi; //Schiffskoordinaten

    //diverse Schiffsparameter
    private double _rho; //Wasserdichte
    private double _lpp; //Laenge des Schiffes
    private double _beam; //Breite des Schiffes
    private double _draft; //Tiefgang des Schiffes
    private double _S; //benetzte Flae bei Schiffsgeschwindigkeit 0
    private double _alw; //seitliche Lateralflaeche unter Wasser
    private double _m; //Masse des Schiffes
    private double _xg; //x-Koordinate des Schwerpunktes
    private double _mhX; //hydrodynamische Masse in x-Richtung
    private double _mhY; //hydrodynamische Masse in y-Richtung
    private double _xY; //Schwerpunktkoordinate der hydrodynamischen Masse
    private double _imz; //Massentraegheitsmoment des Schiffes um z-Achse
    private double _ihz; //hydrodynamisches Traegheitsmoment um z-Achse

    //eindimensionale Tabellen der Rumpfbeiwerte
    private DoubleTable1d _xFn;
    private DoubleTable1d _xBeta;
    private DoubleTable1d _yBeta;
    private DoubleTable1d _nBeta;
    private DoubleTable1d _xGamma;
    private DoubleTable1d _yGamma;
    private DoubleTable1d _nGamma;

    public Schiffsbewegung(ref ShipData sd, ref VspSimData vsp1, ref VspSimData vsp2)
    {
        // The starboard unit is built from the second data set and driven by the Vsp2 commands;
        // the port unit uses the first data set and the Vsp1 commands.
        _vspStb = new VspSim(ref vsp2);
        _vspBb = new VspSim(ref vsp1);

        //Initialisierung der Zustandsvariablen
        _inputPowerStb = 0.0;
        _inputPowerBb = 0.0;
        _time = 0;
        _u = _v = _r = 0.0;
        _x = _y = _psi = 0.0;

        //Initialisierung der Schiffsparameter
        _rho = sd.rho; //Wasserdichte
        _lpp = sd.lpp; //Laenge des Schiffes
        _beam = sd.beam; //Breite des Schiffes
        _draft = sd.draft; //Tiefgang des Schiffes
        _S = sd.S; //benetzte Flae bei Schiffsgeschwindigkeit 0
        _alw = sd.alw; //seitliche Lateralflaeche unter Wasser
        _m = sd.m; //Masse des Schiffes
        _xg = sd.xg; //x-Koordinate des Schwerpunktes
        _mhX = sd.mhX; //hydrodynamische Masse in x-Richtung
        _mhY = sd.mhY; //hydrodynamische Masse in y-Richtung
        _xY = sd.xY; //Schwerpunktkoordinate der hydrodynamischen Masse
        _ihz = sd.ihz; //hydrodynamisches Traegheitsmoment um z-Achse
        _imz = sd.imz;

        //eindimensionale Tabellen der Rumpfbeiwerte
        _xFn = new DoubleTable1d(sd.xFnX, sd.xFnData);
        // Each table is built from x grid values and matching coefficients taken from sd;
        // hullForces reads them with interpolateLinear.
        _xBeta = new DoubleTable1d(sd.xBetaX, sd.xBetaData);
        _yBeta = new DoubleTable1d(sd.yBetaX, sd.yBetaData);
        _nBeta = new DoubleTable1d(sd.nBetaX, sd.nBetaData);
        _xGamma = new DoubleTable1d(sd.xGammaX, sd.xGammaData);
        _yGamma = new DoubleTable1d(sd.yGammaX, sd.yGammaData);
        _nGamma = new DoubleTable1d(sd.nGammaX, sd.nGammaData);
    }

    /// <summary>
    /// One simulation step: after rungeKutta the six state values are copied out. If the time went
    /// backwards, the previous state is returned unchanged and the thrust fields are not written.
    /// </summary>
    public void berechnen(ref InputSB input, ref OutputSB output)
    {
        rungeKutta(ref input, ref output);

        output.u = _u;
        output.v = _v;
        output.drehrate = _r;
        output.x = _x;
        output.y = _y;
        output.heading = _psi;
    }

    private void rungeKutta(ref InputSB input, ref OutputSB output)
    {
        // Time stamps are in milliseconds, so 0.001 converts the gap to seconds: going from 1000
        // to 1050 gives dt = 0.05 s. A zero gap still runs all four stages, but every increment is
        // multiplied by zero.
        double dt = 0.001 * (input.Time - _time);
        if (dt < 0.0)
        {
            //backward step ==> error
            Debug.Log("No backward step in time allowed.");
            return;
        }
        else if (dt > 0.0)
        {
            _time = input.Time;
        }

        double[] du = new double[4];
        double[] dv = new double[4];
        double[] dr = new double[4];

        // Classic fourth-order Runge-Kutta written as increments: du[0] = f(y)*dt/2 = k1/2, du[1]
        // = f(y+du[0])*dt/2 = k2/2, du[2] = f(y+du[1])*dt = k3 and du[3] = f(y+du[2])*dt = k4. The
        // weights 2, 4, 2, 1 over 6 below therefore give (k1 + 2k2 + 2k3 + k4)/6.
        for (int i = 0; i < 4; i++)
        {
            double dtStep;
            if (i < 2){
                dtStep = 0.5 * dt;
            }
            else
            {
                dtStep = dt;
            }

            double u = _u;
            double v = _v;
            double r = _r;

            if (i > 0)
            {
                u += du[i - 1];
                v += dv[i - 1];
                r += dr[i - 1];
            }

            double fx = 0.0, fy = 0.0, mz = 0.0; //Kraefte, die aufs Schiff wirken

            hullForces(u, v, r, ref fx, ref fy, ref mz);

            //Vsp Stb
            double fxVSP = 0.0, fyVSP = 0.0, mzVSP = 0.0; //Kraefte, die aufs Schiff wirken

            // Every stage passes the step's end time _time to the units. Each call overwrites the
            // thrust outputs, so the output keeps the values from the fourth stage.
            vspForces(_vspStb.Instance, _time, u, v, r, input.RevolutionVsp2, input.PitchDrivingVsp2, input.PitchRudderVsp2, ref fxVSP, ref fyVSP, ref mzVSP, ref output.schubXVsp2, ref output.schubYVsp2);

            fx = fx + fxVSP;
            fy = fy + fyVSP;
            mz = mz + mzVSP;

            //Vsp Bb
            vspForces(_vspBb.Instance, _time, u, v, r, input.RevolutionVsp1, input.PitchDrivingVsp1, input.PitchRudderVsp1, ref fxVSP, ref fyVSP, ref mzVSP, ref output.schubXVsp1, ref output.schubYVsp1);

            // fxVSP, fyVSP and mzVSP were overwritten by the port call, which is why the starboard
            // share was added to the totals first.
            fx = fx + fxVSP;
            fy = fy + fyVSP;
            mz = mz + mzVSP;

            //Bewegungsgleichungen
            double rhs1 = fy - u * r * _m;
            // Together with rhs1, this is the sway force and yaw moment minus the terms u*r*m and
            // u*r*m*xg.
            double rhs2 = mz - u * r * _m * _xg;

            // Sway and yaw are coupled through xghy. dv and dr solve the 2x2 system [mghy xghy;
            // xghy izgz]*[dv/dt dr/dt] = [rhs1 rhs2] by Cramer's rule, with determinant mghy*izgz
            // - xghy^2.
            double xghy = _m * _xg + _mhY * _xY;
            double mghy = _m + _mhY;
            double izgz = _imz + _ihz;

            // Surge is decoupled: the total x-force plus m(v r + xg r^2) is divided by the ship
            // mass plus the added mass in x.
            du[i] = (fx + _m * (v * r + _xg * r * r)) / (_m + _mhX) * dtStep;
            dv[i] = (rhs1 * izgz - rhs2 * xghy) / (mghy * izgz - xghy * xghy) * dtStep;
            dr[i] = (rhs2 * mghy - rhs1 * xghy) / (mghy * izgz - xghy * xghy) * dtStep;
        }

        _u = _u + (2 * du[0] + 4 * du[1] + 2 * du[2] + du[3]) / 6;
        _v = _v + (2 * dv[0] + 4 * dv[1] + 2 * dv[2] + dv[3]) / 6;
        _r = _r + (2 * dr[0] + 4 * dr[1] + 2 * dr[2] + dr[3]) / 6;
        // Heading and position take one explicit step using the already updated _r, _u, _v and
        // _psi; body velocities are rotated by psi into the x/y frame.
        _psi = _psi + _r * dt;
        _x = _x + (_u * Math.Cos(_psi) - _v * Math.Sin(_psi)) * dt;
        _y = _y + (_u * Math.Sin(_psi) + _v * Math.Cos(_psi)) * dt;
    }


    /// <summary>
    /// Setzt alle Zustandsvariablen (Bewegungen) auf 0 zurück
    /// </summary>
    public void resetMovement()
    {
        // Only motion and position are cleared. _time and the stored input powers are kept, so the
        // next step still measures dt from the last time stamp.
        _u = _v = _r = 0.0;
        _x = _y = _psi = 0.0;
    }


    /// <summary>
    /// Returns 1, -1 or 0; NaN gives 0 because both comparisons are false.
    /// </summary>
    private double sign(double x)
    {
        if (x > 0.0) { return 1.0; }
        if (x < 0.0) { return -1.0; }

        return 0.0;
    }

    /// <summary>
    /// Berechnet ungefaehre Kraefte, die aufs Schiff wirken
    /// </summary>
    /// <param name="u">Geschwindigkeit vorwaerts</param>
    /// <param name="v">Geschwindigkeit seitwaerts</param>
    /// <param name="r">Drehrate</param>
    /// <param name="fx">x-Kraefte</param>
    /// <param name="fy">y-Kraefte</param>
    /// <param name="mz">Moment um die z-Achse</param>
    private void hullForces(double u, double v, double r, ref double fx, ref double fy, ref double mz)
    {
        // Coefficients come from tables keyed by the Froude number u/sqrt(9.81*lpp), the drift
        // angle beta = atan2(-v, u) and the turning angle gamma = atan2(r*lpp/2, speed). For
        // example, u = 5, v = 0, r = 0 gives beta = 0 and gamma = 0. At rest Math.Atan2(0, 0)
        // returns 0, so both angles read the table entry at 0.
        double velosquare = u * u + v * v;

        double frn = u / Math.Sqrt(9.81 * _lpp);
        double beta = Math.Atan2(-v, u);
        double gamma = Math.Atan2(r * _lpp / 2, Math.Sqrt(velosquare));

        // Forces scale as rho/2 * area * squared speed * coefficient. The resistance term uses the
        // wetted area S and u^2; the beta and gamma terms use the lateral area alw.
        fx = _rho / 2 * _S * u * u * _xFn.interpolateLinear(frn);

        double xBeta = _rho / 2 * _alw * velosquare * _xBeta.interpolateLinear(beta);
        // The gamma terms add (r*lpp/2)^2, the squared speed at the bow from rotation, so turning
        // with no forward speed still gives a nonzero scale factor.
        double xGamma = _rho / 2 * _alw * (velosquare + Math.Pow((r * _lpp / 2), 2)) * _xGamma.interpolateLinear(gamma);

        fx = fx + (xBeta + xGamma);

        double yBeta = _rho / 2 * _alw * velosquare * _yBeta.interpolateLinear(beta);
        double yGamma = _rho / 2 * _alw * (velosquare + Math.Pow((r * _lpp / 2), 2)) * _yGamma.interpolateLinear(gamma);

        fy = yBeta + yGamma;

        // The yaw moments use the same forms multiplied by lpp as the lever length.
        double nBeta = _rho / 2 * _alw * velosquare * _lpp * _nBeta.interpolateLinear(beta);
        double nGamma = _rho / 2 * _alw * (velosquare + Math.Pow((r * _lpp / 2), 2)) * _lpp * _nGamma.interpolateLinear(gamma);

        mz = nBeta + nGamma;

    }

    /// <summary>
    /// Berechnung der VSP-Kraefte fuer einen Inputvektor
    /// </summary>
    public void vspForces(int instance, long time, double u, double v, double r, double revolutionVSP, double pitchFwdVSP, double pitchRudderVSP, ref double fx, ref double fy, ref double mz, ref double thrstX, ref double thrstY)
    {

        // instance 0 selects the starboard fields and any other value the port fields; apart from
        // that the two branches are the same.
        if (instance == 0)
        { //Steuerbordschrauber
            vspInput2 = new VspInput();
            vspInput2.instance = instance;
            vspInput2.time = time;
            // As coded, a revolution command of 1.0 becomes 12.5, and lever commands are
            // multiplied by 10, so 0.5 becomes 5.
            vspInput2.engineRevolutions = revolutionVSP * 750.0 / 60.0;
            vspInput2.leverForwardCmd = pitchFwdVSP * 10.0;
            vspInput2.leverRudderCmd = pitchRudderVSP * 10.0;
            vspInput2.engineNominalPower = 3000000.00; // 3 MW
            vspInput2.engineStatus = 1;
            // shipSpeed takes six motion components, of which only surge, sway and yaw are filled;
            // indices 2 to 4 stay zero for planar motion.
            vspInput2.shipSpeed[0] = u;
            vspInput2.shipSpeed[1] = v;
            vspInput2.shipSpeed[2] = 0.0;
            vspInput2.shipSpeed[3] = 0.0;
            vspInput2.shipSpeed[4] = 0.0;
            vspInput2.shipSpeed[5] = r;

            vspOutput2 = new VspOutput();

            // The unit is switched off (engineStatus 0) for this call when the input power from
            // its previous call exceeded the nominal 3 MW.
            if (_inputPowerStb > vspInput2.engineNominalPower)
            {
                vspInput2.engineStatus = 0;
            }

            _vspStb.calculateForce(ref vspInput2, ref vspOutput2);

            // A failed calculation only logs a message; the forces are still read from vspOutput2
            // as returned.
            if (_vspStb.getStatus() != VspSim.returnValues.noError)
            {
                Debug.Log("Fehler bei Berechnung der Kräfte: " + _vspStb.getErrorMessage());
            }

            _inputPowerStb = vspOutput2.inputPower;
            // Only ship-frame force components 0, 1 and 5 are used; the reported thrust is scaled
            // by 0.000005, so 200000 becomes 1.0.
            fx = vspOutput2.forcesShip[0];
            fy = vspOutput2.forcesShip[1];
            mz = vspOutput2.forcesShip[5];
            thrstX = vspOutput2.thrust[0] * 0.000005;
            thrstY = vspOutput2.thrust[1] * 0.000005;
        }
        else
        { //Backbordschrauber
            vspInput1 = new VspInput();
            vspInput1.instance = instance;
            vspInput1.time = time;
            vspInput1.engineRevolutions = revolutionVSP * 750.0 / 60.0;
            vspInput1.leverForwardCmd = pitchFwdVSP * 10.0;
            vspInput1.leverRudderCmd = pitchRudderVSP * 10.0;
            vspInput1.engineNominalPower = 3000000.00; // 3 MW
            vspInput1.engineStatus = 1;
            vspInput1.shipSpeed[0] = u;
            vspInput1.shipSpeed[1] = v;
            vspInput1.shipSpeed[2] = 0.0;
            vspInput1.shipSpeed[3] = 0.0;
            vspInput1.shipSpeed[4] = 0.0;
            vspInput1.shipSpeed[5] = r;

            vspOutput1 = new VspOutput();

            if (_inputPowerBb > vspInput1.engineNominalPower)
            {
                vspInput1.engineStatus = 0;
            }

            _vspBb.calculateForce(ref vspInput1, ref vspOutput1);

            if (_vspBb.getStatus() != VspSim.returnValues.noError)
            {
                Debug.Log("Fehler bei Berechnung der Kräfte: " + _vspBb.getErrorMessage());
            }

            _inputPowerBb = vspOutput1.inputPower;
            fx = vspOutput1.forcesShip[0];
            fy = vspOutput1.forcesShip[1];
            mz = vspOutput1.forcesShip[5];
            thrstX = vspOutput1.thrust[0] * 0.000005;
            thrstY = vspOutput1.thrust[1] * 0.000005;
        }
    }

    /// <summary>
    /// Liest einen Integer-Wert (mit Rauchzeichen-Kommentar) aus dem übergebenen Dateistream aus.
    /// </summary>
    private int readInt(ref StreamReader sr)
    {
        // Everything before the first '#' is parsed, so "12 # count" yields 12, because integer
        // parsing allows surrounding spaces.
        string line = sr.ReadLine();
        string[] values = line.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);

        return Convert.ToInt32(values[0]);
    }

    /// <summary>
    /// Liest einen Array (mit Rauchzeichen-Kommentar) aus dem übergebenen Dateistream aus.
    /// </summary>
    private double[] readArray(ref StreamReader sr, int size)
    {
        // Reads exactly one line and splits it on spaces. The first size tokens are converted
        // using the current culture's number format, and fewer than size tokens throw.
        double[] array = new double[size];

        string line = sr.ReadLine();
        string[] values = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < size; i++)
        {
            array[i] = Convert.ToDouble(values[i]);
        }

        return array;

    }


    /// <summary>
    /// Ausgabe aller intern berechneten Zwischenwerte und emfangenen Inputwerte
    /// </summary>
    public string printValues()
    {
        // Builds the same report that writeToFile writes: the VSP dumps first, then the state, the
        // ship parameters and the seven coefficient tables.
        string value = string.Empty;

        value += "Vsp starboard: " + _vspStb.print() + "\n";
        value += "Vsp backboard: " + _vspBb.print() + "\n";

        value += "inputpower Starboard: " + _inputPowerStb + "\n";
        value += "inputpower backboard: " + _inputPowerBb + "\n";
        value += "time: " + _time + "\n";

        value += "Speeds: u: " + _u + " v: " + _v + " r: " + _r + "\n";
        value += "Position: x: " + _x + " y: " + _y + " psi: " + _psi + "\n";

        value += "Wasserdichte: " + _rho + "\n";
        value += "Länge zw. Loten: " + _lpp + "\n";
        value += "größte Breite: " + _beam + "\n";
        value += "Tiefgang: " + _draft + "\n";
        value += "benetzte Fläche bei Geschw. 0: " + _S + "\n";
        value += "Lateralfläche unter Wasser: " + _alw + "\n";
        value += "Masse: " + _m + "\n";
        value += "Schwerpunktkoordinate in x - Richtung: " + _xg + "\n";
        value += "hydrodynamische Masse in x - Richtung: " + _mhX + "\n";
        value += "hydrodynamische Masse in y - Richtung: " + _mhY + "\n";
        value += "Schwerpunktkoordiante der hydrodynam.Masse in x - Richtung: " + _xY + "\n";
        value += "Massenträgheitsmoment um die z-Achse: " + _imz + "\n";
        value += "hydrodynamisches Trägheitsmoment um die z - Achse: " + _ihz + "\n";

        value += "xFn: " + _xFn.toString();
        value += "_xBeta: " + _xBeta.toString();
        value += "yBeta: " + _yBeta.toString();
        value += "nBeta: " + _nBeta.toString();
        value += "xGamma: " + _xGamma.toString();
        value += "yGamma: " + _yGamma.toString();
        value += "nGamma: " + _nGamma.toString();

        return value;

    }

    /// <summary>
    /// Schreibt alle intern berechneten Zwischenwerte und emfangenen Inputwerte in Datei
    /// </summary>
    public void writeToFile(string fileName)
    {
        // The StreamWriter creates or overwrites fileName; the unit dumps and table strings are
        // written without an added line break.
        StreamWriter sw = new StreamWriter(fileName);

        sw.Write("Vsp starboard: " + _vspStb.print());
        sw.Write("Vsp backboard: " + _vspBb.print());

        sw.WriteLine("inputpower Starboard: " + _inputPowerStb);
        sw.WriteLine("inputpower backboard: " + _inputPowerBb);
        sw.WriteLine("time: " + _time);

        sw.WriteLine("Speeds: u: " + _u + " v: " + _v + " r: " + _r);
        sw.WriteLine("Position: x: " + _x + " y: " + _y + " psi: " + _psi);

        sw.WriteLine("Wasserdichte: " + _rho);
        sw.WriteLine("Länge zw. Loten: " + _lpp);
        sw.WriteLine("größte Breite: " + _beam);
        sw.WriteLine("Tiefgang: " + _draft);
        sw.WriteLine("benetzte Fläche bei Geschw. 0: " + _S);
        sw.WriteLine("Lateralfläche unter Wasser: " + _alw);
        sw.WriteLine("Masse: " + _m);
        sw.WriteLine("Schwerpunktkoordinate in x - Richtung: " + _xg);
        sw.WriteLine("hydrodynamische Masse in x - Richtung: " + _mhX);
        sw.WriteLine("hydrodynamische Masse in y - Richtung: " + _mhY);
        sw.WriteLine("Schwerpunktkoordiante der hydrodynam.Masse in x - Richtung: " + _xY);
        sw.WriteLine("Massenträgheitsmoment um die z-Achse: " + _imz);
        sw.WriteLine("hydrodynamisches Trägheitsmoment um die z - Achse: " + _ihz);

        sw.Write("xFn: " + _xFn.toString());
        sw.Write("_xBeta: " + _xBeta.toString());
        sw.Write("yBeta: " + _yBeta.toString());
        sw.Write("nBeta: " + _nBeta.toString());
        sw.Write("xGamma: " + _xGamma.toString());
        sw.Write("yGamma: " + _yGamma.toString());
        sw.Write("nGamma: " + _nGamma.toString());


        sw.Close();
    }
}

/// <summary>
/// Tabelle für zweidimmensionale Werte
/// Ermöglicht eindimensionale Streams sowie zweidimensionale Tabelle der Schiffsdaten
/// </summary>
[System.Serializable]
public class Table2d
{
    [SerializeField]
    private int _n;
    [SerializeField]
    private int _m;
    [SerializeField]
    private double[] _datX;
    [SerializeField]
    private double[] _datY;
    [SerializeField]
    private double[] _datZ;

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    /// Bildet die Tabelle als Null Elemente Tabelle ab
    [SerializeField]
    public Table2d()
    {
        _n = 0;
        _m = 0;
        _datX = null;
        _datY = null;
        _datZ = null;
    }

    /// <summary>
    /// Konstruktor zur Erstellung einer Tabelle/Vektor von Werten
    /// </summary>
    public Table2d(int n, int m, double[] x, double[] y, double[] z)
    {
        // Each array is kept only when its length matches: x needs n entries, y needs m and z
        // needs n*m, so a 3 by 4 grid needs 12.
        _n = n;
        _m = m;

        if (n == x.Length)
        {
            _datX = x;
        }

        if (m == y.Length)
        {
            _datY = y;
        }

        if (m * n == z.Length)
        {
            _datZ = z;
        }
    }

    /// <summary>
    /// Copy-Konstruktor
    /// </summary>
    public Table2d(ref Table2d t)
    {
        // Size and arrays come from t through copy_; a null array in t leaves the matching field
        // null.
        copy_(ref t);
    }


    /// <summary>
    /// Kopiert Variablen von Objekt t
    /// </summary>
    private void copy_(ref Table2d t)
    {
        _n = t._n;
        _m = t._m;

        if (t._datX != null)
        {
            _datX = new double[_n];
            _datX = t._datX;
        }

        if (t._datY != null)
        {
            _datY = new double[_m];
            _datY = t._datY;
        }

        if (t._datZ != null)
        {
            _datZ = new double[_m * _n];
            _datZ = t._datZ;
        }
    }

    /// <summary>
    /// Destruktor
    /// </summary>
    ~Table2d()
    {
        delete_();
    }

    /// <summary>
    /// Löscht alle Einträge
    /// </summary>
    private void delete_()
    {
        if (_datX != null)
        {
            _datX = null;
        }

        if (_datY != null)
        {
            _datY = null;
        }

        if (_datZ != null)
        {
            _datZ = null;
        }

        _n = 0;
        _m = 0;
    }


    /// <summary>
    /// Zweidimensionale Interpolation eines Wertes cn ein Arbiträren Punkt
    /// </summary>
    public double evaluate(double x, double y)
    {
        // An empty table, or one whose arrays did not match its size, evaluates to 0.
        if (_n < 1 || _m < 1 || _datX == null || _datY == null || _datZ == null) {
            return 0.0;
        }

        //Error vairable
        int _error = 0;

        // eps is 0, so only grid points that are equal after the float cast count as degenerate.
        // The extrapolation flag in _error is discarded, so points outside the grid return
        // linearly extrapolated values.
        return Interpolation.linear2d(_n, _m, _datX, _datY, _datZ, x, y, ref _error, 0.0);
    }


    /// <summary>
    /// Debug-Funktion zur Ausgabe der Werte
    /// </summary>
    public string print()
    {
        string value = "\n DatX : ";

        // A null array prints as nothing after its label.
        for (int i = 0; _datX != null && i < _datX.Length; i++) { value += _datX[i] + " "; }

        value += "\n DatY: ";
        for (int i = 0; _datY != null && i < _datY.Length; i++) { value += _datY[i] + " "; }

        value += "\n DatZ: ";
        for (int i = 0; _datZ != null && i < _datZ.Length; i++) { value += _datZ[i] + " "; }

        return value;
    }
}
