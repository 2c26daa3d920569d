/*
 * Plays whole races through the Play shell with key holds and waits, checking what the screen
 * reports at each stage. This covers the warm-up and countdown with the controls hidden, gate and
 * buoy scoring with the combo, the end screen with its time bonus, and saving to the high-score
 * file. Two more runs cover a timer running out and F5, and pausing with Escape.
 */
using System.IO;
using Xunit;

public class RaceTests
{
    [Fact]
    public void RaceRunsCountdownGatesAndBuoyToTheSavedScore()
    {
        using (Play play = new Play())
        {
            // The race opens at 1:50 with time scale 2 and gate 1 marked next, and the pitch
            // controls are not yet shown.
            string race = play.Do("press Race");
            Assert.Contains("text Time: 1:50\n", race);
            Assert.Contains("time scale: 2\n", race);
            Assert.Contains("Gate 1: next\n", race);
            Assert.DoesNotContain("Port pitch value", race);

            // The controls are off through the warm-up and the countdown.
            Assert.DoesNotContain("Port revs value", play.Do("hold T 0.5"));
            // The countdown shows 3 after 5 seconds; 6 seconds later the controls appear with
            // revolutions at 0 and the clock at 1:49.
            Assert.Contains("shown: 3", play.Do("wait 5"));
            string go = play.Do("wait 6");
            Assert.Contains("text Port revs value: 0\n", go);
            Assert.Contains("text Time: 1:49\n", go);

            // Passing gate 1 at full revolutions and pitch gives 200 points and a 2x combo.
            string gate1 = play.Do("hold T+I+R+U 5", "wait 7");
            Assert.Contains("text Points: 200\n", gate1);
            Assert.Contains("text Combo: 2x\n", gate1);
            Assert.Contains("Gate 1: passed\n", gate1);
            Assert.Contains("Gate 2: next\n", gate1);

            // The buoy hit drops the points by 1000 to -800 and resets the combo; the buoy has
            // vanished 2.5 s later.
            string buoy = play.Do("wait 2");
            Assert.Contains("text Points: -800\n", buoy);
            Assert.Contains("text Combo: 1x\n", buoy);
            Assert.Contains("text Buoys hit: 1\n", buoy);
            Assert.Contains("buoy: sinking", buoy);
            Assert.Contains("buoy: -\n", play.Do("wait 2.5"));

            // At the finish the time scale is 0, and the score is -300 plus a time bonus above
            // 80000.
            string end = play.Do("wait 10");
            Assert.Contains("time scale: 0\n", end);
            Assert.Contains("text Points: -300\n", end);
            Assert.Contains("text Combo: 3x\n", end);
            Assert.Contains("text Score without bonus: -300 Points\n", end);
            Assert.Contains("shown: Enter high score\n", end);
            HighScoreController score = Play.Find<HighScoreController>("HighScoreController");
            Assert.Equal(-300 + score.TimeBonus, score.Score);
            Assert.True(score.TimeBonus > 80000);
            Assert.Contains("text Bonus: Time Bonus: " + score.TimeBonus + " Points\n", end);

            // Escape does not open the pause menu over the name entry.
            Assert.Equal(string.Empty, play.Do("hold Escape 0.1"));

            string menu = play.Do("press Save and menu");
            Assert.Contains("scene: MainMenu\n", menu);
            // The untyped name is saved as no-name, with the score cast to an int, both in the
            // menu list and in the JSON file.
            Assert.Contains("text High scores: 1. no-name  " + (int)score.Score + "\n", menu);
            Assert.Contains("{\"name\":\"no-name\",\"points\":" + (int)score.Score + "}", File.ReadAllText(Play.HighScoreFile));
        }
    }

    [Fact]
    public void TimeOutEndsTheRaceWithoutBonusAndSavePlaysAgain()
    {
        using (Play play = new Play())
        {
            // wait 11 covers the countdown and wait 111 the 1:50 race, so the clock reaches 0:00
            // with no bonus.
            string end = play.Do("press Race", "wait 11", "wait 111");
            Assert.Contains("text Time: 0:00\n", end);
            Assert.Contains("shown: Controls, Enter high score\n", end);
            Assert.Contains("text Score: 0 Points\n", end);
            Assert.Contains("text Bonus: Time Bonus: 0 Points\n", end);

            play.Do("type Anna");
            string again = play.Do("press Save and play again");
            Assert.Contains("text Time: 1:50\n", again);
            Assert.Contains("time scale: 2\n", again);
            Assert.Equal("Anna", ApplicationManager.Instance.JsonHSList[0].name);
        }
    }

    [Fact]
    public void F5LetsTheTimerRunOutAndEscapePausesTheRace()
    {
        using (Play play = new Play())
        {
            // After F5 the timer runs out without the name entry appearing.
            string late = play.Do("press Race", "wait 11", "hold F5 0.1", "wait 111");
            Assert.Contains("text Time: 0:00\n", late);
            Assert.DoesNotContain("Enter high score", late);

            string paused = play.Do("hold Escape 0.1");
            Assert.Contains("time scale: 0\n", paused);
            Assert.Contains("saturation: 0.4\n", paused);
            Assert.Contains("buttons: Pause, Resume, Menu, Play again\n", paused);

            string resumed = play.Do("hold Escape 0.1");
            Assert.Contains("time scale: 2\n", resumed);
            Assert.Contains("saturation: 1.0\n", resumed);

            string again = play.Do("press Pause", "press Play again");
            Assert.Contains("text Time: 1:50\n", again);
            Assert.Contains("time scale: 2\n", again);
        }
    }
}
