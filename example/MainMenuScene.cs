// The start's part of the engine: the MainMenu scene (build index 0), built in code as the scene file would hold it.
using UnityEngine;

public static class MainMenuScene
{
    public static void Build()
    {
        GameObject app = SceneKit.Obj("ApplicationManager");
        SceneKit.Add<ApplicationManager>(app);

        Transform canvas = SceneKit.Ui("Canvas", null).transform;
        MenuManager menu = SceneKit.Add<MenuManager>(SceneKit.Obj("MenuManager"));
        menu.highScoreText = SceneKit.Label("High scores", canvas);
        menu.fpsText = SceneKit.Label("Fps", canvas);

        // The buttons reach ApplicationManager through Instance, which stays over scene loads.
        SceneKit.Button("Free 2D", canvas, () => ApplicationManager.Instance.loadFreeMode(false));
        SceneKit.Button("Free 3D", canvas, () => ApplicationManager.Instance.loadFreeMode(true));
        SceneKit.Button("Race", canvas, () => ApplicationManager.Instance.loadGameMode(2));
        menu.deleteHSButton = SceneKit.Button("Delete high scores", canvas, () =>
        {
            ApplicationManager.Instance.DeleteHighScore();
            menu.ShowHighScores();
        }).gameObject;
        menu.exitButton = SceneKit.Button("Exit", canvas, Application.Quit).gameObject;
    }
}
