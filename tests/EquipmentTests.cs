/*
 * Opens the equipment shop for a hero and buys the next weapon tier. It then checks the price
 * taken, the raised gold per run, the next tier offered and the tier saved per hero and slot. A
 * second test checks that the top tier offers and sells nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EquipmentTests
{
    [Fact]
    public void BuyingTheNextTierPaysAndRaisesGoldPerRun()
    {
        // Gold is kept in units of 100,000 gp, so .02 is 2,000 gp, and the 1,596 gp sword leaves
        // 404 gp.
        Game game = Game.From(("Fighter_num_levels", 1), ("Wizard_num_levels", 1), ("total_gold", .02f));
        const string goldPerRun = "Fighter_Group/ProgressBackground/Progress/GoldPerRun";
        Assert.Equal("22 gp", Game.Text(goldPerRun));

        game.Do("MainGame.OpenBuyEquipment Fighter");
        Assert.Equal("Buy Equipment for Fighter", Game.Text("BuyEquipmentUIPanel/UpgradeHero_Title"));
        Assert.Equal("Iron Sword\n1,596 gp\n Profits x2", Game.Text("BuyEquipmentUIPanel/Panel/Weapon/CurrentItem"));
        Assert.Equal("Silver Sword\n1,596 gp\n Profits x3", Game.Text("BuyEquipmentUIPanel/Panel/Weapon/Text"));
        Assert.Equal("ironsword", Game.Find("BuyEquipmentUIPanel/Panel/Weapon/Image").GetComponent<Image>().sprite.name);
        Assert.False(Game.Find("BuyEquipmentUIPanel/Panel/Mount").GetComponent<Button>().interactable);
        Assert.False(Game.Find("BuyEquipmentUIPanel/Panel/Rogue").GetComponent<Button>().interactable);

        // The weapon tier goes from 0 to 1. The held picture becomes the silver sword, and the
        // next tier, Gold Sword, costs twice as much: 3,192 gp.
        game.Do("MainGame.BuyEquipment Weapon");
        Assert.Equal("404 gp", game.Main.ConvertGoldFloatToText(game.Main.total_gold));
        Assert.Equal("25 gp", Game.Text(goldPerRun));
        Assert.Equal("Gold Sword\n3,192 gp\n Profits x4", Game.Text("BuyEquipmentUIPanel/Panel/Weapon/Text"));
        Assert.Equal("silversword", Game.Find("BuyEquipmentUIPanel/Panel/Weapon/Image").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("Fighter_Weapon_level"));

        // The same panel is retitled when it is opened for another hero.
        game.Do("MainGame.OpenBuyEquipment Wizard");
        Assert.Equal("Buy Equipment for Wizard", Game.Text("BuyEquipmentUIPanel/UpgradeHero_Title"));
        game.Do("MainGame.CloseBuyEquipment");
        Assert.False(game.Main.BuyEquipmentUIPanel.activeSelf);
        Assert.Equal(string.Empty, game.output.ToString());
    }

    [Fact]
    public void AtTheTopTierNothingMoreIsOfferedOrSold()
    {
        // Tier 3, the Diamond Sword, is the last one. Nothing is offered next, and buying leaves
        // the 5 gold and the tier as they were.
        Game game = Game.From(("Fighter_num_levels", 1), ("Fighter_Weapon_level", 3), ("total_gold", 5f));
        game.Do("MainGame.OpenBuyEquipment Fighter");
        Assert.Equal(string.Empty, Game.Text("BuyEquipmentUIPanel/Panel/Weapon/Text"));
        Assert.StartsWith("Diamond Sword\n", Game.Text("BuyEquipmentUIPanel/Panel/Weapon/CurrentItem"));
        game.Do("MainGame.BuyEquipment Weapon");
        Assert.Equal(5f, game.Main.total_gold);
        Assert.Equal(3, PlayerPrefs.GetInt("Fighter_Weapon_level"));
    }
}
