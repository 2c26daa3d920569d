using System;

/// <summary>
/// Hull data of the ship for Schiffsbewegung. The defaults are one working twin-VSP ship of 30 m:
/// resistance against motion ahead and astern (over Froude number), a side force against drift and a
/// yaw moment against turning (over the drift and turning angles, -pi..pi).
/// </summary>
[System.Serializable]
public class ShipData
{
    public double rho = 1025;       // Wasserdichte
    public double lpp = 30;         // Laenge des Schiffes
    public double beam = 10;        // Breite des Schiffes
    public double draft = 4;        // Tiefgang des Schiffes
    public double S = 400;          // benetzte Flaeche
    public double alw = 120;        // seitliche Lateralflaeche unter Wasser
    public double m = 500000;       // Masse des Schiffes
    public double xg = 0;           // x-Koordinate des Schwerpunktes
    public double mhX = 50000;      // hydrodynamische Masse in x-Richtung
    public double mhY = 250000;     // hydrodynamische Masse in y-Richtung
    public double xY = 0;           // Schwerpunktkoordinate der hydrodynamischen Masse
    public double imz = 28000000;   // Massentraegheitsmoment um die z-Achse
    public double ihz = 14000000;   // hydrodynamisches Traegheitsmoment um die z-Achse

    // Resistance coefficient over Froude number: against the motion, ahead and astern.
    public double[] xFnX = { -1, -0.05, 0.05, 1 };
    public double[] xFnData = { 0.01, 0.01, -0.01, -0.01 };

    // Drift angle beta = atan2(-v, u): side force against the sideways motion.
    public double[] xBetaX = { -Math.PI, Math.PI };
    public double[] xBetaData = { 0, 0 };
    public double[] yBetaX = { -Math.PI, -Math.PI / 2, 0, Math.PI / 2, Math.PI };
    public double[] yBetaData = { 0, -1, 0, 1, 0 };
    public double[] nBetaX = { -Math.PI, Math.PI };
    public double[] nBetaData = { 0, 0 };

    // Turning angle gamma = atan2(r * lpp / 2, speed): yaw moment against the turn.
    public double[] xGammaX = { -Math.PI, Math.PI };
    public double[] xGammaData = { 0, 0 };
    public double[] yGammaX = { -Math.PI, Math.PI };
    public double[] yGammaData = { 0, 0 };
    public double[] nGammaX = { -Math.PI, -Math.PI / 2, 0, Math.PI / 2, Math.PI };
    public double[] nGammaData = { 0, 0.1, 0, -0.1, 0 };
}
