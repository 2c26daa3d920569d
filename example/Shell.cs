// The start's part of the engine: registers the scenes in build order, loads MainMenu and plays the player's
// commands, one a line; after each it tells what changed on screen.
using System;
using System.Globalization;
using Peak.Can.Basic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;

public class Shell
{
    /// <summary>
    /// Help is returned for an unknown command or for arguments that fail to parse.
    /// </summary>
    public const string Help =
        "commands:\n" +
        "  press <label>                    press the button with that label\n" +
        "  hold <key>[+<key>...] <seconds>  hold keys (Unity KeyCode names: R, T, Escape, F5, LeftArrow, ...)\n" +
        "  type <text>                      type into the input field\n" +
        "  click <control>                  click a control (twice quickly: double-click)\n" +
        "  drag <control> <x> <y>           drag the pointer over a control, x/y pixels from its centre\n" +
        "  mouse <x> <y> <seconds>          move the mouse by x/y a frame\n" +
        "  can <1|2> <pitch> <rudder> <rev> the control stand sends a frame for VSP 1 (port) or 2 (starboard)\n" +
        "  wait <seconds>\n" +
        "  quit\n";

    private bool quit;

    public bool Ended
    {
        // The session also ends when the engine reports a quit request, not only on the quit
        // command.
        get { return quit || Engine.QuitRequested; }
    }

    public string Start()
    {
        // Scenes are registered only while none are, so a second Start adds no duplicates.
        // Registration order gives build indices 0, 1 and 2.
        if (Engine.SceneNames.Count == 0)
        {
            Engine.RegisterScene("MainMenu", MainMenuScene.Build);
            Engine.RegisterScene("FreeMode", FreeModeScene.Build);
            Engine.RegisterScene("Game2", Game2Scene.Build);
        }
        // Clearing the last snapshot makes the first Changes report every line on screen.
        ScreenState.Forget();
        Engine.LoadScene("MainMenu");
        Engine.Step();
        return ScreenState.Changes();
    }

    public string Execute(string line)
    {
        // The rest of the line keeps its inner spaces. For example, "press  Free 2D" gives rest
        // "Free 2D".
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string rest = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "press":
                    // Names match ignoring case. The first matching object that is also pressable
                    // gets clicked at its own position.
                    GameObject button = Array.Find(Engine.Objects, go => string.Equals(go.name, rest, StringComparison.OrdinalIgnoreCase) && ScreenState.Pressable(go));
                    if (button == null) return "no button '" + rest + "' to press\n";
                    Engine.Click(button, button.transform.position);
                    break;
                case "hold":
                    // For example, "hold R+T 1.5" holds R and T for 1.5 seconds. An unknown key
                    // name throws ArgumentException, which is caught below and answered with Help.
                    KeyCode[] keys = Array.ConvertAll(words[1].Split('+'), k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true));
                    foreach (KeyCode k in keys) Engine.KeyDown(k);
                    Engine.Run(Number(words[2]));
                    foreach (KeyCode k in keys) Engine.KeyUp(k);
                    break;
                case "type":
                    // The first input field that the pointer can reach is used.
                    InputField field = Array.Find(Engine.Objects, go => go.GetComponent<InputField>() != null && Engine.Reachable(go))?.GetComponent<InputField>();
                    if (field == null) return "no input field to type into\n";
                    field.text = rest;
                    break;
                case "click":
                    GameObject clicked = Engine.Find(rest);
                    if (clicked == null || !Engine.Click(clicked, clicked.transform.position)) return "no control '" + rest + "' to click\n";
                    break;
                case "drag":
                    // The control name is every word between the command and the last two numbers.
                    // For example, "drag Time slider 40 0" drags 40 px right of "Time slider".
                    GameObject control = Engine.Find(string.Join(" ", words, 1, words.Length - 3));
                    Vector3 at = (control == null ? Vector3.zero : control.transform.position) + new Vector3(Number(words[words.Length - 2]), Number(words[words.Length - 1]), 0);
                    if (!Engine.Drag(control, at)) return "no control to drag\n";
                    break;
                case "mouse":
                    // The mouse axes hold for the given seconds and are then set back to 0.
                    Engine.SetAxis("Mouse X", Number(words[1]));
                    Engine.SetAxis("Mouse Y", Number(words[2]));
                    Engine.Run(Number(words[3]));
                    Engine.SetAxis("Mouse X", 0);
                    Engine.SetAxis("Mouse Y", 0);
                    break;
                case "can":
                    // Only "2" selects starboard; anything else selects port.
                    if (SendCan(words[1] == "2", Number(words[2]), Number(words[3]), Number(words[4])) != TPCANStatus.PCAN_ERROR_OK) return "the CAN channel is not open (real-controls is false)\n";
                    break;
                case "wait":
                    Engine.Run(Number(words[1]));
                    break;
                case "quit":
                    quit = true;
                    return string.Empty;
                default:
                    return Help;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // Only missing words, bad numbers and bad key names are answered with Help; any other
            // exception passes on to the caller.
            return Help;
        }
        Engine.Step();
        // A scene loaded in that frame shows after its first frame, once its scripts have started.
        if (Engine.SceneFrames == 0) Engine.Step();
        return ScreenState.Changes();
    }

    private static float Number(string s)
    {
        // The invariant culture makes "1.5" parse the same whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>A frame in the control stand's layout: pitch, rudder and revolutions as little-endian hundredths.</summary>
    private static TPCANStatus SendCan(bool starboard, float pitch, float rudder, float rev)
    {
        // The first object with a ShipMovement supplies the CAN IDs. With no ship, the ID is 0.
        ShipMovement ship = Array.Find(Engine.Objects, go => go.GetComponent<ShipMovement>() != null)?.GetComponent<ShipMovement>();
        TPCANMsg msg = new TPCANMsg { MSGTYPE = TPCANMessageType.PCAN_MESSAGE_STANDARD, LEN = 8, DATA = new byte[8] };
        msg.ID = ship == null ? 0 : (starboard ? ship.canIdVsp2 : ship.canIdVsp1);
        // For example, a pitch of 12.34 becomes 1234 = 0x04D2, stored as D2 04, and -1 becomes
        // -100, stored as 9C FF. Bytes 6 and 7 stay 0.
        short[] values = { (short)Math.Round(pitch * 100), (short)Math.Round(rudder * 100), (short)Math.Round(rev * 100) };
        for (int i = 0; i < 3; i++)
        {
            msg.DATA[2 * i] = (byte)(values[i] & 0xFF);
            msg.DATA[2 * i + 1] = (byte)((values[i] >> 8) & 0xFF);
        }
        // Starboard frames go to USB bus 2 and port frames to bus 1. Execute treats any status
        // other than OK as a closed channel.
        return PCANBasic.Write(starboard ? PCANBasic.PCAN_USBBUS2 : PCANBasic.PCAN_USBBUS1, ref msg);
    }
}
