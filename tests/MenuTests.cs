/*
 * Checks the menu's sound and gold-display toggles and that the sound setting outlasts a restart.
 * It also checks that the store button sends a window-open script out through the console, and
 * that the debug buttons add gold and favors and wipe the save.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TheMenuTurnsSoundOffAndOnAndShowsGoldPerRunOrPerSecond()
    {
        Game game = Game.From(("Fighter_num_levels", 1));
        AudioSource click = game.Main.ButtonClickGameObject.GetComponent<AudioSource>();
        game.Do("MainGame.ToggleMenuUI");
        Assert.True(game.Main.MenuPanel.activeSelf);
        Assert.True(click.isPlaying);
        // With sound off, closing the menu plays no click and the background music is stopped.
        game.Do("MainGame.toggleSound", "wait 1.1", "MainGame.ToggleMenuUI");
        Assert.False(game.Main.MenuPanel.activeSelf);
        Assert.False(click.isPlaying);
        Assert.False(game.Main.BGMusicObject.GetComponent<AudioSource>().isPlaying);

        // false keeps the save, so the restarted game reads the sound setting stored before.
        game = new Game(false);
        Assert.Equal("Sound: OFF", game.Main.ToggleSoundText.GetComponent<Text>().text);
        Assert.False(game.Main.BGMusicObject.GetComponent<AudioSource>().isPlaying);
        game.Do("MainGame.toggleSound");
        Assert.Equal("Sound: ON", game.Main.ToggleSoundText.GetComponent<Text>().text);
        Assert.True(game.Main.BGMusicObject.GetComponent<AudioSource>().isPlaying);

        // The first toggle switches hero labels from per second to per run, and the second
        // switches back. Each label is read after 2.1 s of frames.
        game.Do("MainGame.toggleShowGoldAs", "wait 2.1");
        Assert.Equal("Show Gold As: GP per Run", game.Main.ShowGoldAsButton.GetComponentInChildren<Text>().text);
        Assert.Equal("22 gp", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));
        game.Do("MainGame.toggleShowGoldAs", "wait 2.1");
        Assert.Equal("Show Gold As: GP/second", game.Main.ShowGoldAsButton.GetComponentInChildren<Text>().text);
        Assert.Equal("22 gp / sec", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));
    }

    [Fact]
    public void TheStoreButtonAsksThePageThatHostsTheGameToOpenTheStore()
    {
        Game game = new Game();
        StringWriter console = new StringWriter();
        // Console output is captured only for the call and put back in finally, so a throwing call
        // can't leave later output going into this writer.
        TextWriter before = Console.Out;
        Console.SetOut(console);
        try {
            game.Do("MainGame.OpenGooglePlay");
        } finally {
            Console.SetOut(before);
        }
        // The call reaches the console as an ExternalEval line whose script opens the Google Play
        // store page.
        Assert.StartsWith("ExternalEval: window.open(\"https://play.google.com/store/apps/details?id=", console.ToString());
    }

    [Fact]
    public void DebugButtonsAddGoldAndFavorsAndWipeTheSave()
    {
        Game game = Game.From(("Fighter_num_levels", 3));
        // Shown as 10,000 Tril gp, that is 1e16 gp, or 1e11 in the stored units; favors read
        // 1,000,000 after it.
        game.Do("MainGame.DEBUGADDMONEY");
        Assert.Equal("10,000.000 Tril gp", game.Main.ConvertGoldFloatToText(game.Main.total_gold));
        Assert.Equal(1000000, PlayerPrefs.GetInt("kings_favors"));

        // After the wipe and a frame, favors read 0 and the Fighter's price is back to the 12 gp
        // of a fresh save.
        game.Do("MainGame.DEBUGCLEARPREFS");
        game.player.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("kings_favors"));
        Assert.Equal("LvlUp x1\nFor 12 gp", Game.Text("Fighter_Group/Buy_Text"));
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
