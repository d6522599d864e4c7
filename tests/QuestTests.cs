/*
 * Follows a hero through a quest: opening it from the tile, starting it, watching its progress,
 * and the restart that ends it with a faster run and its ending text. Other tests check how
 * completed flags in the save unlock later quests and the final chain. They also check how the
 * best completed tier and the awards earned set run speed, and how awards shorten quest times.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests
{
    [Fact]
    public void AHeroGoesOnAQuestAndComesBackFasterWithItsEnding()
    {
        Game game = Game.From(("Fighter_num_levels", 25));
        // Level 25 meets the first quest's requirement, and after a frame the tile's ready marker
        // shows.
        game.player.Step();
        Assert.True(Game.Find("Fighter_Group/ReadyToQuest").activeSelf);
        game.Do("QuestBehavior.OpenReadyToQuestButton fighter");
        Assert.Equal("Rats!", Game.Text("QuestPanel/QuestDetailPanel/QuestTitle"));
        Assert.Equal("Requirements:\n Lvl: 25", Game.Text("QuestPanel/QuestDetailPanel/ReqText"));
        Assert.Equal("00:00:10", Game.Text("QuestPanel/QuestDetailPanel/timeleft"));
        Assert.True(game.Quests.StartQuestButton.GetComponent<Button>().interactable);
        game.Do("QuestBehavior.DoQuest");
        Assert.False(game.Quests.QuestPanel.activeSelf);
        Assert.Equal("Rats!", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));
        Assert.True(Game.Find("Fighter_Group/Upgrade/OnAQuest").activeSelf);

        // Progress is measured from the saved start time, not from the frame clock. After 2.1 s of
        // frames the bar still shows 5 of 10 s, that is .5.
        PlayerPrefs.SetString("quest_fighter_1_timestarted", Game.Ago(5));
        game.Do("wait 2.1");
        Assert.Equal(.5f, Game.Fill("Fighter_Group/ProgressBackground/Progress"));
        // On a quest, a level-up press opens the quest's detail and buys no level.
        game.Do("MainGame.LevelUpHero Fighter");
        Assert.Equal("Rats!", Game.Text("QuestPanel/QuestDetailPanel/QuestTitle"));
        Assert.Equal(.5f, Game.Fill("QuestPanel/QuestDetailPanel/progress"));
        Assert.Equal(25, game.Hero("Fighter").num_levels);

        // The game is started again after the quest's 10 s are up.
        PlayerPrefs.SetString("quest_fighter_1_timestarted", Game.Ago(11));
        // The restart keeps the save, and the first frame sees the 10 s are up and ends the quest.
        game = new Game(false);
        game.player.Step();
        Assert.False(game.Hero("Fighter").isOnAQuest);
        // Finishing quest 1 gives a run bonus of 2.
        Assert.Equal(2f, game.Hero("Fighter").quest_time_to_run_bonus);
        Assert.True(game.Quests.CompletedQuestPanel.activeSelf);
        Assert.Equal("Those vermin stood no chance against the Fighter!", Game.Text("CompletedQuestPanel/Scroll View/EndQuestTextBox"));
        Assert.Equal("the fighter color", Game.Find("CompletedQuestPanel/HeroImage").GetComponent<Image>().sprite.name);
        // The panel is closed with the quest's key, hero and number.
        game.Do("QuestBehavior.ToggleViewQuestCompletedPanel fighter_1");
        Assert.False(game.Quests.CompletedQuestPanel.activeSelf);

        game.Do("QuestBehavior.ToggleQuestPanel", "QuestBehavior.SelectAHero fighter");
        Assert.Equal("Rats Again!?", Game.Text("QuestPanel/QuestButton2/Text"));
        game.Do("QuestBehavior.ToggleQuestDetailUI 1");
        // A completed quest shows no Start button, and ReviewQuest opens its ending again.
        Assert.False(game.Quests.StartQuestButton.activeSelf);
        game.Do("QuestBehavior.ReviewQuest");
        Assert.True(game.Quests.CompletedQuestPanel.activeSelf);
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void QuestButtonsUnlockInOrderAndTheFinalChainOnlyAfterAll36()
    {
        // Every hero's four quests are marked done except the Rogue's 2 to 4 and the Paladin's 4.
        List<(string, object)> saved = new List<(string, object)>();
        foreach (string hero in Scene.Heroes) {
            for (int quest = 1; quest <= 4; quest++) {
                if (!(hero == "Rogue" && quest > 1) && !(hero == "Paladin" && quest == 4)) {
                    saved.Add(("quest_" + hero.ToLower() + "_" + quest + "_completed", 1));
                }
            }
        }
        Game game = Game.From(saved.ToArray());
        game.Do("wait 1.1", "QuestBehavior.ToggleQuestPanel", "QuestBehavior.SelectAHero rogue");
        // With only its first quest done, the Rogue's board shows quest 2 but not 3. The checkbox
        // is white for done and transparent for not done.
        Assert.True(game.Quests.QuestButton2.activeSelf);
        Assert.False(game.Quests.QuestButton3.activeSelf);
        Assert.Equal(Color.white, Game.Find("QuestPanel/QuestButton1/checkbox").GetComponent<Image>().color);
        Assert.Equal(Color.clear, Game.Find("QuestPanel/QuestButton2/checkbox").GetComponent<Image>().color);
        Assert.False(Game.Find("QuestPanel/finalQuestButton").GetComponent<Button>().interactable);

        // Flags are written straight into the running game's save. The board is then closed and
        // reopened after 1.1 s of frames before the final button is checked.
        for (int quest = 2; quest <= 4; quest++) {
            PlayerPrefs.SetInt("quest_rogue_" + quest + "_completed", 1);
        }
        game.Do("wait 1.1", "QuestBehavior.ToggleQuestPanel", "QuestBehavior.ToggleQuestPanel");
        Assert.False(Game.Find("QuestPanel/finalQuestButton").GetComponent<Button>().interactable);
        PlayerPrefs.SetInt("quest_paladin_4_completed", 1);
        game.Do("wait 1.1", "QuestBehavior.ToggleQuestPanel", "QuestBehavior.ToggleQuestPanel");
        Assert.True(Game.Find("QuestPanel/finalQuestButton").GetComponent<Button>().interactable);
    }

    [Fact]
    public void RunsAreFasterByTheBestCompletedTierDoubledAtElevenAwardsAndAnAwardRaisesGold()
    {
        // The best completed tier sets the bonus. The Fighter's tier 3 gives 8, the Wizard's tier
        // 2 gives 4 and no quest gives 1; tier 1 gives 2, as the first test shows.
        Game game = Game.From(("quest_fighter_1_completed", 1), ("quest_fighter_3_completed", 1), ("quest_wizard_2_completed", 1),
            ("kings_awards_earned", 10), ("Fighter_num_levels", 1));
        Assert.Equal(8f, game.Hero("Fighter").quest_time_to_run_bonus);
        Assert.Equal(4f, game.Hero("Wizard").quest_time_to_run_bonus);
        Assert.Equal(1f, game.Hero("Rogue").quest_time_to_run_bonus);
        // 22 gp a run with no award, a quarter more with one or more.
        Assert.Equal("27 gp", Game.Text("Fighter_Group/ProgressBackground/Progress/GoldPerRun"));

        // Eleven awards double every bonus, to 16 for the Fighter and 2 for the Rogue, and the
        // restart reads the new count.
        PlayerPrefs.SetInt("kings_awards_earned", 11);
        game = new Game(false);
        Assert.Equal(16f, game.Hero("Fighter").quest_time_to_run_bonus);
        Assert.Equal(2f, game.Hero("Rogue").quest_time_to_run_bonus);
    }

    [Fact]
    public void EachAwardFromTheSecondHalvesOneMoreHerosQuests()
    {
        // The same quests object is asked again after each SetInt, so quest times follow the saved
        // award count without a restart.
        QuestBehavior quests = Game.From(("kings_awards_earned", 1)).Quests;
        Assert.Equal(10f, quests.getQuest("fighter_1").GetSecondsToComplete());
        // From the second award on, each award halves one more hero's quests. At 2 the Fighter's
        // 10 s become 5, and at 3 the Wizard's 240 s become 120.
        PlayerPrefs.SetInt("kings_awards_earned", 2);
        Assert.Equal(5f, quests.getQuest("fighter_1").GetSecondsToComplete());
        Assert.Equal(240f, quests.getQuest("wizard_1").GetSecondsToComplete());
        PlayerPrefs.SetInt("kings_awards_earned", 3);
        Assert.Equal(120f, quests.getQuest("wizard_1").GetSecondsToComplete());
        Assert.Equal(1000f, quests.getQuest("rogue_1").GetSecondsToComplete());
        PlayerPrefs.SetInt("kings_awards_earned", 10);
        Assert.Equal(2500f, quests.getQuest("paladin_1").GetSecondsToComplete());
        Assert.Equal(6000f, quests.getQuest("final_1").GetSecondsToComplete());
    }
}
