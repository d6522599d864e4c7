/*
 * Checks hiring and levelling heroes, their runs and the gold they bring, gold gathered while
 * away, and the gold text format. Gold is stored as a float in units of 100,000 gp, so 1f shows as
 * 100,000 gp. Hero tiles show the price for the current level-up multiple. Their buttons are grey
 * when that price can't be paid.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests
{
    const string FighterGold = "Fighter_Group/ProgressBackground/Progress/GoldPerRun";

    [Fact]
    public void HiringOpensTheNewHirePopupAndLevelsFollowTheMultiple()
    {
        // 1f is 100,000 gp; hiring the Fighter costs 12 gp, leaving 99,988.
        Game game = Game.From(("total_gold", 1f));
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal(1, game.Hero("Fighter").num_levels);
        Assert.Equal("99,988 gp", game.Main.ConvertGoldFloatToText(game.Main.total_gold));
        Assert.True(game.Main.LevelUpNoiseGameObject.GetComponent<AudioSource>().isPlaying);
        Assert.True(game.Main.NewHireUI.activeSelf);
        Assert.Equal("The Fighter!", Game.Text("NewHireUI/NewHireHeroTitle"));
        Assert.StartsWith("Young and ambitious, The Fighter", Game.Text("NewHireUI/NewHireHeroStory"));
        Assert.Equal("the fighter color", Game.Find("NewHireUI/NewHireHeroImage").GetComponent<Image>().sprite.name);
        game.Do("MainGame.CloseNewHireUI");
        Assert.False(game.Main.NewHireUI.activeSelf);

        // The setting moves from x1 to x10, so one press adds 10 levels. With the hero already
        // hired, no popup opens.
        game.Do("MainGame.ChangeLevelUpMultipleSetting", "MainGame.LevelUpHero Fighter");
        Assert.Equal("LvlUp x10", Game.Text("LevelUpMultipleButton/LevelUpMultipleButtonText"));
        Assert.Equal(11, game.Hero("Fighter").num_levels);
        Assert.False(game.Main.NewHireUI.activeSelf);
        game.player.Step();
        Assert.Equal("Lvl 11", Game.Text("Fighter_Group/Level"));
        // The setting goes round x1, x10, x25, x100, Max and back to x1.
        foreach (string setting in new[] { "LvlUp x25", "LvlUp x100", "LvlUp Max", "LvlUp x1" }) {
            game.Do("MainGame.ChangeLevelUpMultipleSetting");
            Assert.Equal(setting, Game.Text("LevelUpMultipleButton/LevelUpMultipleButtonText"));
        }
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void AHiredHeroRunsAndBringsGoldAtTheEndOfEachRun()
    {
        // A save without total_gold starts with 50 gp.
        Game game = Game.From(("Fighter_num_levels", 1));
        game.Do("wait 0.5");
        // The Fighter's run takes 1 s, so half a second fills about half the bar.
        Assert.InRange(Game.Fill("Fighter_Group/ProgressBackground/Progress"), .4f, .6f);
        Assert.Equal("50 gp", Game.Text("TotalGoldUI"));
        Assert.Equal("22 gp / sec", Game.Text(FighterGold));
        Assert.Equal("LvlUp x1\nFor 12 gp", Game.Text("Fighter_Group/Buy_Text"));
        // The Fighter's 12 gp is affordable from 50 gp, so its button is white, while the Wizard's
        // is grey.
        Assert.Equal(Color.white, Game.Find("Fighter_Group/ButtonBG").GetComponent<Image>().color);
        Assert.Equal(new Color(.5f, .5f, .5f), Game.Find("Wizard_Group/ButtonBG").GetComponent<Image>().color);

        // At 1.1 s the first run has ended: 50 + 22 = 72 gp.
        game.Do("wait 0.6");
        Assert.Equal("72 gp", Game.Text("TotalGoldUI"));
        // Five more runs bring 158 gp, enough for the Wizard's 146 gp.
        game.Do("wait 5");
        Assert.Equal(Color.white, Game.Find("Wizard_Group/ButtonBG").GetComponent<Image>().color);
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void GoldGatheredWhileAwayIsShownInAPopupThatCloses()
    {
        // 100 s away pays the Cleric's 6 whole runs of 16 s, 37,265 gp each.
        Game game = Game.From(("Cleric_num_levels", 1), ("last_update", Game.Ago(100)));
        // The first frame pays the time since last_update and opens the popup.
        game.player.Step();
        Assert.True(game.Main.GoldGatheredWhileAwayUI.activeSelf);
        Assert.Equal("223,591 gp", Game.Text("GoldGatheredWhileAwayUI/GoldGatheredWhileAwayText"));
        // The popup shows only the away gold; the total also holds the 50 gp the save starts with.
        Assert.Equal("223,641 gp", Game.Text("TotalGoldUI"));
        Assert.NotEqual(string.Empty, Game.Text("GoldGatheredWhileAwayUI/GoldGatheredWhileAwayTitle"));
        Assert.Contains("-The ", Game.Text("GoldGatheredWhileAwayUI/GoldGatheredWhileAwaySaying"));
        game.Do("MainGame.CloseGoldGatheredWhileAwayUI");
        Assert.False(game.Main.GoldGatheredWhileAwayUI.activeSelf);
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void TimeAwayPaysOnlyAfterMoreThan2sAtMost10000sAndNotForHeroesOnAQuest()
    {
        // 1 s is not more than 2 s, so nothing is paid and no popup opens.
        Game game = Game.From(("Fighter_num_levels", 1), ("last_update", Game.Ago(1)));
        game.player.Step();
        Assert.False(game.Main.GoldGatheredWhileAwayUI.activeSelf);

        game = Game.From(("Fighter_num_levels", 1), ("Wizard_num_levels", 25), ("Wizard_is_on_quest", 1),
            ("quest_wizard_1_timestarted", Game.Ago(10)), ("last_update", Game.Ago(50000)));
        game.player.Step();
        // 10000 runs of the Fighter's 1 s, none of the Wizard's.
        Assert.Equal("215,654 gp", Game.Text("GoldGatheredWhileAwayUI/GoldGatheredWhileAwayText"));
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void LevelsCostWhatTheTileOffersAndMaxBuysAllThatIsAffordable()
    {
        // .05 is 5,000 gp, enough for ten levels, and one change moves the setting to x10.
        Game game = Game.From(("Fighter_num_levels", 5), ("total_gold", .05f));
        game.Do("MainGame.ChangeLevelUpMultipleSetting");
        // The tile's offer is read after a frame, then compared with what the press really takes.
        game.player.Step();
        string offered = Game.Text("Fighter_Group/Buy_Text");
        float before = game.Main.total_gold;
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal(15, game.Hero("Fighter").num_levels);
        Assert.Equal(offered, "LvlUp x10\nFor " + game.Main.ConvertGoldFloatToText(before - game.Main.total_gold));

        // Three more changes go to x25, x100 and then Max. Max offers as many levels as the gold
        // left can pay, with the price of all of them.
        game.Do("MainGame.ChangeLevelUpMultipleSetting", "MainGame.ChangeLevelUpMultipleSetting", "MainGame.ChangeLevelUpMultipleSetting");
        game.player.Step();
        string[] offer = Game.Text("Fighter_Group/Buy_Text").Split('\n');
        before = game.Main.total_gold;
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal(offer[0], "LvlUp x" + (game.Hero("Fighter").num_levels - 15));
        Assert.Equal(offer[1], "For " + game.Main.ConvertGoldFloatToText(before - game.Main.total_gold));
        // Max spent all it could, so the gold left can't pay one more level and a second press
        // adds none.
        int levels = game.Hero("Fighter").num_levels;
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal(levels, game.Hero("Fighter").num_levels);
    }

    [Fact]
    public void GoldTextSwitchesToMilBilAndTrilAtTheirThresholds()
    {
        MainGame main = new Game().Main;
        // .0005 × 100,000 = 50 gp. From 10 (1,000,000 gp) the text counts Mil, from 10,000 Bil and
        // from 1e7 Tril, each with three decimals.
        Assert.Equal("50 gp", main.ConvertGoldFloatToText(.0005f));
        Assert.Equal("999,990 gp", main.ConvertGoldFloatToText(9.9999f));
        Assert.Equal("1.000 Mil gp", main.ConvertGoldFloatToText(10f));
        Assert.Equal("999.900 Mil gp", main.ConvertGoldFloatToText(9999f));
        Assert.Equal("1.000 Bil gp", main.ConvertGoldFloatToText(10000f));
        Assert.Equal("1.000 Tril gp", main.ConvertGoldFloatToText(1e7f));
    }
}
