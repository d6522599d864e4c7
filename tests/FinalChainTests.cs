using System;
using UnityEngine;
using Xunit;

public class FinalChainTests
{
    [Fact]
    public void AHeroOnAFinalQuestFindsItAgainAfterARestart()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Fighter_num_levels", 110);
        PlayerPrefs.SetInt("Fighter_is_on_quest", 1);
        PlayerPrefs.SetString("quest_final_1_timestarted", DateTime.UtcNow.ToBinary().ToString());
        Game game = new Game(false);
        game.player.Step();
        Assert.Equal("Much to Discuss", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));
        Assert.Equal("<b>Needs Encouragement</b>", Game.Text("Fighter_Group/Buy_Text"));

        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal("Much to Discuss", Game.Text("QuestPanel/QuestDetailPanel/QuestTitle"));
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
