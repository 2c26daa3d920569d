/*
 * Checks the ship-motion model, the single VSP force model, the CAN decoder for the control stand
 * and the high-score file against hand-worked expectations. The ship tests build a two-VSP model
 * through NewShip and step it with rising times. The VSP tests go through the Force helper. The
 * CAN test writes frames with Send and reads them back on the same channel, opening the channel
 * before any frame is sent and releasing it in a finally block. The high-score test runs inside a
 * Play that is not started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Peak.Can.Basic;
using Xunit;

public class ModelTests
{
    private static Schiffsbewegung NewShip()
    {
        ShipData sd = new ShipData();
        // Port is instance 1 at -3.0 and starboard is instance 0 at 3.0; the file written later is
        // expected to report the starboard one as instance 0.
        VspSimData port = new VspSimData(1, -3.0), starboard = new VspSimData(0, 3.0);
        return new Schiffsbewegung(ref sd, ref port, ref starboard);
    }

    [Fact]
    public void ModelAdvancesOnRisingTimeKeepsStateOnBackwardStepResetsPrintsAndWrites()
    {
        Schiffsbewegung ship = NewShip();
        // Both VSPs get equal revolutions and pitch, so nothing should make the model yaw or drift
        // sideways, which the asserts after the loop check.
        InputSB input = new InputSB { RevolutionVsp1 = 1, RevolutionVsp2 = 1, PitchDrivingVsp1 = 1, PitchDrivingVsp2 = 1 };
        OutputSB output = new OutputSB();
        double lastU = 0;
        // A hundred steps from 100 to 10000, and each must raise the surge speed strictly, so the
        // ship is still accelerating at the last step.
        for (long t = 100; t <= 10000; t += 100)
        {
            input.Time = t;
            ship.berechnen(ref input, ref output);
            Assert.True(output.u > lastU);
            lastU = output.u;
        }
        Assert.True(output.x > 0);
        Assert.Equal(0, output.y, 6);
        Assert.Equal(0, output.heading, 6);
        Assert.True(output.schubXVsp1 > 0 && output.schubXVsp2 > 0);

        // The next step goes back in time, 5000 after 10000, and is expected to leave every output
        // equal to the one saved here.
        OutputSB before = output;
        input.Time = 5000;
        ship.berechnen(ref input, ref output);
        Assert.True(output.equals(before));

        // After resetMovement, an all-zero input at a later time must give an output equal to a
        // new OutputSB, and the printed state must show zero speeds.
        ship.resetMovement();
        input = new InputSB { Time = 10100 };
        ship.berechnen(ref input, ref output);
        Assert.True(output.equals(new OutputSB()));
        Assert.Contains("time: 10100\n", ship.printValues());
        Assert.Contains("Speeds: u: 0 v: 0 r: 0\n", ship.printValues());

        string file = Path.GetTempFileName();
        // The file is read and deleted before any assert, so a failing assert leaves no temporary
        // file behind.
        ship.writeToFile(file);
        string written = File.ReadAllText(file);
        File.Delete(file);
        Assert.Contains("Vsp starboard: instance: 0 status: noError", written);
        Assert.Contains("Masse: 500000", written);
    }

    [Fact]
    public void StarboardThrustAloneTurnsTheShipToPort()
    {
        Schiffsbewegung ship = NewShip();
        // Only the second VSP, the starboard one at 3.0, turns and pitches; a heading below -0.05
        // after 200 steps counts as a turn to port.
        InputSB input = new InputSB { RevolutionVsp2 = 1, PitchDrivingVsp2 = 1 };
        OutputSB output = new OutputSB();
        for (long t = 100; t <= 20000; t += 100)
        {
            input.Time = t;
            ship.berechnen(ref input, ref output);
        }
        Assert.True(output.heading < -0.05, "heading " + output.heading);
        // The standing port VSP only brakes.
        Assert.True(output.schubXVsp1 < 0);
    }

    /// <summary>
    /// Builds one input for calculateForce: u goes into the first component of shipSpeed, and
    /// engineStatus defaults to 1, while the tests below pass 0 to stop the engine.
    /// </summary>
    private static VspOutput Force(VspSim vsp, double fwd, double rudder, double engineRevs, double u = 0, int engineStatus = 1)
    {
        VspInput input = new VspInput { leverForwardCmd = fwd, leverRudderCmd = rudder, engineRevolutions = engineRevs, engineStatus = engineStatus };
        input.shipSpeed[0] = u;
        VspOutput output = new VspOutput();
        vsp.calculateForce(ref input, ref output);
        return output;
    }

    [Fact]
    public void VspSimGivesThrustAlongThePitchMomentAndPowerAndLessThrustWithInflow()
    {
        VspSimData data = new VspSimData(0, 3.0);
        VspSim vsp = new VspSim(ref data);

        // At rest, full pitch ahead at 12.5 engine revolutions a second: 1.25 VSP revolutions.
        VspOutput ahead = Force(vsp, 10, 0, 12.5);
        // q takes the circumferential speed 2π·1.25 ≈ 7.854, squares it to ≈ 61.69, and multiplies
        // by 512.5 and by 4, giving ≈ 126,464. Thrust is expected at 0.8 q, and torque at 1.25 q
        // at pitch 1.
        double q = 1025 / 2.0 * Math.Pow(Math.PI * 2 * 1.25, 2) * 2 * 2;
        Assert.Equal(1.25, ahead.vspRevolutions, 9);
        Assert.Equal(Math.PI * 2 * 1.25, ahead.circumferentialSpeed, 9);
        Assert.Equal(0, ahead.beta, 9);
        Assert.Equal(1, ahead.pitch, 9);
        Assert.Equal(0.8 * q, ahead.forcesShip[0], 3);
        Assert.Equal(0, ahead.forcesShip[1], 3);
        // The yaw moment is the surge force times -3.0, the value given to VspSimData, so forward
        // thrust here gives a negative moment.
        Assert.Equal(-3.0 * ahead.forcesShip[0], ahead.forcesShip[5], 3);
        Assert.Equal(1.25 * q * 1.0, ahead.inputTorque, 3);
        // Power is torque times the angular speed 2π·1.25.
        Assert.Equal(ahead.inputTorque * 2 * Math.PI * 1.25, ahead.inputPower, 3);

        // Rudder pitch steers the thrust to starboard; aft of the origin that turns the bow to port.
        VspOutput rudder = Force(vsp, 0, 10, 12.5);
        Assert.Equal(Math.PI / 2, rudder.pitchDir, 9);
        Assert.Equal(0.62, rudder.pitch, 9);
        Assert.True(rudder.forcesShip[1] > 0 && rudder.forcesShip[5] < 0);
        Assert.Equal(0, rudder.forcesShip[0], 3);

        // Moving ahead: the flow comes from ahead and the advance angle lowers the coefficient.
        VspOutput moving = Force(vsp, 10, 0, 12.5, 3.0);
        Assert.Equal(Math.PI, moving.wakeDirection, 9);
        // beta is the advance angle in degrees, atan(u / circumferential speed): atan(3 / 7.854) ≈
        // 20.9°.
        Assert.Equal(Math.Atan2(3.0, Math.PI * 2.5) * 180 / Math.PI, moving.beta, 9);
        Assert.True(moving.cx < ahead.cx);

        // With the engine off the VSP stands; moving astern it only brakes.
        VspOutput off = Force(vsp, 10, 0, 12.5, -3.0, 0);
        Assert.Equal(0, off.vspRevolutions);
        // With no rotation the advance angle goes to 90°, and the flow from astern reports its
        // direction as 2π, where moving ahead gave π.
        Assert.Equal(90, off.beta, 9);
        Assert.Equal(2 * Math.PI, off.wakeDirection, 9);
        Assert.True(off.forcesShip[0] > 0);
        Assert.Equal(0, off.inputPower);
    }

    [Fact]
    public void VspSimRejectsBadInputAndRecoversOnGoodInput()
    {
        VspSimData data = new VspSimData();
        VspSim vsp = new VspSim(ref data);
        // Each call breaks one limit: a forward lever of 10.5 beyond ±10, a rudder lever of -11,
        // negative engine revolutions, or a NaN ship speed. Each must set inputError, copy a
        // nonempty message into the output and give no force.
        foreach (Func<VspOutput> call in new Func<VspOutput>[] { () => Force(vsp, 10.5, 0, 12.5), () => Force(vsp, 0, -11, 12.5), () => Force(vsp, 5, 0, -1), () => Force(vsp, 5, 0, 12.5, double.NaN) })
        {
            VspOutput bad = call();
            Assert.Equal(VspSim.returnValues.inputError, vsp.getStatus());
            Assert.Equal(ErrorValues.invalidInput, bad.errorStatus);
            Assert.Equal(vsp.getErrorMessage(), bad.errorMessage);
            Assert.NotEqual(string.Empty, bad.errorMessage);
            Assert.Equal(0, bad.forcesShip[0]);
        }
        // A valid call after the failures must clear both status and message, so the error state
        // does not persist.
        VspOutput good = Force(vsp, 5, 0, 12.5);
        Assert.Equal(VspSim.returnValues.noError, vsp.getStatus());
        Assert.Equal(ErrorValues.valid, good.errorStatus);
        Assert.Equal(string.Empty, vsp.getErrorMessage());
        Assert.True(good.forcesShip[0] > 0);
    }

    private static void Send(ushort channel, uint id, params byte[] data)
    {
        // Standard identifier with all eight data bytes.
        TPCANMsg msg = new TPCANMsg { ID = id, MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD, LEN = 8, DATA = data };
        PCANBasic.Write(channel, ref msg);
    }

    [Fact]
    public void CanVspParamDecodesItsFramesAsLittleEndianHundredths()
    {
        // Listens on the second USB channel for identifier 0x102.
        CanVspParam stand = new CanVspParam(PCANBasic.PCAN_USBBUS2, 0x102);
        Assert.Equal(TPCANStatus.PCAN_ERROR_OK, stand.initializeCan());
        try
        {
            // -0.50, 0.25, 3.00; a frame of another id is skipped.
            Send(PCANBasic.PCAN_USBBUS2, 0x102, 0xCE, 0xFF, 0x19, 0x00, 0x2C, 0x01, 0, 0);
            Send(PCANBasic.PCAN_USBBUS2, 0x101, 0x64, 0x00, 0x64, 0x00, 0x64, 0x00, 0, 0);
            // Both queued frames are consumed, the 0x101 one without effect, and a third read
            // reports the empty queue.
            Assert.Equal(TPCANStatus.PCAN_ERROR_OK, stand.readCan());
            Assert.Equal(TPCANStatus.PCAN_ERROR_OK, stand.readCan());
            Assert.Equal(TPCANStatus.PCAN_ERROR_QRCVEMPTY, stand.readCan());
            Assert.Equal(-0.5f, stand.PitchDriving);
            Assert.Equal(0.25f, stand.PitchRudder);
            Assert.Equal(3f, stand.Revolution);

            // Without revolutions only the pitch changes.
            Send(PCANBasic.PCAN_USBBUS2, 0x102, 0x64, 0x00, 0x9C, 0xFF, 0, 0, 0, 0);
            // This frame carries zeros where revolutions would be, yet Revolution keeps 3 because
            // readCanWithoutRev leaves it unchanged.
            stand.readCanWithoutRev();
            Assert.Equal(1f, stand.PitchDriving);
            Assert.Equal(-1f, stand.PitchRudder);
            Assert.Equal(3f, stand.Revolution);
        }
        finally
        {
            // Releasing the channel in finally keeps it free for later tests even after a failed
            // assert.
            stand.unInitializeCan();
        }
    }

    [Fact]
    public void HighScoreFileKeepsEntriesBestFirstAndIsMadeWhereMissing()
    {
        // start: false writes fresh config and high-score files without running the game;
        // disposing still fails the test on any script error.
        using (new Play(start: false))
        {
            File.Delete(Play.HighScoreFile);
            // With the file deleted, reading returns an empty list and leaves a file holding an
            // empty Highscore array.
            Assert.Empty(HighScoreSaveLoad.CreateListFromFile());
            Assert.Equal("{\"Highscore\":[\n]}", File.ReadAllText(Play.HighScoreFile));

            List<HighScoreJSON> list = new List<HighScoreJSON>();
            // Entries go in unsorted, as 120, 300 and -40. The file read back must list them by
            // points, highest first, with the negative score last.
            HighScoreSaveLoad.AddToHighScore(list, new HighScoreJSON("Jörg Ähnlich", 120));
            HighScoreSaveLoad.AddToHighScore(list, new HighScoreJSON("Al", 300));
            HighScoreSaveLoad.AddToHighScore(list, new HighScoreJSON("no-name", -40));
            List<HighScoreJSON> read = HighScoreSaveLoad.CreateListFromFile();
            Assert.Equal(new[] { "Al", "Jörg Ähnlich", "no-name" }, read.ConvertAll(e => e.name));
            Assert.Equal(new[] { 300, 120, -40 }, read.ConvertAll(e => e.points));

            // Deleting clears the stored list, so the next read is empty again.
            HighScoreSaveLoad.DeleteHighscore();
            Assert.Empty(HighScoreSaveLoad.CreateListFromFile());
        }
    }
}
