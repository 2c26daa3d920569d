/*
 * Drives the ship in free 3D mode through the Play shell and checks its motion. It covers speed
 * settling ahead and decaying when coasting, the rudder turning the ship with the compass
 * following, astern speed moving the camera, and the control stand over CAN when real controls are
 * on. Heading maps the yaw to a signed angle, so turns compare by sign.
 */
using Peak.Can.Basic;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class ShipTests
{
    private static float Heading(ShipMovement ship)
    {
        return FreeModeScene.Signed(ship.transform.eulerAngles.y);
    }

    [Fact]
    public void AheadTheSpeedSettlesAndWithoutRevolutionsTheShipCoastsToRest()
    {
        using (Play play = new Play())
        {
            // Revolutions at pitch 0 give no thrust.
            play.Do("press Free 3D", "hold T+I 4", "wait 10");
            Assert.Equal(0f, Play.Ship.Speed);

            // With pitch added at the same revolutions, speed must exceed 4 and change by under
            // 0.1 over the last 10 s, with the ship still on x = 0.
            play.Do("hold R+U 4", "wait 80");
            float speed = Play.Ship.Speed;
            play.Do("wait 10");
            Assert.True(Play.Ship.Speed > 4);
            Assert.True(Mathf.Abs(Play.Ship.Speed - speed) < 0.1f);
            Assert.Equal(0f, Play.Ship.transform.position.x, 2);

            // G+K takes the revolutions away; speed halves within 60 s and halves again over 120
            // s, yet stays above 0.
            play.Do("hold G+K 5", "wait 60");
            float coasting = Play.Ship.Speed;
            Assert.True(coasting < speed / 2);
            play.Do("wait 120");
            Assert.True(Play.Ship.Speed < coasting / 2 && Play.Ship.Speed > 0);
        }
    }

    [Fact]
    public void RudderTurnsTheShipOneWayOrTheOtherAndTheCompassFollows()
    {
        float[] headings = new float[2];
        string[] keys = { "D", "A" };
        for (int i = 0; i < 2; i++)
        {
            using (Play play = new Play())
            {
                // Each key gets a fresh Play, so both turns start from the same state.
                play.Do("press Free 3D", "hold T+I+R+U 4", "wait 10", "hold " + keys[i] + " 2", "wait 10");
                headings[i] = Heading(Play.Ship);
                Assert.Equal(Play.Ship.transform.eulerAngles.y, Play.Find<CompassToNorth>("Compass").transform.localEulerAngles.z, 1);
            }
        }
        // Rudder key D turns the heading below -10°, and A turns it above 10°.
        Assert.True(headings[0] < -10, "rudder +: " + headings[0]);
        Assert.True(headings[1] > 10, "rudder -: " + headings[1]);
    }

    [Fact]
    public void AsternSpeedIsNegativeAndTheCameraMovesToTheFrontAndBack()
    {
        using (Play play = new Play())
        {
            string astern = play.Do("press Free 3D", "hold T+I 4", "hold F+J 5", "wait 10");
            Assert.True(Play.Ship.Speed < -0.5f);
            // Astern the 3D camera sits at z = 40 and ahead at z = -40, both at height 10.
            Assert.Contains("camera 3D: (0.0, 10.0, 40.0)\n", astern);

            string ahead = play.Do("hold R+U 10", "wait 20");
            Assert.True(Play.Ship.Speed > 0.5f);
            Assert.Contains("camera 3D: (0.0, 10.0, -40.0)\n", ahead);
        }
    }

    [Fact]
    public void RealControlsDriveTheShipOverCanAndOtherwiseCanIsUntouched()
    {
        using (Play play = new Play(realControls: true))
        {
            play.Do("press Free 3D", "can 1 1 0 1", "can 2 1 0 1", "hold T+I+R+U 0.1", "wait 20");
            Assert.True(Play.Ship.Speed > 3);

            // Rudder from the stand turns the ship as the wheel does (port for +).
            play.Do("can 1 1 0.5 1", "can 2 1 0.5 1", "wait 10");
            Assert.True(Heading(Play.Ship) < -10);

            // Leaving for the menu closes the first USB channel, so a read reports it as not
            // initialized.
            play.Do("press Pause", "press Menu");
            TPCANMsg msg;
            Assert.Equal(TPCANStatus.PCAN_ERROR_INITIALIZE, PCANBasic.Read(PCANBasic.PCAN_USBBUS1, out msg));
        }
        using (Play play = new Play())
        {
            play.Do("press Free 3D");
            // Without real controls the can command is refused, and the keys still drive the ship.
            Assert.StartsWith("the CAN channel is not open", play.Do("can 1 1 0 1"));
            play.Do("hold T+I+R+U 4", "wait 10");
            Assert.True(Play.Ship.Speed > 0.5f);
        }
    }
}
