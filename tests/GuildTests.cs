/*
 * Covers selling the guild for king's favors and spending favors on awards. Selling called with
 * true asks for confirmation, while false sells at once. A sale adds the favors to gain to those
 * held, keeps the awards earned and resets gold and hero levels. Awards are picked from a panel of
 * tagged rows, paid in favors and marked when earned, and one already earned can't be claimed
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GuildTests
{
    [Fact]
    public void SellingTheGuildRestartsItWithTheFavorsAddedAndTheAwardsKept()
    {
        Game game = Game.From(("kings_favors", 7), ("kings_awards_earned", 3), ("Paladin_num_levels", 1), ("Fighter_num_levels", 11), ("total_gold", 5f));
        game.Do("MainGame.OpenSellGuildUI");
        Assert.Equal("7", Game.Text("SellGuildUIPanel/NumKingsFavorsText"));
        // The Fighter's one level above 10 adds .25 to the Paladin's 4.08, and about 4.33 rounds
        // down to 4.
        Assert.Equal("4", Game.Text("SellGuildUIPanel/NumKingsFavorsToGainText"));
        game.Do("MainGame.SellGuild true");
        Assert.True(game.Main.SellGuildUIConfirmPanel.activeSelf);
        game.Do("MainGame.SellGuild_Cancel", "MainGame.CloseSellGuildUI");
        Assert.False(game.Main.SellGuildUIConfirmPanel.activeSelf);
        Assert.False(game.Main.SellGuildUIPanel.activeSelf);

        // With false the guild is sold without the confirm panel. The frame after it lets the
        // tiles show the restarted guild.
        game.Do("MainGame.OpenSellGuildUI", "MainGame.SellGuild false");
        game.player.Step();
        // 7 held plus the 4 gained.
        Assert.Equal(11, PlayerPrefs.GetInt("kings_favors"));
        Assert.Equal(3, PlayerPrefs.GetInt("kings_awards_earned"));
        Assert.Equal("LvlUp x1\nFor 12 gp", Game.Text("Fighter_Group/Buy_Text"));
        // 50 gp is what a save without total_gold shows.
        Assert.Equal("50 gp", Game.Text("TotalGoldUI"));
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void FavorsToGainAddAQuarterForEachHeroAboveLevel10AndAreRoundedDown()
    {
        // Three quarters, the Paladin's 4.08 and crumbs from the others' levels.
        Game game = Game.From(("Fighter_num_levels", 10), ("Wizard_num_levels", 11), ("Rogue_num_levels", 11), ("Cleric_num_levels", 11), ("Paladin_num_levels", 1));
        // .75 + 4.08 is 4.83, plus crumbs still under 5, so 4.
        game.Do("MainGame.OpenSellGuildUI");
        Assert.Equal("4", Game.Text("SellGuildUIPanel/NumKingsFavorsToGainText"));
    }

    [Fact]
    public void TheNextAwardIsClaimedWithFavorsAndMarkedEarned()
    {
        Game game = Game.From(("kings_favors", 120));
        game.Do("AwardBehavior.toggleAwardPanel");
        Assert.Equal("Kings Favor: 120", Game.Text("AwardPanel/KingsFavorValue"));
        // The second image in each row is its earned mark, transparent until the award is earned
        // and white after.
        GameObject[] rows = GameObject.FindGameObjectsWithTag("award_group_button");
        Assert.Equal(11, rows.Length);
        Assert.Equal(Color.clear, rows[0].GetComponentsInChildren<Image>()[1].color);
        Assert.False(rows[1].GetComponentInChildren<Button>().interactable);

        // press picks an award row by its name, and the panel then shows that award's cost and
        // text.
        game.Do("press Pat on Back");
        Assert.Equal("Cost: 50", Game.Text("AwardPanel/AwardCost"));
        Assert.StartsWith("Nothing says 'Good Job'", Game.Text("AwardPanel/AwardDesc"));
        Assert.True(Game.Find("AwardPanel/ClaimAward").GetComponent<Button>().interactable);
        // Claiming saves one more award earned and takes the 50 favors: 120 - 50 = 70.
        game.Do("AwardBehavior.ClaimAward");
        Assert.Equal(1, PlayerPrefs.GetInt("kings_awards_earned"));
        Assert.Equal("Kings Favor: 70", Game.Text("AwardPanel/KingsFavorValue"));
        rows = GameObject.FindGameObjectsWithTag("award_group_button");
        Assert.Equal(11, rows.Length);
        Assert.Equal(Color.white, rows[0].GetComponentsInChildren<Image>()[1].color);

        game.Do("press Fighter Of The Year");
        Assert.False(Game.Find("AwardPanel/ClaimAward").GetComponent<Button>().interactable);
        game.Do("AwardBehavior.toggleAwardPanel");
        Assert.False(game.player.Controller.GetComponent<AwardBehavior>().AwardPanel.activeSelf);
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void AnAwardAlreadyEarnedCannotBeClaimedAgain()
    {
        // The two awards earned include Pat on Back. So 1000 favors don't enable its claim, and
        // ClaimAward changes neither count.
        Game game = Game.From(("kings_favors", 1000), ("kings_awards_earned", 2));
        game.Do("AwardBehavior.toggleAwardPanel", "press Pat on Back");
        Assert.False(Game.Find("AwardPanel/ClaimAward").GetComponent<Button>().interactable);
        game.Do("AwardBehavior.ClaimAward");
        Assert.Equal(2, PlayerPrefs.GetInt("kings_awards_earned"));
        Assert.Equal(1000, PlayerPrefs.GetInt("kings_favors"));
    }
}
