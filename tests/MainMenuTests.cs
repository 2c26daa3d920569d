/*
 * Checks the main menu two ways: through Program.Main with scripted console input and captured
 * output, and through Play set up with a high-score file or configuration flags, matching the
 * printed lines, the rewritten file and ApplicationManager's list.
 */
using System;
using System.IO;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void StartShowsTheMenuOpensRaceAndFreeModeAndQuitEnds()
    {
        using (new Play(start: false))
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // After quit comes Free 3D, which must never run; the assert that no 3D mark appears
            // checks that input stops at quit.
            Console.SetIn(new StringReader("press Race\npress Pause\npress Menu\npress Free 2D\nquit\npress Free 3D\n"));
            Console.SetOut(output);
            try
            {
                Program.Main();
            }
            finally
            {
                // Console.Out is restored in finally so that a failure in Main does not leave
                // later output in the StringWriter.
                Console.SetOut(console);
            }
            string said = output.ToString();
            Assert.Contains("scene: MainMenu\n", said);
            Assert.Contains("text High scores: \n", said);
            Assert.Contains("buttons: Free 2D, Free 3D, Race, Delete high scores, Exit\n", said);
            // Comparing the first Game2 line with the last MainMenu line checks that the menu
            // comes back after the race and before free mode.
            Assert.True(said.IndexOf("scene: Game2") < said.LastIndexOf("scene: MainMenu"));
            Assert.True(said.LastIndexOf("scene: MainMenu") < said.IndexOf("scene: FreeMode"));
            Assert.DoesNotContain("view marked: 3D", said);
        }
    }

    [Fact]
    public void ListShowsSavedScoresBestFirstAndDeleteEmptiesListAndFile()
    {
        // The third name holds }, [ and ] inside its string, so this checks that names are read
        // whole; the list must also sort 300, 120, 50.
        using (Play play = new Play(highScores: "{\"name\":\"Bo\",\"points\":50},\n{\"name\":\"Al\",\"points\":300},\n{\"name\":\"Cy},[2]\",\"points\":120}\n"))
        {
            Assert.Contains("text High scores: 1. Al  300 | 2. Cy},[2]  120 | 3. Bo  50\n", play.Start);

            Assert.Contains("text High scores: \n", play.Do("press Delete high scores"));
            Assert.Equal("{\"Highscore\":[\n]}", File.ReadAllText(Play.HighScoreFile));
            Assert.Empty(ApplicationManager.Instance.JsonHSList);
        }
    }

    [Fact]
    public void ConfigHidesDeleteAndExitAndShowsFps()
    {
        using (Play play = new Play(deleteButton: false, exitButton: false, fps: true))
        {
            Assert.Contains("buttons: Free 2D, Free 3D, Race\n", play.Start);
            Assert.Contains("text Fps: 60 fps\n", play.Start);
            Assert.StartsWith("no button", play.Do("press Exit"));
        }
        using (Play play = new Play())
        {
            Assert.DoesNotContain("text Fps", play.Start);
            play.Do("press Exit");
            Assert.True(play.Shell.Ended);
        }
    }
}
