/*
 * Runs the game's main loop. Start restores saved gold, favors, sound setting and last-seen time
 * from PlayerPrefs, and builds the nine heroes in a table keyed by class name with a capital first
 * letter. Each Update credits gold for any gap of more than two seconds since the previous frame,
 * capped at 10000 seconds, then saves the current time, refreshes the gold label and updates every
 * hero. UI button handlers level heroes, open and close panels, buy equipment and sell the guild,
 * and most save their effects to PlayerPrefs at once. OpenBuyEquipment must run before
 * BuyEquipment, and OpenSellGuildUI before SellGuild(false), because each fills a field the other
 * reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class MainGame : MonoBehaviour {
	/// <summary>
	/// Hero objects keyed by class name with a capital first letter, e.g. "Fighter". getHero relies
	/// on that form, and the equipment panel looks up its button names in this table.
	/// </summary>
	public Hashtable heroes;
	public GameObject TotalGoldUI;
	public GameObject TotalGoldUI_DropShadow;
	public GameObject UpgradeChestButton;
	public GameObject UpgradeChestText;
	public GameObject CurrentChestFillProgress;

	public GameObject ButtonClickGameObject;
	public GameObject BGMusicObject; 
	public GameObject LevelUpNoiseGameObject;
	public GameObject EncouragementNoiseGameObject;
	public GameObject ToggleSoundText;
	public GameObject ShowGoldAsButton;

	public GameObject QuestButtonNotificationIcon;
	public GameObject NewHireUI;
	public GameObject NewHireHeroImage;
	public GameObject NewHireHeroTitle;
	public GameObject NewHireHeroStory;

	/// <summary>
	/// Gold in internal units, where 1.0 is shown as 100,000 gp by ConvertGoldFloatToText.
	/// AddGoldToChest and BuyUpgrade save it under "total_gold".
	/// </summary>
	public float total_gold;

	/// <summary>
	/// Upper bound, in seconds, on how much absent time Update credits as offline gold.
	/// </summary>
	private double time_heroes_work_alone;
	/// <summary>
	/// UTC time of the previous frame. It is saved each frame as DateTime.ToBinary text, so the gap
	/// can be measured after a restart.
	/// </summary>
	private DateTime last_update;

	public GameObject UpgradeNotifIcon;
	private bool upgradenotifcationflashingdown;

	public float ui_total_gold;

	public GameObject GoldGatheredWhileAwayUI;
	public GameObject GoldGatheredWhileAwayText;
	public GameObject GoldGatheredWhileAwayTitle;
	public GameObject GoldGatheredWhileAwaySaying;

	public GameObject LevelUpMultipleButton;
	public GameObject LevelUpMultipleButtonText;
	public GameObject EncouragementButton;

	/// <summary>
	/// Levels bought per press. ChangeLevelUpMultipleSetting cycles it through 1, 10, 25, 100 and
	/// 0, and 0 is labeled Max.
	/// </summary>
	public int LevelUpMultipleSetting = 1;

	public bool isOnEncourageMode;

	public GameObject SplashScreen;

	/*Buy Equipment UI */
	public GameObject BuyEquipmentUIPanel;
	/// <summary>
	/// Hero shown in the equipment panel. OpenBuyEquipment sets it and BuyEquipment reads it.
	/// </summary>
	private BaseHero cur_equipment_view_hero;

	/*Sell Guild UI */
	public GameObject SellGuildUIPanel;
	private int nKingsFavors;
	/// <summary>
	/// Favors computed by the last OpenSellGuildUI call. They are added to the saved total when the
	/// sale goes through, and stay 0 if the panel was never opened.
	/// </summary>
	private int nFavorsToGain;

	public GameObject MenuPanel;

	public GameObject SellGuildUIConfirmPanel;
	public GameObject NumKingsFavorsText;
	public GameObject NumKingsFavorsToGainText;

	/// <summary>
	/// Seconds left before Update hides the splash screen.
	/// </summary>
	private float fSplashScreenTime = 1.5f;

	// Use this for initialization
	void Start () {
		isOnEncourageMode = false;
		LevelUpMultipleSetting = 1;

		SplashScreen.SetActive(true);

		// A fresh save starts at .0005, which ConvertGoldFloatToText shows as 50 gp.
		total_gold = PlayerPrefs.GetFloat("total_gold", .0005f);
		nKingsFavors = PlayerPrefs.GetInt("kings_favors",0);

		//Cant have NOT work result in a negative!
		time_heroes_work_alone = 10000f;

		// sound_off reads as 0 when it was never saved, so sound starts on unless the player
		// turned it off.
		if( PlayerPrefs.GetInt("sound_off",0) == 0) {
				BGMusicObject.GetComponent<AudioSource>().Play();

				ToggleSoundText.GetComponent<Text>().text = "Sound: ON";

		} else {

			BGMusicObject.GetComponent<AudioSource>().Stop();

			ToggleSoundText.GetComponent<Text>().text = "Sound: OFF";
		}
		
		//Load the Heroes!
		
		heroes = new Hashtable ();
		Fighter f_fighter = new Fighter();
		f_fighter.SetupHero( "Fighter" );
		heroes.Add ("Fighter", f_fighter);
		Wizard f_wizard = new Wizard ();
		f_wizard.SetupHero("Wizard");
		heroes.Add ("Wizard", f_wizard);
		Rogue f_rogue = new Rogue ();
		f_rogue.SetupHero("Rogue");
		heroes.Add ("Rogue", f_rogue);
		Cleric f_cleric = new Cleric ();
		f_cleric.SetupHero("Cleric");
		heroes.Add ("Cleric", f_cleric);
		Ranger f_ranger = new Ranger ();
		f_ranger.SetupHero("Ranger");
		heroes.Add ("Ranger", f_ranger);
		Bard f_bard = new Bard ();
		f_bard.SetupHero("Bard");
		heroes.Add ("Bard", f_bard);
		Barbarian f_barbarian = new Barbarian ();
		f_barbarian.SetupHero("Barbarian");
		heroes.Add ("Barbarian", f_barbarian);
		Druid f_druid = new Druid ();
		f_druid.SetupHero("Druid");
		heroes.Add ("Druid", f_druid);
		Paladin f_paladin = new Paladin ();
		f_paladin.SetupHero("Paladin");
		heroes.Add ("Paladin", f_paladin);

		//We need to figure out if there's offline progress to add to the game!
		string s_last_update = PlayerPrefs.GetString ("last_update", "null");

		// "null" is the default when no time has been saved, so a first run starts the clock now
		// and earns no offline gold.
		if (s_last_update == "null") {
			last_update = DateTime.UtcNow;
		} else {
			long l_last_update = long.Parse(s_last_update);
			last_update = DateTime.FromBinary(l_last_update);
		}

	}

	//Can get heroes like this:
	public BaseHero getHero(string heroname){
		// Only the first letter is upper-cased, so "fighter" finds "Fighter". An empty name
		// throws, and a name missing from the table makes the cast return null.
		string properlyformattedstring = char.ToUpper(heroname[0]) + heroname.Substring(1);
		return (BaseHero)heroes [properlyformattedstring];
	}

	void Update(){

		//Add gold for things that were done while offline!
		TimeSpan time_passed = DateTime.UtcNow.Subtract (last_update);

		// last_update is reset every frame, so only a gap over two seconds, such as the first
		// frame after a restart, counts as time away. Example: 20000 seconds away is capped to
		// 10000, and each hero reports its gold for that span.
		if (time_passed.TotalSeconds > 2f) {

			//Time to add the offline gold to the game!
			double time_to_add = time_passed.TotalSeconds;
			if( time_to_add > time_heroes_work_alone) {
				time_to_add = time_heroes_work_alone;
			}

			float f_gold_gathered_while_away = 0f;
			foreach (string key in heroes.Keys) {
				BaseHero h_hero = (BaseHero) heroes[key];
				f_gold_gathered_while_away += h_hero.GetGoldGatheredWhileAway(time_to_add);
			}

			// This is called even when the sum is zero; the popup appears only for a positive
			// amount.
			AddGoldToChest(f_gold_gathered_while_away);
			if(f_gold_gathered_while_away > 0f) {
				ShowGoldGatheredWhileAwayUI(f_gold_gathered_while_away);
			}
		}

		if (fSplashScreenTime > 0f) {
			fSplashScreenTime -= Time.deltaTime;
			if (fSplashScreenTime < 0f) {
				SplashScreen.SetActive(false);
			}
		}

		// Saved every frame, so a later session can measure how long the game was closed.
		last_update = DateTime.UtcNow;

		long l_last_update =last_update.ToBinary();
		PlayerPrefs.SetString("last_update",l_last_update.ToString());

		UpdateUITotalGold();

		foreach (string key in heroes.Keys) {
			BaseHero h_hero = (BaseHero) heroes[key];
			h_hero.Update();
		}
		
	}

	private void UpdateUITotalGold()
	{
		TotalGoldUI.GetComponent<Text>().text = ConvertGoldFloatToText(total_gold);
		TotalGoldUI_DropShadow.GetComponent<Text>().text = ConvertGoldFloatToText(total_gold);

	}

	public void AddGoldToChest(float f_gold){
		total_gold += f_gold;
		UpgradeChestButton.SetActive (false);

		PlayerPrefs.SetFloat ("total_gold", total_gold);

	}

	public void BuyUpgrade(float f_cost){
		// Gold is deducted only when the cost is affordable; otherwise gold stays the same but is
		// still saved.
		if (total_gold >= f_cost) {
			total_gold -= f_cost;
		}
		UpgradeChestButton.SetActive (false);

		PlayerPrefs.SetFloat ("total_gold", total_gold);

	}

	public void UpgradeChest(){
	}

	public void SendOutHero(string identifier){

		BaseHero hero = (BaseHero) heroes [identifier];
		hero.SendOutHero ();

	}

	public void LevelUpHero (string identifier){

		BaseHero hero = (BaseHero)heroes [identifier];
		// Captured before leveling, so the code below can tell whether this press hired the hero
		// and whether any level was gained.
		bool f_first_level_up = (hero.num_levels == 0);
		int n_cached_num_levels = hero.num_levels;

		hero.LevelUpHero (LevelUpMultipleSetting, isOnEncourageMode);

		// Outside encouragement mode, the level-up sound plays only if the level count changed. In
		// encouragement mode, the encouragement sound plays unless it is already playing, and only
		// for a hired hero who is not on a quest.
		if (!isOnEncourageMode && n_cached_num_levels != hero.num_levels) {
			if(PlayerPrefs.GetInt("sound_off",0) == 0) {
				LevelUpNoiseGameObject.GetComponent<AudioSource>().Play();
			}
		} else if(isOnEncourageMode) {

			if(!EncouragementNoiseGameObject.GetComponent<AudioSource>().isPlaying) {

				if(hero.num_levels > 0 && 
				   !hero.isOnAQuest &&
				   PlayerPrefs.GetInt("sound_off",0) == 0) {
					EncouragementNoiseGameObject.GetComponent<AudioSource>().Play();
				}

			}
		}

		// The hire screen opens only on the press that takes the hero from level 0.
		if (hero.num_levels > 0 && f_first_level_up) {
			OpenNewHireUI(identifier);
		}
	}

	/// <summary>
	/// Example: 0.0005 gives "50 gp", 25 gives "2.500 Mil gp" (2,500,000 gp) and 25000 gives "2.500
	/// Bil gp". Each band divides so that the shown value times its unit equals f_gold times
	/// 100,000.
	/// </summary>
	public string ConvertGoldFloatToText(float f_gold){

		if (f_gold < 10f) {
			return (f_gold * 100000f).ToString ("n0") + " gp";
		} else if (f_gold < 10000f) {
			return (f_gold / 10f).ToString ("n3") + " Mil gp";
		} else if (f_gold < 10000000f) {
			return (f_gold / 10000f).ToString ("n3") + " Bil gp";
		} else {
			return (f_gold / 10000000f).ToString ("n3") + " Tril gp";
		}


	}

	public void CloseGoldGatheredWhileAwayUI(){

		GoldGatheredWhileAwayUI.SetActive (false);
		playButtonClickNoise ();

	}

	private void ShowGoldGatheredWhileAwayUI(float gold){
		GoldGatheredWhileAwayUI.SetActive (true);
		GoldGatheredWhileAwayText.GetComponent<Text> ().text = ConvertGoldFloatToText (gold);

		string str_hero_saying = string.Empty;
		string str_title = string.Empty;

		// Random.Range with int arguments excludes the upper bound, so 0..8 picks one of the nine
		// sayings and 0..3 below picks one of the four titles.
		switch (UnityEngine.Random.Range (0, 9)) {
		case 0:
			str_hero_saying = "\"Found ya!\" -The Ranger"; break;
		case 1:
			str_hero_saying = "\"I wish I was a centaur.\" -The Cleric"; break;
		case 2:
			str_hero_saying = "\"My heart aches for whatever her name was.\" -The Bard"; break;
		case 3:
			str_hero_saying = "\"Barbarbarbar.\" -The Barbarian"; break;
		case 4:
			str_hero_saying = "\"JUSTIIIICE!\" -The Paladin"; break;
		case 5:
			str_hero_saying = "\"Is this your card?\" -The Rogue"; break;
		case 6:
			str_hero_saying = "\"My antlers are itchy.\" -The Druid"; break;
		case 7:
			str_hero_saying = "\"I didn’t know dragons could even do that.\" -The Fighter"; break;
		case 8:
			str_hero_saying = "\"Used most of my spells for that...\"  -The Wizard"; break;
		}

		switch (UnityEngine.Random.Range (0, 4)) {
		case 0:
			str_title = "Huzzah!"; break;
		case 1:
			str_title = "Gold! Gold! Gold!"; break;
		case 2:
			str_title = "You’ve become rich!"; break;
		case 3:
			str_title = "Fortune favors ye!"; break;
		}

		GoldGatheredWhileAwaySaying.GetComponent<Text> ().text = str_hero_saying;
		GoldGatheredWhileAwayTitle.GetComponent<Text> ().text = str_title;
	}

	public void DEBUGCLEARPREFS(){
		// Erases all saved data, then reloads scene 0 so Start reads the defaults.
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel (0);
	}

	public void DEBUGADDMONEY(){
		// This changes gold only in memory. It is written to PlayerPrefs on the next
		// AddGoldToChest or BuyUpgrade call.
		total_gold += 100000000000f;
		PlayerPrefs.SetInt("kings_favors",1000000);

	}

	/*
	 * BUY EQUIPMENT
	 */

	public void OpenBuyEquipment(string str_identifier){

		BuyEquipmentUIPanel.SetActive (true);

		// Throws if the identifier is not a hero key, because the null result is dereferenced
		// below.
		cur_equipment_view_hero = (BaseHero)heroes [str_identifier];

		// Fills the panel by walking its hierarchy by name. Under the child "Panel", slot buttons
		// named Weapon, Armor, Accessory or Mount take their text, current item and image from the
		// hero, and other buttons are treated as hero tabs.
		foreach (Transform child in BuyEquipmentUIPanel.transform) {

			if(child.name == "Panel") {

				foreach (Transform grandchild in child.transform) {

					if(grandchild.name == "Weapon" || grandchild.name == "Armor" || grandchild.name == "Accessory" || grandchild.name == "Mount") {

						foreach(Transform great_grandchild in grandchild.transform) {
							if(great_grandchild.name == "Text") {
								great_grandchild.GetComponent<Text>().text = cur_equipment_view_hero.GetEquipmentString(grandchild.name);
							}
							
							if(great_grandchild.name == "CurrentItem") {
								great_grandchild.GetComponent<Text>().text = cur_equipment_view_hero.GetCurrentEquipmentString(grandchild.name);
							}

							if(great_grandchild.name == "Image") {
								Sprite spr = cur_equipment_view_hero.GetEquipmentImage(grandchild.name);
								great_grandchild.GetComponent<Image>().sprite = spr;
							}

						}

						// A slot is clickable only when its cost is at most the current gold.
						if(cur_equipment_view_hero.GetEquipmentCost(grandchild.name) > total_gold) {
							grandchild.GetComponent<Button>().interactable = false;
						} else {
							grandchild.GetComponent<Button>().interactable = true;
						}
					} else if(grandchild.name != "Close" && grandchild.name != str_identifier) {
						if(grandchild.GetComponent<Button>() != null) {

							BaseHero t_hero = (BaseHero)heroes[grandchild.name];
							if(t_hero.num_levels == 0) {

								grandchild.GetComponent<Button>().interactable = false;
								ColorBlock cb = ColorBlock.defaultColorBlock;
								cb.disabledColor = new Color(0f,0f,0f,0f);
								grandchild.GetComponent<Button>().colors = cb;
							} else {
								grandchild.GetComponent<Button>().interactable = true;
								ColorBlock cb = ColorBlock.defaultColorBlock;
								cb.normalColor = new Color(0.5f,0.5f,0.5f);
								grandchild.GetComponent<Button>().colors = cb;
							}
						}

					} else if(grandchild.name != "Close" && grandchild.name == str_identifier) {

						if(grandchild.GetComponent<Button>() != null)
						{
						ColorBlock cb = ColorBlock.defaultColorBlock;
						cb.normalColor = new Color(1f,1f,1f);
						grandchild.GetComponent<Button>().colors = cb;
						}

					}
				}
			}

			if(child.name == "UpgradeHero_Title") {
				child.GetComponent<Text>().text = "Buy Equipment for " + cur_equipment_view_hero.str_identifier;
			}

		}
		
	}

	public void BuyEquipment(string str_indentifier){

		// Reopening the panel refreshes the slot texts and re-checks which slots are still
		// affordable after the purchase.
		cur_equipment_view_hero.BuyEquipment (str_indentifier);
		OpenBuyEquipment (cur_equipment_view_hero.str_identifier);

	}

	public void CloseBuyEquipment(){

		BuyEquipmentUIPanel.SetActive (false);
		playButtonClickNoise();
		
	}

	public void CloseNewHireUI(){
		NewHireUI.SetActive (false);
		playButtonClickNoise();
	}


	public void CloseSellGuildUI(){
		SellGuildUIPanel.SetActive (false);
		playButtonClickNoise();
	}

	public void OpenSellGuildUI(){


		//Calculate favors!
		float f_favors_earned = 0f;

		// Each hero adds 0.25 once past level 10, plus its levels times base_gold_per_level
		// divided by 10000. Example: a Paladin at level 12 adds 0.25 + 12 × 40848.26 / 10000 ≈
		// 49.27; the total over all heroes is then floored.
		foreach (string key in heroes.Keys) {
			BaseHero t_hero = (BaseHero) heroes[key];
			if(t_hero.num_levels > 10) {
				f_favors_earned += 0.25f;
			}
			f_favors_earned += (t_hero.num_levels * t_hero.base_gold_per_level) / 10000f;
		}

		nFavorsToGain = (int) Math.Floor (f_favors_earned);

		// The count shown is read from PlayerPrefs, so it is the saved total.
		NumKingsFavorsText.GetComponent<Text> ().text = PlayerPrefs.GetInt ("kings_favors").ToString ();
		NumKingsFavorsToGainText.GetComponent<Text> ().text = nFavorsToGain.ToString ();

		SellGuildUIPanel.SetActive (true);
	}

	public void ToggleMenuUI(){
		MenuPanel.SetActive (!MenuPanel.activeSelf);
		playButtonClickNoise ();
	}

	public void SellGuild(bool confirm){

		// true only shows the confirmation panel; false performs the sale.
		if (confirm) {
			SellGuildUIConfirmPanel.SetActive (true);
		} else {
			// Favors and awards are read before DeleteAll wipes every key, then written back, so
			// only these two values survive the reset.
			int n_favors = PlayerPrefs.GetInt ("kings_favors");
			int awards_earned = PlayerPrefs.GetInt("kings_awards_earned",0);
			PlayerPrefs.DeleteAll ();
			PlayerPrefs.SetInt ("kings_favors", n_favors + nFavorsToGain);
			PlayerPrefs.SetInt ("kings_awards_earned", awards_earned);

			total_gold = .0005f;
			Application.LoadLevel (0);
		}

	}

	public void SellGuild_Cancel(){
		SellGuildUIConfirmPanel.SetActive (false);
	}

	public void OpenNewHireUI(string identifier){
		BaseHero t_hero = (BaseHero)heroes [identifier];

		NewHireHeroTitle.GetComponent<Text> ().text = "The " + identifier + "!";
		NewHireHeroStory.GetComponent<Text> ().text = t_hero.str_intro_story;
		NewHireHeroImage.GetComponent<Image> ().sprite = t_hero.spr_hero_image;

		NewHireUI.SetActive (true);
	}

	/*
	 * Encouragement Mode
	 */

	
	public void ChangeLevelUpMultipleSetting() {

		// Any value outside the five listed cases leaves the setting and the label unchanged.
		switch(LevelUpMultipleSetting) {
			
		case 0:
			LevelUpMultipleSetting = 1;
			LevelUpMultipleButtonText.GetComponent<Text>().text = "LvlUp x1";
			break;
			
		case 1:
			LevelUpMultipleSetting = 10;
			LevelUpMultipleButtonText.GetComponent<Text>().text = "LvlUp x10";
			break;
			
		case 10:
			LevelUpMultipleSetting = 25;
			LevelUpMultipleButtonText.GetComponent<Text>().text = "LvlUp x25";
			break;

		case 25:
			LevelUpMultipleSetting = 100;
			LevelUpMultipleButtonText.GetComponent<Text>().text = "LvlUp x100";
			break;


		case 100:
			LevelUpMultipleSetting = 0;
			LevelUpMultipleButtonText.GetComponent<Text>().text = "LvlUp Max";
			break;
		}
		
		foreach (string key in heroes.Keys) {
			BaseHero t_hero = (BaseHero) heroes[key];
			t_hero.lastUpdate = 100f;
		}
		
	}

	public void ToggleEncouragementMode() {
		
		isOnEncourageMode = !isOnEncourageMode;
		
		// The level-up multiple cannot be changed while encouragement mode is on.
		LevelUpMultipleButton.GetComponent<Button> ().interactable = !isOnEncourageMode;
		
		string EncourageModeText = "OFF";
		if (isOnEncourageMode) {
			EncourageModeText = "ON";
		}
		
		EncouragementButton.GetComponentInChildren<Text> ().text = "Encouragement Mode: "+EncourageModeText;
		
		foreach (string key in heroes.Keys) {
			BaseHero t_hero = (BaseHero) heroes[key];
			t_hero.lastUpdate = 100f;
		}
		
	}

	public void playButtonClickNoise(){
		
		if(PlayerPrefs.GetInt("sound_off",0) == 0) {
			ButtonClickGameObject.GetComponent<AudioSource>().Play();
		}
		
	}
	
	// Toggles sound: ON saves under PlayerPrefs: sound_off = 0
	// Toggles sound: OFF saves under PlayerPrefs: sound_off = 1
	public void toggleSound(){
		
		if( PlayerPrefs.GetInt("sound_off",0) == 0) {
			
			// save off sound OFF
			PlayerPrefs.SetInt("sound_off",1);
			
			// Turn off background music
			BGMusicObject.GetComponent<AudioSource>().Stop();
			
			// toggle the sound text
			ToggleSoundText.GetComponent<Text>().text = "Sound: OFF";
			
		} else {
			
			// save off sound ON
			PlayerPrefs.SetInt("sound_off",0);
			
			// Turn on background music
			BGMusicObject.GetComponent<AudioSource>().Play();
			
			// toggle the sound text
			ToggleSoundText.GetComponent<Text>().text = "Sound: ON";
		}

	}

	// Toggles between Gold for an adventurer per second and Gold Per run.
	public void toggleShowGoldAs(){
		
		// Only the saved choice and the button label change here.
		if( PlayerPrefs.GetInt("show_gold_old_way",0) == 0) {
			
			// Show Gold Per Adventurer Per Run;
			PlayerPrefs.SetInt("show_gold_old_way",1);
			
			// toggle the button text
			ShowGoldAsButton.GetComponentInChildren<Text>().text = "Show Gold As: GP per Run";
			
		} else {
			
			// Show Gold Per Adventurer Per Second;
			PlayerPrefs.SetInt("show_gold_old_way",0);
			
			// toggle the button text
			ShowGoldAsButton.GetComponentInChildren<Text>().text = "Show Gold As: GP/second";
		}
		
	}

	public void OpenGooglePlay() {
		// Application.ExternalEval runs the JavaScript in the page hosting the player, which opens
		// the store page in a new window.
		Application.ExternalEval ("window.open(\"https://play.google.com/store/apps/details?id=com.MelleVia.HeroTapper\")");
	}

}
