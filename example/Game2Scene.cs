// The start's part of the engine: the Game2 scene (build index 2), the race, built in code as the scene file
// would hold it. The ship starts at the origin facing +z; three gates lie ahead, a buoy between the first two.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Build creates the ship, its camera, the controls, timing, scoring, the gates and buoy, and the
/// menus. The private helpers build one gate or one buoy.
/// </summary>
public static class Game2Scene
{
    public static void Build()
    {
        GameObject ship = SceneKit.Obj("Ship");
        // The ship is tagged Player and given a 10 by 4 by 30 box collider for its collisions.
        ship.tag = "Player";
        ShipMovement sm = SceneKit.Add<ShipMovement>(ship);
        SceneKit.Add<ShipCollision>(ship);
        SceneKit.Add<BoxCollider>(ship).size = new Vector3(10, 4, 30);
        // As a child of the ship, the camera stays 15 above and 45 behind it.
        GameObject cam = SceneKit.Obj("Camera", ship.transform);
        cam.transform.localPosition = new Vector3(0, 15, -45);
        SceneKit.Add<Camera>(cam);
        ColorCorrectionCurves colors = SceneKit.Add<ColorCorrectionCurves>(cam);

        Transform canvas = SceneKit.Ui("Canvas", null).transform;
        // The controls group is fully shown but its object starts inactive. TimeManager holds that
        // object.
        CanvasGroup controls = SceneKit.Group("Controls", canvas, true, false);
        sm.controlValues = new ControlPanel(controls.transform).values;

        TimeManager time = SceneKit.Add<TimeManager>(SceneKit.Obj("TimeManager"));
        time.controls = controls.gameObject;
        time.timeTxt = SceneKit.Label("Time", canvas);
        time.CountDownNumbersParent = SceneKit.Ui("Countdown", canvas);
        Transform numbers = time.CountDownNumbersParent.transform;
        // The array order is GO!, 1, 2, 3, so index n holds the number n and index 0 holds GO!.
        // All four start hidden.
        time.CountDownNumbers = new[] { SceneKit.Group("GO!", numbers, false), SceneKit.Group("1", numbers, false), SceneKit.Group("2", numbers, false), SceneKit.Group("3", numbers, false) };

        HighScoreController score = SceneKit.Add<HighScoreController>(SceneKit.Obj("HighScoreController"));
        score.pointsText = SceneKit.Label("Points", canvas, "0");
        score.multText = SceneKit.Label("Combo", canvas, "1x");
        score.highScoreMultAnim = SceneKit.Add<Animator>(SceneKit.Ui("Combo animation", canvas));
        SceneKit.Add<BuoyCount>(SceneKit.Label("Buoys hit", canvas, "0").gameObject);

        ParcourController parcour = SceneKit.Add<ParcourController>(SceneKit.Obj("Parcour"));
        // All gates share this one material, and each gate's watch compares its renderer's
        // material against it.
        Material next = new Material("Next passage");
        // The gates stand at z 50, 100 and 150, so the buoy at z 75 lies between gates 1 and 2.
        for (int i = 1; i <= 3; i++) Gate(parcour.transform, i, next);
        Buoy(new Vector3(0, 0, 75));

        GameMenuManager menu = SceneKit.Add<GameMenuManager>(SceneKit.Obj("GameMenuManager"));
        menu.oceanLQ = SceneKit.Obj("Ocean LQ", null, false);
        menu.oceanHQ = SceneKit.Obj("Ocean HQ", null, false);
        menu.controls = controls;
        menu.colorChangeScript = colors;
        // Pause and Resume call the same toggle.
        SceneKit.Button("Pause", canvas, menu.ToggleGameModeMenu);
        menu.gameModeMenu = SceneKit.Group("Game menu", canvas, false);
        SceneKit.Button("Resume", menu.gameModeMenu.transform, menu.ToggleGameModeMenu);
        SceneKit.Button("Menu", menu.gameModeMenu.transform, menu.loadMenu);
        SceneKit.Button("Play again", menu.gameModeMenu.transform, menu.reloadScene);
        menu.enterHighScoreUI = SceneKit.Group("Enter high score", canvas, false);
        Transform enter = menu.enterHighScoreUI.transform;
        menu.EnterHighScorePointsText = SceneKit.Label("Score", enter);
        menu.EnterHighScorePointsCoreText = SceneKit.Label("Score without bonus", enter);
        menu.EnterHighScorePointsBonusText = SceneKit.Label("Bonus", enter);
        menu.nameInputField = SceneKit.Add<InputField>(SceneKit.Ui("Name", enter));
        // The two save buttons differ only in the argument passed to SaveHighScore: true for the
        // menu button, false for play again.
        SceneKit.Button("Save and menu", enter, () => menu.SaveHighScore(true));
        SceneKit.Button("Save and play again", enter, () => menu.SaveHighScore(false));

        ScreenState.Watch(ship, "ship", () => FreeModeScene.ShipLine(sm));
        ScreenState.Watch(cam, "saturation", () => colors.saturation.ToString("F1"));
    }

    /// <summary>
    /// Each gate has a 30 by 10 by 2 trigger box, scores 100, raises the multiplier by 1, and gets
    /// its own "Passage" material.
    /// </summary>
    private static void Gate(Transform parent, int i, Material next)
    {
        GameObject gate = SceneKit.Obj("Gate " + i, parent);
        gate.transform.position = new Vector3(0, 0, 50 * i);
        BoxCollider box = SceneKit.Add<BoxCollider>(gate);
        box.size = new Vector3(30, 10, 2);
        ScoreValues values = SceneKit.Add<ScoreValues>(gate);
        values.score = 100;
        values.increaseMultiplierWith = 1;
        MeshRenderer mr = SceneKit.Add<MeshRenderer>(gate);
        mr.sharedMaterial = new Material("Passage");
        PassageColliders passage = SceneKit.Add<PassageColliders>(gate);
        passage.boxColl = box;
        passage.nextPassageMat = next;
        passage.mr = mr;
        passage.anim = SceneKit.Add<Animator>(gate);
        // The watch reads "passed" if the renderer is off, or if the box is off and the material
        // is the shared one. Otherwise it reads "next" while the box is enabled, and "ahead" when
        // it is not.
        ScreenState.Watch(gate, gate.name, () => !mr.enabled || (!box.enabled && mr.sharedMaterial == next) ? "passed" : (box.enabled ? "next" : "ahead"));
    }

    private static void Buoy(Vector3 position)
    {
        GameObject buoy = SceneKit.Obj("Buoy");
        buoy.transform.position = position;
        SceneKit.Add<BoxCollider>(buoy).size = new Vector3(2, 4, 2);
        SceneKit.Add<Animator>(buoy);
        BuoySinking sink = SceneKit.Add<BuoySinking>(buoy);
        // Sinking starts disabled. The obstacle holds the reference, and the watch reads "afloat"
        // while canGetHit is true.
        sink.enabled = false;
        BuoyObstacle obstacle = SceneKit.Add<BuoyObstacle>(buoy);
        obstacle.buoySink = sink;
        obstacle.idleEffects = new[] { SceneKit.Obj("Buoy light", buoy.transform) };
        ScreenState.Watch(buoy, "buoy", () => obstacle.canGetHit ? "afloat" : "sinking at " + SceneKit.Round(buoy.transform.position));
    }
}
