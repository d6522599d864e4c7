/*
 * Runs one hero's idle-income loop and drives its row of UI widgets, with the level, equipment and
 * quest state kept in PlayerPrefs under keys built from the hero's identifier. SetupHero must run
 * first: it loads the saved state, finds the scene objects that every later method dereferences,
 * and builds the equipment level table that GoldPerRun reads. After that, Update is called each
 * frame. While the hero is free it chains timed runs that pay GoldPerRun into the chest; while on
 * a quest it shows that quest's progress. LevelUpHero, BuyEquipment and the quest methods change
 * the shared state, and most of them set lastUpdate to 100 so the next Update redraws the labels
 * at once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BaseHero
{
    public string str_identifier;
    public string str_intro_story;
    public Sprite spr_hero_image;
    public int num_levels;

    public float base_gold_per_level;
    public float gold_per_level;
    public float cost_per_level;
    public float start_cost;
    /// <summary>
    /// Base seconds per run. Subclass constructors overwrite it, and getTimeToRun divides it by the
    /// quest bonus.
    /// </summary>
    public float time_to_run = 1.0f;

    /// <summary>
    /// Time.time when the current run began. GetGoldGatheredWhileAway can set it negative, and
    /// encourage mode moves it back, so that a run resumes or advances part way.
    /// </summary>
    private float time_run_started;
    /// <summary>
    /// True while a run is in progress. SendOutHero starts a new run only while this is false, so a
    /// run already under way is never restarted.
    /// </summary>
    private bool b_running;

    private GameObject progress_bar;
    private GameObject number_levels_text;
    private GameObject buy_level_button_text;
    private GameObject buy_level_button;
    private GameObject buy_level_button_BG;
    private GameObject send_level_button;
    private GameObject gold_per_run_text;
    private GameObject character_image;
    private GameObject on_quest_image;
    private GameObject ready_to_quest_button;
    private MainGame main_game_script;

    public Boolean isOnAQuest;
    public Quest questCurrentlyOn;

    /// <summary>
    /// Divisor of time_to_run that UpdateQuestBonuses sets to 1, 2, 4, 8 or 16, doubled by the
    /// awards bonus.
    /// </summary>
    public float quest_time_to_run_bonus = 1.0f;

    public Hashtable Equipment;
    public Hashtable EquipmentImages;
    /// <summary>
    /// Maps each slot name (Weapon, Armor, Accessory, Mount) to its level, 0 to 3. The level is the
    /// index into that slot's Equipment and EquipmentImages arrays.
    /// </summary>
    public Hashtable EquipmentLevel;
    /// <summary>
    /// Per-slot price factor that GetEquipmentCost uses.
    /// </summary>
    private Hashtable EquipmentCostMod;

    /// <summary>
    /// Seconds since the labels were last redrawn. Update redraws only when this reaches 2, so
    /// setting it to 100 forces a redraw on the next frame.
    /// </summary>
    public float lastUpdate;
    private bool bShowGPOldWay;


    public BaseHero() {

    }

    /// <summary>
    /// Starting lastUpdate at 100 makes the first Update draw the labels at once. Keys that were
    /// never saved read as 0, so a new hero starts at level 0 with no equipment and is not on a
    /// quest.
    /// </summary>
    public void SetupHero(string identifier) {
        lastUpdate = 100;
        str_identifier = identifier;
        num_levels = PlayerPrefs.GetInt(str_identifier + "_num_levels" );
        int hero_weapon_level = PlayerPrefs.GetInt(str_identifier + "_Weapon_level",0);
        int hero_armor_level = PlayerPrefs.GetInt(str_identifier + "_Armor_level",0);
        int hero_accessory_level = PlayerPrefs.GetInt(str_identifier + "_Accessory_level",0);
        int hero_mount_level = PlayerPrefs.GetInt(str_identifier + "_Mount_level",0);
        isOnAQuest = PlayerPrefs.GetInt(str_identifier + "_is_on_quest") == 1;

        EquipmentLevel = new Hashtable();

        EquipmentLevel.Add("Weapon",hero_weapon_level);
        EquipmentLevel.Add("Armor",hero_armor_level);
        EquipmentLevel.Add("Accessory",hero_accessory_level);
        EquipmentLevel.Add("Mount",hero_mount_level);

        // The four factors run from 1.33 for Weapon to 5.33 for Mount, so the same upgrade level
        // costs about four times as much on a Mount as on a Weapon.
        EquipmentCostMod = new Hashtable();

        EquipmentCostMod.Add("Weapon",1.33f);
        EquipmentCostMod.Add("Armor",2.66f);
        EquipmentCostMod.Add("Accessory",4.50f);
        EquipmentCostMod.Add("Mount",5.33f);

        main_game_script = GameObject.Find("_GameController").GetComponent<MainGame>();

        GameObject everything = GameObject.Find(str_identifier + "_Group");

        // Only direct children of the group are matched by name, plus the named grandchildren
        // under Upgrade and ProgressBackground. A widget that is renamed or moved deeper stays
        // null, and the first use of it throws.
        foreach( Transform childTrans in everything.transform ) {
            if( childTrans.name == "Panel") {
                foreach( Transform child in childTrans.transform ) {
                }
            } else if( childTrans.name == "ButtonBG" ) {
                buy_level_button_BG = childTrans.gameObject;
            } else if( childTrans.name == "Level") {
                number_levels_text = childTrans.gameObject;
            } else if(childTrans.name == "Buy_Text") {
                buy_level_button_text = childTrans.gameObject;
            } else if( childTrans.name == "ReadyToQuest") {
                ready_to_quest_button = childTrans.gameObject;
            } else if( childTrans.name == "Upgrade") {
                buy_level_button = childTrans.gameObject;
                foreach( Transform child in childTrans.transform ) {
                    if( child.name == "CharacterImage") {
                        character_image = child.gameObject;
                        character_image.SetActive(!isOnAQuest);
                    }
                    if( child.name == "OnAQuest") {
                        on_quest_image = child.gameObject;
                        on_quest_image.SetActive(isOnAQuest);
                    }
                }
            } else if( childTrans.name == "ProgressBackground") {
                foreach( Transform child in childTrans.transform ) {
                    if( child.name == "Progress") {
                        progress_bar = child.gameObject;
                        foreach(Transform inner in child.transform ) {
                            if( inner.name == "GoldPerRun") {
                                gold_per_run_text = inner.gameObject;
                            }
                        }
                    }
                }
            }
        }
        // GoldPerRun already works at this point because EquipmentLevel was filled above.
        gold_per_run_text.GetComponent<Text>().text = main_game_script.ConvertGoldFloatToText(this.GoldPerRun());

        this.UpdateQuestBonuses();
        // An unhired hero shows only its buy button. The label reads "Hire" plus the price of one
        // level, and LevelUpHero turns the hidden widgets back on at the first purchase.
        if( num_levels == 0 ) {
            number_levels_text.SetActive(false);
            character_image.SetActive(false);
            on_quest_image.SetActive(false);
            progress_bar.SetActive(false);
            gold_per_run_text.SetActive(false);
            buy_level_button_text.GetComponent<Text>().text = "Hire " + main_game_script.ConvertGoldFloatToText(GoldToBuyNextHero(1));
        }
        progress_bar.GetComponent<Image>().color = Color.white;
        ready_to_quest_button.SetActive(false);
    }

    /// <summary>
    /// Only the highest completed tier counts, so the bonuses do not stack: tier 3 done gives 8
    /// whether or not tiers 1 and 2 are marked. With eleven or more awards it is then doubled; for
    /// example, tier 2 with 11 awards gives 4 × 2 = 8.
    /// </summary>
    private void UpdateQuestBonuses() {
        if(PlayerPrefs.GetInt("quest_" + str_identifier.ToLower() + "_4_completed" ) == 1 ) {
            quest_time_to_run_bonus = 16f;
        }
        else if(PlayerPrefs.GetInt("quest_" + str_identifier.ToLower() + "_3_completed" ) == 1 ) {
            quest_time_to_run_bonus = 8f;
        }
        else if(PlayerPrefs.GetInt("quest_" + str_identifier.ToLower() + "_2_completed" ) == 1 ) {
            quest_time_to_run_bonus = 4f;
        }
        else if(PlayerPrefs.GetInt("quest_" + str_identifier.ToLower() + "_1_completed" ) == 1 ) {
            quest_time_to_run_bonus = 2f;
        }
        else {
            quest_time_to_run_bonus = 1f;
        }

        float awards_bonus = 1f;
        int kings_awards = PlayerPrefs.GetInt("kings_awards_earned", 0);
        if( kings_awards >= 11 ) {
            awards_bonus = 2f;
        }
        quest_time_to_run_bonus *= awards_bonus;
    }
    /// <summary>
    /// Seconds one run takes now. For example, a time_to_run of 256 with a bonus of 8 gives 32
    /// seconds.
    /// </summary>
    private float getTimeToRun() {
        return time_to_run / quest_time_to_run_bonus;
    }
    /// <summary>
    /// Per-frame driver. The run timing and the run payout happen every frame, while label text,
    /// button colours and quest-unlock checks happen only on frames where lastUpdate has reached 2
    /// seconds.
    /// </summary>
    public void Update() {
        lastUpdate += Time.deltaTime;
        // Springs the portrait back from the squash that LevelUpHero applies, at 2 units per
        // second on each axis. For example, a scale of (1.2, 0.8) regains y = 1 after 0.1 s and
        // then snaps to (1, 1, 1).
        if(character_image.transform.localScale.y < .1f) {
            character_image.transform.localScale = new Vector3(2f,.1f,1);
        }
        if(character_image.transform.localScale.y < 1f) {
            character_image.transform.localScale += new Vector3(-Time.deltaTime*2,Time.deltaTime*2,0);
        } else {
            character_image.transform.localScale = new Vector3(1,1,1);
        }

        if(!isOnAQuest) {
            if(num_levels > 0) {
                number_levels_text.GetComponent<Text>().text = "Lvl " + num_levels.ToString();
                if(b_running ) {
                    // The fraction of the run done is saved every frame so that
                    // GetGoldGatheredWhileAway can resume the run from it after a reload.
                    float percentage = ((Time.time - time_run_started)/this.getTimeToRun());
                    PlayerPrefs.SetFloat(str_identifier + "_progress",percentage);
                    // A finished run pays exactly one GoldPerRun. The next run is started by
                    // SendOutHero on the following frame, so at most one run completes per frame.
                    if(percentage >= 1 ) {
                        b_running = false;
                        main_game_script.AddGoldToChest(this.GoldPerRun());
                    }
                    // Runs of 0.3 s or less are too short to follow on a bar. The bar is held full
                    // and its brightness pulses between 0.5 and 1 instead.
                    if( this.getTimeToRun() > .3f ) {
                        progress_bar.GetComponent<Image>().fillAmount = percentage;
                    } else {
                        float brightness = Mathf.Abs(Mathf.Sin(Time.time*2f))/2f + .5f;
                        progress_bar.GetComponent<Image>().color = new Color(brightness,brightness,brightness);
                        progress_bar.GetComponent<Image>().fillAmount = 1f;
                    }
                } else {
                    this.SendOutHero();
                    if( this.getTimeToRun() > .3f ) {
                        progress_bar.GetComponent<Image>().fillAmount = 0;
                    }
                }
            }

            if( lastUpdate < 2.0f ) {return;}
            lastUpdate = 0;
            if(PlayerPrefs.GetInt("show_gold_old_way", 0) == 0 ) {
                gold_per_run_text.GetComponent<Text>().text = this.GoldPerSecond() + " / sec";
            } else {
                gold_per_run_text.GetComponent<Text>().text = main_game_script.ConvertGoldFloatToText(this.GoldPerRun());
            }

            if(num_levels > 0) {
                if( !ready_to_quest_button.activeSelf) {
                    // Quest tier i unlocks at level 25 × i, so at 25, 50, 75 and 100. For example,
                    // a hero at level 60 with tier 1 done and tier 2 not done shows the button.
                    // Once the button is shown, it is not checked again until a quest hides it.
                    for(int i = 1; i <= 4; i ++ ) {
                        if( num_levels >= i*25 && PlayerPrefs.GetInt("quest_" + this.str_identifier.ToLower() + "_" + i.ToString() + "_completed") == 0) {
                            ready_to_quest_button.SetActive(true);
                        }
                    }
                }
            }

            // A setting of 0 means "as many as affordable". Costs of successive levels are
            // subtracted until the gold is used up, and the count is then reduced by one for the
            // level that overdrew. For example, with 10 gold and level costs of 4, 5 and 6, the
            // count reaches 3 and is reduced to 2.
            int howmany = main_game_script.LevelUpMultipleSetting;
            if( howmany == 0 ) {
                float total = main_game_script.total_gold;
                while(total > 0) {
                    total -= GoldToBuyHeroAtLevel(num_levels + howmany);
                    howmany++;
                }
                howmany--;
            }
            if( howmany < 1) { howmany = 1; }
            // The button is drawn bright only when the purchase is affordable and encourage mode
            // is off; otherwise it is greyed.
            if( main_game_script.total_gold >= GoldToBuyNextHero(howmany) && !main_game_script.isOnEncourageMode ) {
                buy_level_button_BG.GetComponent<Image>().color = new Color (1f,1f,1f,1f);
            } else {
                buy_level_button_BG.GetComponent<Image>().color = new Color (.5f,.5f,.5f,1f);
            }
            buy_level_button_text.GetComponent<Text>().text = "LvlUp x" + howmany.ToString() + "\nFor " + main_game_script.ConvertGoldFloatToText(GoldToBuyNextHero(howmany));

        } else {
            if( ready_to_quest_button.activeSelf ) {
                ready_to_quest_button.SetActive(false);
            }
            // After a reload the quest object is not kept, so it is found again from the first
            // tier that is not completed but has a saved start time: the hero's own tiers 1 to 4,
            // then, as 5 to 8, the final chain's, which send every hero.
            if( questCurrentlyOn == null ) {
                // The quest colour is reapplied here because after a reload sendOnAQuest was never
                // called for this quest.
                progress_bar.GetComponent<Image>().color = new Color (.49f,.509f,.211f);
                for(int i = 1; i <= 8; i ++ ) {
                    string quest_key = (i <= 4 ? this.str_identifier.ToLower() : "final") + "_" + ((i - 1) % 4 + 1).ToString();
                    if( PlayerPrefs.GetInt("quest_" + quest_key + "_completed") == 0 && PlayerPrefs.GetString("quest_" + quest_key + "_timestarted", "null" ) != "null" ) {
                        questCurrentlyOn = GameObject.Find("_GameController").GetComponent<QuestBehavior>().getQuest(quest_key);
                        gold_per_run_text.GetComponent<Text>().text = questCurrentlyOn.questname;
                        break;
                    }
                }
            }
            // The quest labels refresh on the same 2-second throttle as the free-hero labels.
            if( lastUpdate < 2.0f ) {return;}
            lastUpdate = 0;
            number_levels_text.GetComponent<Text>().text = "Lvl " + num_levels.ToString();
            buy_level_button_text.GetComponent<Text>().text = questCurrentlyOn.GetOnQuestFeeling();
            progress_bar.GetComponent<Image>().fillAmount = questCurrentlyOn.GetProgress();
        }
    }

    /// <summary>
    /// Switches the row to the quest view and saves the quest flag. The quest object itself is not
    /// saved, which is why Update has to find it again after a reload.
    /// </summary>
    public void sendOnAQuest(Quest quest) {
        lastUpdate = 100f;
        gold_per_run_text.GetComponent<Text>().text = quest.questname;
        progress_bar.GetComponent<Image>().color = new Color (.49f,.509f,.211f);
        on_quest_image.SetActive(true);
        character_image.SetActive(false);
        isOnAQuest = true;
        questCurrentlyOn = quest;
        PlayerPrefs.SetInt(str_identifier + "_is_on_quest", 1);
    }

    /// <summary>
    /// Restores the free-hero view. UpdateQuestBonuses then reads the completed-tier flags again so
    /// that getTimeToRun matches them.
    /// </summary>
    public void FinishAQuest() {
        gold_per_run_text.GetComponent<Text>().text = main_game_script.ConvertGoldFloatToText(this.GoldPerRun());
        progress_bar.GetComponent<Image>().color = Color.white;
        on_quest_image.SetActive(false);
        character_image.SetActive(true);
        isOnAQuest = false;
        questCurrentlyOn = null;
        PlayerPrefs.SetInt(str_identifier + "_is_on_quest", 0);
        this.UpdateQuestBonuses();
    }

    /// <summary>
    /// Does nothing while a run is going or for an unhired hero, so calling it every idle frame is
    /// harmless.
    /// </summary>
    public void SendOutHero() {
        if( num_levels > 0 && !b_running ) {
            time_run_started = Time.time;
            b_running = true;
        }
    }

    /// <summary>
    /// Pays whole runs for the offline seconds; a leftover partial run is not paid. For example,
    /// 100 s with a 16 s run gives floor(6.25) = 6 runs. A hero saved as on a quest earns nothing.
    /// </summary>
    public float GetGoldGatheredWhileAway(double secs) {
        if(PlayerPrefs.GetInt(str_identifier + "_is_on_quest", 0) == 1 ) {
            return 0;
        }
        // The start time is set so that the elapsed-over-duration fraction at Time.time 0 equals
        // the saved progress. For example, with a 4 s run and 0.5 progress, the start is -2, so
        // the run is half done at startup.
        time_run_started = 0 - getTimeToRun() * PlayerPrefs.GetFloat(str_identifier + "_progress");
        b_running = true;
        if( num_levels >= 1 ) {
            float how_many_runs = (float)Math.Floor((float)secs/getTimeToRun());
            return how_many_runs * this.GoldPerRun();
        }
        return 0;
    }

    /// <summary>
    /// Does one of four things: opens the quest panel, encourages the current quest, does nothing
    /// at the level cap, or buys levels. The buying path also speeds up the current run when
    /// encourage mode is on.
    /// </summary>
    public void LevelUpHero(int howmany, Boolean isOnEncourageMode) {
        lastUpdate = 100f;

        if( isOnAQuest && !isOnEncourageMode ) {
            GameObject.Find("_GameController").GetComponent<QuestBehavior>().OpenQuestPanelToSpecificQuest(questCurrentlyOn);
            return;
        }
        else if( isOnAQuest && isOnEncourageMode ) {
            // The quest is checked again after EncourageOnQuest because that call may end it, and
            // a null quest would throw on the label update.
            questCurrentlyOn.EncourageOnQuest();
            if(questCurrentlyOn != null) {
                buy_level_button_text.GetComponent<Text>().text = questCurrentlyOn.GetOnQuestFeeling();
            }
            buy_level_button.GetComponent<ParticleSystem>().Play();
            return;
        } else if(num_levels >= 999) {
            return;
        }
        else { 
            if(howmany == 0 ) {
                float total = main_game_script.total_gold;
                while(total > 0) {
                    total -= GoldToBuyHeroAtLevel(num_levels + howmany);
                    howmany++;
                }
                howmany --;
                if( howmany < 1) { howmany = 1; }
            }

            // Keeps the total level at no more than 999. For example, at level 995 a request for
            // 10 levels becomes 4.
            if(num_levels + howmany > 999 ) { howmany = 999 - num_levels;}


            // Gold is deducted before num_levels changes because GoldToBuyNextHero prices from the
            // current level. Raising the level first would charge for the wrong levels.
            if( main_game_script.total_gold >= GoldToBuyNextHero(howmany) && !isOnEncourageMode) {
                character_image.SetActive(true);
                on_quest_image.SetActive(false);
                progress_bar.SetActive(true);
                gold_per_run_text.SetActive(true);
                number_levels_text.SetActive(true);
                main_game_script.BuyUpgrade(GoldToBuyNextHero(howmany));
                num_levels += howmany;
                if(PlayerPrefs.GetInt("show_gold_old_way", 0) == 0 ) {
                    gold_per_run_text.GetComponent<Text>().text = this.GoldPerSecond() + " / sec";
                } else {
                    gold_per_run_text.GetComponent<Text>().text = main_game_script.ConvertGoldFloatToText(this.GoldPerRun());
                }
                PlayerPrefs.SetInt(str_identifier + "_num_levels", num_levels);
                // Subtracting (-0.2, 0.2, 0) widens the portrait and shortens it; the animation in
                // Update then springs it back.
                character_image.transform.localScale -= new Vector3(-.2f,.2f,0);
            } else if(isOnEncourageMode && num_levels > 0 ) {
                // In encourage mode the run start moves back by 0.5 s plus 1/500 of the base
                // time_to_run, so the current run finishes sooner. For example, a time_to_run of
                // 256 moves it by 1.012 s.
                time_run_started -= (.5f + (time_to_run/500f));
                buy_level_button.GetComponent<ParticleSystem>().Play();
            }
        }
        UpdateQuestBonuses();

    }

    private void PlayLevelUpAnimation() {
    }

    /// <summary>
    /// Each of the four slots multiplies the income by 1 + (level + 1)/5, which is 1.2 at level 0
    /// and 1.8 at level 3. With no equipment bought, the product is 1.2^4 = 2.0736.
    /// </summary>
    private float GoldPerRun() {
        float total = 1f;
        foreach( int val in EquipmentLevel.Values ) {
            total *= 1 + (val + 1)/5f;
        }

        float end_bonuses = 1f;
        int kings_awards = PlayerPrefs.GetInt("kings_awards_earned", 0);
        // Any award earned adds a flat 25 percent to gold per run.
        if( kings_awards >= 1) {
            end_bonuses += .25f;
        }

        // Income grows linearly with level. For example, a hero with base 0.000095 and 0.000009
        // per level, at level 10 with no equipment and no awards, earns 0.000185 × 2.0736 ≈
        // 0.000384 per run.
        return (base_gold_per_level + gold_per_level*(num_levels))*total*end_bonuses;
    }

    /// <summary>
    /// Gold per run times the number of runs in 60 seconds, as display text.
    /// </summary>
    private String GoldPerMinute() {
        return main_game_script.ConvertGoldFloatToText(this.GoldPerRun() * (60f/this.getTimeToRun()));
    }

    /// <summary>
    /// Gold per run divided by the seconds per run, as text. It follows the quest speed bonus
    /// because it uses getTimeToRun.
    /// </summary>
    private String GoldPerSecond() {
        return main_game_script.ConvertGoldFloatToText(this.GoldPerRun() / this.getTimeToRun());
    }

    /// <summary>
    /// Sums the price of each of the next howmany levels, each 1.1 times dearer in its growing
    /// part. For example, with a start cost of 0.0001 and 0.00002 per level at level 0, one level
    /// costs 0.000122 and two cost 0.0002462. A howmany of 0 returns 0.
    /// </summary>
    private float GoldToBuyNextHero(int howmany) {
        float total = 0;
        for(int i = 0; i < howmany; i ++ ) {
            total += start_cost + (float)Math.Pow(1.1,num_levels + 1 + i)*cost_per_level;
        }
        return total;
    }
    /// <summary>
    /// Price of the single step from the given level to the next; it equals term i of
    /// GoldToBuyNextHero when level is num_levels + i.
    /// </summary>
    private float GoldToBuyHeroAtLevel(int level) {
        return start_cost + (float)Math.Pow(1.1,level + 1)*cost_per_level;
    }
    

    /// <summary>
    /// The name is the one at the current level. The price shown is for the next upgrade, and the
    /// "Profits" figure printed is the level plus 2.
    /// </summary>
    public String GetCurrentEquipmentString(String equipment_identifier) {
        int cur_level = (int)EquipmentLevel[equipment_identifier];

        String [] EquipmentList = Equipment[equipment_identifier] as String[];
        return EquipmentList[cur_level] + "\n" + main_game_script.ConvertGoldFloatToText(GetEquipmentCost(equipment_identifier)) + "\n Profits x" + (cur_level+2).ToString();
    }

    public String GetEquipmentString(String equipment_identifier) {
        int cur_level = (int)EquipmentLevel[equipment_identifier] + 1;

        String [] EquipmentList = Equipment[equipment_identifier] as String[];
        // Returns empty once the current level is 3, since no level 4 entry exists in the
        // four-item arrays.
        if( cur_level != 4 ) {
            return EquipmentList[cur_level] + "\n" + main_game_script.ConvertGoldFloatToText(GetEquipmentCost(equipment_identifier)) + "\n Profits x" + (cur_level+2).ToString();
        }
        return String.Empty;
    }

    /// <summary>
    /// Loads the current level's sprite from the items folder under Resources.
    /// </summary>
    public Sprite GetEquipmentImage(String equipment_identifier) {
        int cur_level = (int)EquipmentLevel[equipment_identifier];

        String [] ImageList = EquipmentImages[equipment_identifier] as String[];
        return Resources.Load<Sprite>("items/" + ImageList[cur_level]);
    }
    /// <summary>
    /// The cost rises linearly with the next level. For example, with a start cost of 0.0001,
    /// Weapon at level 0 costs 0.0001 × 120 × 1 × 1.33 = 0.01596, and Mount at level 2 costs 0.0001
    /// × 120 × 3 × 5.33 = 0.19188.
    /// </summary>
    public float GetEquipmentCost(String equipment_identifier) {
        int cur_level = (int)EquipmentLevel[equipment_identifier];
        float cost_multiplier = (float)EquipmentCostMod[equipment_identifier];

        return start_cost*120f*(cur_level + 1)*cost_multiplier;
    }

    public void BuyEquipment(String equipment_identifier) {
        int cur_level = (int)EquipmentLevel[equipment_identifier];
        float equipment_cost = GetEquipmentCost(equipment_identifier);
        // Level 3 is the cap because each slot array holds four entries.
        if( cur_level != 3 && main_game_script.total_gold >= equipment_cost ) {
            main_game_script.BuyUpgrade(equipment_cost);
            EquipmentLevel[equipment_identifier] = cur_level + 1;
            gold_per_run_text.GetComponent<Text>().text = main_game_script.ConvertGoldFloatToText(this.GoldPerRun());
            // The key matches the one SetupHero reads, so the upgrade survives a reload.
            PlayerPrefs.SetInt(str_identifier + "_" + equipment_identifier + "_level", cur_level + 1);
        }
    }
}
