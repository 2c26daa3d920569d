/*
 * Plays free mode through Play by feeding it commands such as press, hold keys for some seconds,
 * drag, click, wait and mouse, then matches the text each Do call returns and reads scene objects
 * and Engine state directly. Each test opens its own Play in a using block, so it is disposed when
 * the test ends. Where a test asserts that a line is absent, it takes that to mean the value
 * stayed as it was, as at a stop or while paused.
 */
using UnityEngine;
using UnityStandIn;
using Xunit;

public class FreeModeTests
{
    [Fact]
    public void LeversMoveByTapsAndHoldsAndSticksAndBarsFollow()
    {
        using (Play play = new Play())
        {
            play.Do("press Free 2D");
            // A 0.1 s hold ends before the half second after which a held key repeats, so it makes
            // a single step and the pitch reads 1.
            string tap = play.Do("hold R 0.1");
            Assert.Contains("text Port pitch value: 1\n", tap);
            Assert.Contains("Stick port pitch: 0.5\n", tap);

            // Held past half a second it runs on at 25 a second: 1 + 25 * 1.5 and the last frame.
            string held = play.Do("hold R 2");
            Assert.Contains("text Port pitch value: 40\n", held);
            Assert.Contains("Stick port pitch: 20.1\n", held);
            Assert.Contains("Bar port pitch: left (0.00, 50.00) right (0.00, -29.92)\n", held);

            // Revolutions stop at 0; the stick shows the low end.
            string revs = play.Do("hold G 0.1");
            // No value line here means the port revs stayed at their stop of 0, while the stick is
            // still reported, at -50.0.
            Assert.DoesNotContain("Port revs value", revs);
            Assert.Contains("Stick port revs: -50.0\n", revs);
            Assert.Contains("text Starboard revs value: 2\n", play.Do("hold I 0.1", "hold Keypadplus 0.1"));

            // While the lever's own axis has input, its keys are ignored.
            Engine.SetAxis("DrvPitch1Axis", 0.5f);
            Assert.DoesNotContain("Port pitch value", play.Do("hold R 0.1"));
        }
    }

    [Fact]
    public void WheelTurnsByKeysAndDragDoesNotWrapAndDoubleClickCentres()
    {
        using (Play play = new Play())
        {
            play.Do("press Free 3D");
            // From the centre one tap of D sets the rudder to 1; A and LeftArrow then each step it
            // down by one, to -1.
            Assert.Contains("text Rudder: 1\n", play.Do("hold D 0.1"));
            Assert.Contains("text Rudder: -1\n", play.Do("hold A 0.1", "hold LeftArrow 0.1"));

            string dragged = play.Do("drag Wheel 50 0");
            Assert.Contains("text Rudder: 50\n", dragged);
            Assert.Contains("Bar rudder: left (60.00, 0.00) right (-30.00, 0.00)\n", dragged);
            Assert.Contains("steering wheel: 90.0\n", play.Do("wait 1"));

            // Down to the bottom of the wheel, then past it: the wheel stays at its stop.
            Assert.Contains("text Rudder: 100\n", play.Do("drag Wheel 0 -50"));
            // A further drag of (-1, -50) would carry the wheel past its bottom stop; the missing
            // rudder line shows it stays at 100.
            Assert.DoesNotContain("text Rudder", play.Do("drag Wheel -1 -50"));
            // Holding D, which steers up, for a whole second also leaves the rudder at 100.
            Assert.DoesNotContain("text Rudder", play.Do("hold D 1"));

            // This first click alone changes nothing; the second makes a double click that centres
            // the rudder, and a third, on its own again, leaves 0 as it is.
            play.Do("click Wheel");
            Assert.Contains("text Rudder: 0\n", play.Do("click Wheel"));
            Assert.DoesNotContain("text Rudder", play.Do("click Wheel"));
        }
    }

    [Fact]
    public void ViewsSwitchAndButtonGroupsMarkTheActiveOne()
    {
        using (Play play = new Play())
        {
            string top = play.Do("press Free 2D");
            Assert.Contains("view marked: 2D\n", top);
            Assert.Contains("mode marked: Kinematics\n", top);
            Assert.Contains("views: Ship 2D, Propellers, Kinematics\n", top);
            Assert.Contains("camera 3D: off\n", top);

            string hydro = play.Do("press Hydrodynamics");
            Assert.Contains("mode marked: Hydrodynamics\n", hydro);
            Assert.Contains("views: Ship 2D, Hydrodynamics\n", hydro);

            // 3D leaves only Ship 3D and UI 3D shown, hands the picture from the top camera to the
            // 3D one and drops the mode buttons.
            string threeD = play.Do("press 3D");
            Assert.Contains("view marked: 3D\n", threeD);
            Assert.Contains("views: Ship 3D, UI 3D\n", threeD);
            Assert.Contains("camera 3D: (0.0, 10.0, -40.0)\n", threeD);
            Assert.Contains("camera top: off\n", threeD);
            Assert.Contains("buttons: 2D, 3D, Pause\n", threeD);

            // Back in 2D the mode is Kinematics again, not the Hydrodynamics chosen before, so the
            // mode resets on each return to 2D.
            string back = play.Do("press 2D");
            Assert.Contains("mode marked: Kinematics\n", back);
            Assert.Contains("views: Ship 2D, Propellers, Kinematics\n", back);
            Assert.Contains("camera 3D: off\n", back);

            play.Do("press Pause", "press Menu");
            Assert.Contains("view marked: 3D\n", play.Do("press Free 3D"));
        }
    }

    [Fact]
    public void TimeSliderSetsTimeStopsNearZeroAndDoubleClickResets()
    {
        using (Play play = new Play())
        {
            play.Do("press Free 2D");
            string fast = play.Do("drag Time slider 50 0");
            Assert.Contains("time scale: 3\n", fast);
            Assert.Contains("text Time: 3.0 x\n", fast);

            // Near its left end the slider stops the time, and the propellers stand with it.
            string stopped = play.Do("drag Time slider -98 0");
            Assert.Contains("time scale: 0\n", stopped);
            Assert.Contains("text Time: 0.0 x\n", stopped);
            Assert.DoesNotContain("blade", play.Do("wait 2"));

            // The first click is a single one; the second is the double click that puts the scale
            // back to 1, and the blades of VSP 1 move again.
            play.Do("click Time slider");
            string reset = play.Do("click Time slider");
            Assert.Contains("time scale: 1\n", reset);
            Assert.Contains("VSP 1 blade 0", reset);
        }
    }

    [Fact]
    public void CamerasFollowTheShipAndTheMouseAndFrameRateIsLimited()
    {
        using (Play play = new Play())
        {
            play.Do("press Free 2D", "hold T+I 4", "hold R+U 4", "wait 10");
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(1f / 30, Engine.FrameTime);
            Vector3 ship = Play.Ship.transform.position;
            Assert.True(ship.z > 10);
            Play.Near(new Vector3(ship.x, 60, ship.z), Engine.Find("Top camera").transform.position);

            // Each step is checked from where the last one left the free camera: Space for half a
            // second raises it 30, to 50, and W with LeftAlt held moves it for a second without
            // changing that height.
            Transform free = Engine.Find("Free camera").transform;
            play.Do("hold W 1");
            Play.Near(new Vector3(0, 20, 120), free.position);
            play.Do("hold Space 0.5");
            Play.Near(new Vector3(0, 50, 120), free.position);
            play.Do("mouse 1 0 1");
            Assert.Equal(300f, free.eulerAngles.y, 2);
            play.Do("hold LeftAlt+W 1");
            Assert.Equal(50f, free.position.y, 2);
        }
    }

    [Fact]
    public void EscapePausesWithLowSaturationAndMenuReturnsToMainMenu()
    {
        using (Play play = new Play())
        {
            // The slider drag of (0, 0) sets a time scale of 2, the value that resuming has to
            // bring back.
            play.Do("press Free 3D", "drag Time slider 0 0", "hold T+I 4", "hold R+U 4");
            string paused = play.Do("hold Escape 0.1");
            Assert.Contains("time scale: 0\n", paused);
            Assert.Contains("saturation: 0.4\n", paused);
            Assert.Contains("buttons: Resume, Menu\n", paused);
            Assert.DoesNotContain("ship", play.Do("wait 3", "hold R 1"));

            // Escape again resumes at the scale of 2 set before the pause, not at 1, with full
            // saturation and the game buttons back.
            string resumed = play.Do("hold Escape 0.1");
            Assert.Contains("time scale: 2\n", resumed);
            Assert.Contains("saturation: 1.0\n", resumed);
            Assert.Contains("buttons: 2D, 3D, Pause\n", resumed);
            // Opened and closed again before its slide ends, the menu still comes back to its place.
            play.Do("hold Escape 0.1", "hold Escape 0.1", "wait 1");
            Play.Near(Vector3.zero, Engine.Find("Pause menu").transform.localPosition);

            play.Do("press Pause");
            string menu = play.Do("press Menu");
            Assert.Contains("scene: MainMenu\n", menu);
            Assert.Contains("time scale: 1\n", menu);
        }
    }

    [Fact]
    public void KinematicsViewTurnsPropellersAndFollowsPitchAndRudder()
    {
        using (Play play = new Play())
        {
            play.Do("press Free 2D");
            RotatePropeller left = Play.Find<RotatePropeller>("VSP 1");
            RotatePropeller right = Play.Find<RotatePropeller>("VSP 2");
            Vector3 bladeBefore = left.blades[0].position;
            // R+U+T are held two seconds and the wheel is dragged to a rudder of 50, the values
            // the centre offsets below are built from.
            play.Do("hold R+U+T 2", "drag Wheel 50 0");
            Assert.NotEqual(bladeBefore, left.blades[0].position);
            // With the time stopped the propellers stand, and the view settles.
            play.Do("drag Time slider -100 0", "wait 0.1");

            // Pitch and rudder (50) move the centres by 40 px at 100 %, across and fore and aft, mirrored.
            float pitch = left.cv.getDrv1();
            Assert.True(pitch > 30);
            // For a pitch of 40, VSP 1's centre sits at (-16, 20) from its hub and VSP 2's at (16,
            // -20).
            Play.Near(new Vector3(-pitch * 0.4f, 20, 0), left.cross.position - left.transform.position);
            Play.Near(new Vector3(pitch * 0.4f, -20, 0), right.cross.position - right.transform.position);
            // Every blade's right axis must point at its propeller's centre to three decimals, so
            // the blades face the centre even after it has moved.
            foreach (RotatePropeller p in new[] { left, right })
            {
                foreach (RectTransform blade in p.blades)
                {
                    Vector3 toCentre = (p.cross.position - blade.position).normalized;
                    Assert.Equal(1f, Vector3.Dot(blade.right, toCentre), 3);
                }
            }
            // Both thrust arrows point ahead and to starboard.
            DrawLines lines = Play.Find<DrawLines>("Lines 1");
            Vector3 thrust = lines.greenArrowTip.position - left.cross.position;
            Assert.True(thrust.y > 0 && thrust.x > 0);
            thrust = Play.Find<DrawLines>("Lines 2").greenArrowTip.position - right.cross.position;
            Assert.True(thrust.y > 0 && thrust.x > 0);

            // Hydrodynamics and back: the propellers start again from rest.
            play.Do("press Hydrodynamics", "press Kinematics");
            Assert.Equal(50f, left.blades[0].position.x - left.transform.position.x, 0);
        }
    }
}
