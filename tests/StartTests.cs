/*
 * Checks a new game's opening state: each hero group offers hiring with its level and progress
 * hidden, the splash screen and music start, and gold reads 50 after one step.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FreshSaveShows50GoldAndOffersEveryHeroForHire()
    {
        Game game = new Game();

        foreach (string hero in Scene.Heroes) {
            Assert.StartsWith("Hire ", Game.Text(hero + "_Group/Buy_Text"));
            Assert.False(Game.Find(hero + "_Group/Level").activeSelf);
            Assert.False(Game.Find(hero + "_Group/ProgressBackground/Progress").activeSelf);
        }
        Assert.Equal("Hire 12 gp", Game.Text("Fighter_Group/Buy_Text"));
        Assert.Equal("Hire 146 gp", Game.Text("Wizard_Group/Buy_Text"));
        Assert.True(game.Main.SplashScreen.activeSelf);
        Assert.True(game.Main.BGMusicObject.GetComponent<AudioSource>().isPlaying);

        game.player.Step();
        Assert.Equal("50 gp", Game.Text("TotalGoldUI"));
        game.Do("wait 1.4");
        Assert.True(game.Main.SplashScreen.activeSelf);
        // The two waits bracket the splash screen's closing between 1.4 and 1.6 seconds of
        // waiting.
        game.Do("wait 0.2");
        Assert.False(game.Main.SplashScreen.activeSelf);
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
