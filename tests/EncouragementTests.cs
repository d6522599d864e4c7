/*
 * Loads a save with a level-1 Wizard and a Fighter sent on its first quest, then turns
 * encouragement mode on. It checks that level-up presses now tap heroes instead of buying levels.
 * The Wizard's run bar jumps ahead without a level, and the Fighter's saved quest start is pushed
 * back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EncouragementTests
{
    [Fact]
    public void ATapMovesARunForwardAndCheersAQuestJustStarted()
    {
        Game game = Game.From(("Wizard_num_levels", 1), ("Fighter_num_levels", 25));
        game.player.Step();
        game.StartQuest("fighter", 1);
        // Kept as the raw ticks string so the later shift can be checked exactly.
        string started = PlayerPrefs.GetString("quest_fighter_1_timestarted");

        game.Do("MainGame.ToggleEncouragementMode");
        Assert.Equal("Encouragement Mode: ON", Game.Text("EncouragementButton/Text"));
        Assert.False(game.Main.LevelUpMultipleButton.GetComponent<Button>().interactable);

        Image bar = Game.Find("Wizard_Group/ProgressBackground/Progress").GetComponent<Image>();
        float before = bar.fillAmount;
        game.Do("MainGame.LevelUpHero Wizard");
        // Together that is about .541 s of the Wizard's 4 s run, a fill gain near .135.
        game.player.Step();
        // The 4 s run moves on by .5 + 4/500 s, besides the frame's own 1/30 s.
        Assert.InRange(bar.fillAmount - before, .13f, .14f);
        Assert.Equal("Lvl 1", Game.Text("Wizard_Group/Level"));
        Assert.True(game.Main.EncouragementNoiseGameObject.GetComponent<AudioSource>().isPlaying);

        for (int tap = 0; tap < 11; tap++) {
            game.Do("MainGame.LevelUpHero Fighter");
        }
        Assert.Equal("<b>Feeling Good</b>", Game.Text("Fighter_Group/Buy_Text"));
        // Over the 11 taps, 11 × 1,100,000 ticks, or 1.21 s, come off the saved start.
        game.Do("wait 1.1");
        // Each tap moves the 10 s quest's start back by 10 * 10000 + 1000000 ticks.
        Assert.Equal(long.Parse(started) - 11 * 1100000L, long.Parse(PlayerPrefs.GetString("quest_fighter_1_timestarted")));
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
