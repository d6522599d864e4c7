/*
 * Sets up a save where every hero has finished its four quests and all but the Paladin reach level
 * 110. It checks that the final chain's first quest stays locked until the last level is bought,
 * then sends every hero at once. After a restart with the quest's time passed, the first frame
 * frees all heroes, shows the ending and unlocks the next quest of the chain. A second test
 * restarts with one hero already on it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinalChainTests
{
    [Fact]
    public void TheFinalChainNeedsEveryHerosLevelSendsThemAllAndItsEndFreesThem()
    {
        List<(string, object)> saved = new List<(string, object)> { ("total_gold", 1e9f) };
        foreach (string hero in Scene.Heroes) {
            saved.Add((hero + "_num_levels", hero == "Paladin" ? 109 : 110));
            for (int quest = 1; quest <= 4; quest++) {
                saved.Add(("quest_" + hero.ToLower() + "_" + quest + "_completed", 1));
            }
        }
        Game game = Game.From(saved.ToArray());
        game.Do("wait 1.1", "QuestBehavior.ToggleQuestPanel", "QuestBehavior.SelectAHero final", "QuestBehavior.ToggleQuestDetailUI 1");
        Assert.Equal("Much to Discuss", Game.Text("QuestPanel/QuestDetailPanel/QuestTitle"));
        Assert.Equal("Requirements:\n All Heroes Lvl: 110", Game.Text("QuestPanel/QuestDetailPanel/ReqText"));
        Button start = game.Quests.StartQuestButton.GetComponent<Button>();
        Assert.False(start.interactable);
        // One level brings the Paladin from 109 to 110, meeting the requirement, and the detail is
        // reopened before Start is checked.
        game.Do("MainGame.LevelUpHero Paladin", "QuestBehavior.ToggleQuestDetailUI 1");
        Assert.True(start.interactable);
        game.Do("QuestBehavior.DoQuest");
        foreach (string hero in Scene.Heroes) {
            Assert.True(game.Hero(hero).isOnAQuest);
        }

        // Started again once the quest's time is up, its Start can't be pressed before its end shows.
        PlayerPrefs.SetString("quest_final_1_timestarted", Game.Ago(6001));
        // Passing false keeps the save, so the restart finds the quest started 6001 s ago.
        game = new Game(false);
        game.Do("QuestBehavior.ToggleQuestPanel", "QuestBehavior.SelectAHero final", "QuestBehavior.ToggleQuestDetailUI 1");
        Assert.False(game.Quests.StartQuestButton.GetComponent<Button>().interactable);
        game.player.Step();
        foreach (string hero in Scene.Heroes) {
            Assert.False(game.Hero(hero).isOnAQuest);
        }
        Assert.True(game.Quests.CompletedQuestPanel.activeSelf);
        // For the final chain the ending's hero image is cleared to transparent, where a hero's
        // own quest shows its sprite.
        Assert.Equal(Color.clear, Game.Find("CompletedQuestPanel/HeroImage").GetComponent<Image>().color);
        game.Do("QuestBehavior.ToggleViewQuestCompletedPanel final_1", "QuestBehavior.SelectAHero final");
        Assert.Equal("Back To the Wheel", Game.Text("QuestPanel/QuestButton2/Text"));
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void AHeroOnAFinalQuestFindsItAgainAfterARestart()
    {
        // Only the Fighter is marked on a quest, with the final chain's start just saved. After
        // the restart it is matched to that quest, not to one of its own.
        Game game = Game.From(("Fighter_num_levels", 110), ("Fighter_is_on_quest", 1), ("quest_final_1_timestarted", Game.Ago(0)));
        game.player.Step();
        Assert.Equal("Much to Discuss", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));
        Assert.Equal("<b>Needs Encouragement</b>", Game.Text("Fighter_Group/Buy_Text"));

        // While a hero is on a quest, a level-up press opens that quest's detail instead of
        // buying.
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal("Much to Discuss", Game.Text("QuestPanel/QuestDetailPanel/QuestTitle"));
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
