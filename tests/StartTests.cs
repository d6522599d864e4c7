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

        game.player.Step();
        Assert.Equal("50 gp", Game.Text("TotalGoldUI"));
        Assert.Equal(string.Empty, game.output.ToString());
    }
}
