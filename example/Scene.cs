/*
 * Builds the game's scene as a tree of stub GameObjects and returns the controller whose
 * behaviours the player drives. Every object comes from Make, which registers it in Host.roots and
 * moves it under its parent, so the order of calls here fixes the order in which
 * Host.ActiveObjects visits objects, and with it the order of Start, Update and the show listing.
 * Panels passed through Hidden start inactive, so GameObject.Find and a press reach nothing under
 * them until a script activates them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the game's Unity scene holds: the objects and components that the scripts
/// look up, and the behaviours' inspector fields filled in (shared/JOBS.md lists them).
/// </summary>
public static class Scene
{
    /// <summary>
    /// The nine names drive three loops in Build: buttons under the equipment panel, a root tile
    /// per hero, and lower-cased quest buttons.
    /// </summary>
    public static readonly string[] Heroes = { "Fighter", "Wizard", "Rogue", "Cleric", "Ranger", "Bard", "Barbarian", "Druid", "Paladin" };

    static readonly Type text = typeof(Text), image = typeof(Image), button = typeof(Button), audio = typeof(AudioSource);

    /// <summary>Returns _GameController, which holds MainGame, QuestBehavior and AwardBehavior.</summary>
    public static GameObject Build()
    {
        // The controller is the first root made, so its behaviours get Start and Update before
        // those on any other object, in the order listed here.
        GameObject controller = Make("_GameController", null, typeof(MainGame), typeof(QuestBehavior), typeof(AwardBehavior));

        MainGame game = controller.GetComponent<MainGame>();
        game.SplashScreen = Make("SplashScreen", null);
        game.TotalGoldUI = Make("TotalGoldUI", null, text);
        game.TotalGoldUI_DropShadow = Make("TotalGoldUI_DropShadow", null, text);
        game.UpgradeChestButton = Make("UpgradeChestButton", null);
        game.UpgradeChestText = Make("UpgradeChestText", game.UpgradeChestButton);
        game.CurrentChestFillProgress = Make("CurrentChestFillProgress", null);
        game.QuestButtonNotificationIcon = Make("QuestButtonNotificationIcon", null);
        game.UpgradeNotifIcon = Make("UpgradeNotifIcon", null);
        game.ButtonClickGameObject = Make("ButtonClickGameObject", null, audio);
        game.BGMusicObject = Make("BGMusicObject", null, audio);
        // Looping keeps isPlaying true from Play until Stop; without it the stub's AudioSource
        // stops counting as playing once its default length of 1 second has passed.
        game.BGMusicObject.GetComponent<AudioSource>().loop = true;
        game.LevelUpNoiseGameObject = Make("LevelUpNoiseGameObject", null, audio);
        game.EncouragementNoiseGameObject = Make("EncouragementNoiseGameObject", null, audio);
        game.LevelUpMultipleButton = Make("LevelUpMultipleButton", null, button);
        game.LevelUpMultipleButtonText = Label(Make("LevelUpMultipleButtonText", game.LevelUpMultipleButton, text), "LvlUp x1");
        game.EncouragementButton = Make("EncouragementButton", null, button);
        Label(Make("Text", game.EncouragementButton, text), "Encouragement Mode: OFF");
        // Clearing the panel's own flag hides all its children as well, because activeInHierarchy
        // checks every parent.
        game.MenuPanel = Hidden(Make("MenuPanel", null));
        game.ToggleSoundText = Make("ToggleSoundText", game.MenuPanel, text);
        game.ShowGoldAsButton = Make("ShowGoldAsButton", game.MenuPanel, button);
        Label(Make("Text", game.ShowGoldAsButton, text), "Show Gold As: GP/second");
        game.NewHireUI = Hidden(Make("NewHireUI", null));
        game.NewHireHeroTitle = Make("NewHireHeroTitle", game.NewHireUI, text);
        game.NewHireHeroStory = Make("NewHireHeroStory", game.NewHireUI, text);
        game.NewHireHeroImage = Make("NewHireHeroImage", game.NewHireUI, image);
        game.GoldGatheredWhileAwayUI = Hidden(Make("GoldGatheredWhileAwayUI", null));
        game.GoldGatheredWhileAwayText = Make("GoldGatheredWhileAwayText", game.GoldGatheredWhileAwayUI, text);
        game.GoldGatheredWhileAwayTitle = Make("GoldGatheredWhileAwayTitle", game.GoldGatheredWhileAwayUI, text);
        game.GoldGatheredWhileAwaySaying = Make("GoldGatheredWhileAwaySaying", game.GoldGatheredWhileAwayUI, text);
        game.SellGuildUIPanel = Hidden(Make("SellGuildUIPanel", null));
        game.NumKingsFavorsText = Make("NumKingsFavorsText", game.SellGuildUIPanel, text);
        game.NumKingsFavorsToGainText = Make("NumKingsFavorsToGainText", game.SellGuildUIPanel, text);
        // Its own flag is cleared too, so activating SellGuildUIPanel still leaves this panel
        // hidden until it is activated itself.
        game.SellGuildUIConfirmPanel = Hidden(Make("SellGuildUIConfirmPanel", game.SellGuildUIPanel));

        game.BuyEquipmentUIPanel = Hidden(Make("BuyEquipmentUIPanel", null));
        GameObject panel = Make("Panel", game.BuyEquipmentUIPanel);
        // Each slot button gets children named Text, CurrentItem and Image, and these names recur
        // elsewhere, so GameObject.Find with such a name returns the first active match in
        // Host.ActiveObjects order, not one slot's child.
        foreach (string slot in new[] { "Weapon", "Armor", "Accessory", "Mount" }) {
            GameObject slotButton = Make(slot, panel, button);
            Make("Text", slotButton, text);
            Make("CurrentItem", slotButton, text);
            Make("Image", slotButton, image);
        }
        foreach (string hero in Heroes) {
            Make(hero, panel, button);
        }
        Make("Close", panel, button);
        Make("UpgradeHero_Title", game.BuyEquipmentUIPanel, text);

        foreach (string hero in Heroes) {
            GameObject tile = Make(hero + "_Group", null);
            Make("Panel", tile);
            Make("ButtonBG", tile, image);
            Make("Level", tile, text);
            Make("Buy_Text", tile, text);
            Make("ReadyToQuest", tile, button);
            GameObject upgrade = Make("Upgrade", tile, button, typeof(ParticleSystem));
            Make("CharacterImage", upgrade);
            Make("OnAQuest", upgrade);
            // Nested from the inside out: ProgressBackground goes under the tile, Progress with
            // its Image under that, and the GoldPerRun text under Progress, giving
            // Fighter_Group/ProgressBackground/Progress/GoldPerRun for the first hero.
            Make("GoldPerRun", Make("Progress", Make("ProgressBackground", tile), image), text);
        }

        QuestBehavior quests = controller.GetComponent<QuestBehavior>();
        quests.QuestPanel = Hidden(Make("QuestPanel", null));
        GameObject heroButtons = Make("HeroButtons", quests.QuestPanel);
        foreach (string hero in Heroes) {
            Make(hero.ToLower(), heroButtons, image, button);
        }
        Make("finalQuestButton", quests.QuestPanel, image, button);
        GameObject[] questButtons = new GameObject[4];
        // i runs from 0 to 3 and names the buttons QuestButton1 to QuestButton4, matching the four
        // fields set below.
        for (int i = 0; i < 4; i++) {
            questButtons[i] = Make("QuestButton" + (i + 1), quests.QuestPanel, button);
            Make("Text", questButtons[i], text);
            Make("checkbox", questButtons[i], image);
        }
        quests.QuestButton1 = questButtons[0];
        quests.QuestButton2 = questButtons[1];
        quests.QuestButton3 = questButtons[2];
        quests.QuestButton4 = questButtons[3];
        quests.QuestDetailPanel = Hidden(Make("QuestDetailPanel", quests.QuestPanel));
        foreach (string name in new[] { "QuestTitle", "DescText", "EndText", "ReqText", "timeleft" }) {
            Make(name, quests.QuestDetailPanel, text);
        }
        Make("progress", quests.QuestDetailPanel, image);
        quests.StartQuestButton = Make("StartQuestButton", quests.QuestDetailPanel, button);
        quests.ReviewQuestButton = Make("ReviewQuestButton", quests.QuestDetailPanel, button);
        quests.CompletedQuestPanel = Hidden(Make("CompletedQuestPanel", null));
        Make("QuestTitle", quests.CompletedQuestPanel, text);
        // EndQuestTextBox sits under a Scroll View object carrying the ScrollRect, not directly
        // under CompletedQuestPanel.
        quests.EndQuestTextBox = Make("EndQuestTextBox", Make("Scroll View", quests.CompletedQuestPanel, typeof(ScrollRect)), text);
        Make("HeroImage", quests.CompletedQuestPanel, image);

        AwardBehavior awards = controller.GetComponent<AwardBehavior>();
        awards.AwardPanel = Hidden(Make("AwardPanel", null));
        foreach (string name in new[] { "KingsFavorValue", "AwardDesc", "AwardCost" }) {
            Make(name, awards.AwardPanel, text);
        }
        Make("ClaimAward", awards.AwardPanel, button);
        awards.AwardPanelScrollContent = Make("AwardPanelScrollContent", awards.AwardPanel);
        awards.AwardGroupButton = Make("AwardGroupButton", awards.AwardPanelScrollContent);
        // The tag is a plain field that Copy clones, so Instantiate copies keep it;
        // FindGameObjectsWithTag sees only active objects, so this template counts only while
        // AwardPanel is shown.
        awards.AwardGroupButton.tag = "award_group_button";
        Make("Text", Make("Button", awards.AwardGroupButton, image, button), text);
        Make("Earned", awards.AwardGroupButton, image);

        return controller;
    }

    /// <summary>An object under parent (null for the scene's root) with these components.</summary>
    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        // The constructor appends the object to Host.roots; setting a parent takes it out again
        // and appends it to that parent's children, so siblings keep creation order.
        GameObject made = new GameObject(name);
        if (parent != null) {
            made.transform.parent = parent.transform;
        }
        foreach (Type component in components) {
            // These come after the RectTransform, which stays first because GameObject.transform
            // reads components[0].
            made.AddComponent(component);
        }
        return made;
    }

    /// <summary>A Text with the first words the scene gives it, where the scripts write it only on a change.</summary>
    static GameObject Label(GameObject made, string words)
    {
        // Text starts as an empty string, so without this the label would show nothing until the
        // value changes.
        made.GetComponent<Text>().text = words;
        return made;
    }

    /// <summary>An object the scene holds inactive until a script shows it.</summary>
    static GameObject Hidden(GameObject made)
    {
        made.SetActive(false);
        return made;
    }
}
