/*
 * Builds and runs the quest screen. Start fills a string-keyed table with forty Quest objects:
 * four for each of nine hero classes and four in a shared "final" chain. The public methods,
 * driven by UI buttons, move the player between a hero list, a detail panel for one quest and a
 * story panel for a completed quest. Every key has the form "<class>_<number>", and the methods
 * rebuild keys by joining CurrentHeroSelected with a slot number or split them apart again, so
 * that key shape links all the parts. Update refreshes every class quest's progress from MainGame
 * about once a second and unlocks the final chain once all thirty-six class quests report
 * complete. Starting a quest stores a UTC start stamp in PlayerPrefs and hands the Quest to one
 * hero, or to every class hero for the final chain.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestBehavior : MonoBehaviour
{
    /// <summary>
    /// Maps quest keys such as "fighter_2" or "final_4" to Quest objects. This class adds to it
    /// only in MakeQuests, so every lookup elsewhere depends on the exact key strings written
    /// there.
    /// </summary>
    Hashtable quests;

    string activeQuest1;
    string activeQuest2;
    string activeQuest3;
    string activeQuest4;

    /// <summary>
    /// Top-level quest window. ToggleQuestPanel flips it and, each time it opens, resets the hero
    /// buttons and the quest slots.
    /// </summary>
    public GameObject QuestPanel;
    /// <summary>
    /// Its children are found by exact name ("QuestTitle", "DescText", "EndText", "progress",
    /// "timeleft", "ReqText"). Renaming a child in the scene stops that field from being filled,
    /// and no error is raised.
    /// </summary>
    public GameObject QuestDetailPanel;
    /// <summary>
    /// Needs a Text component. ToggleViewQuestCompletedPanel writes the finished quest's end text
    /// into it.
    /// </summary>
    public GameObject EndQuestTextBox;

    float howLongToShow;

    /// <summary>
    /// These four are the slots for a hero's four chain quests. SelectAHero shows slot N+1 only
    /// after quest N is complete, and it marks finished quests through each button's child named
    /// "checkbox".
    /// </summary>
    public GameObject QuestButton1;
    public GameObject QuestButton2;
    public GameObject QuestButton3;
    public GameObject QuestButton4;

    /// <summary>
    /// Start and Review are never shown together. ToggleQuestDetailUI shows Start while the quest
    /// is incomplete and Review once it is complete.
    /// </summary>
    public GameObject StartQuestButton;
    public GameObject ReviewQuestButton;

    /// <summary>
    /// Story panel for a finished quest. It is opened and closed only through
    /// ToggleViewQuestCompletedPanel, which acts as a toggle.
    /// </summary>
    public GameObject CompletedQuestPanel;

    /// <summary>
    /// Key of the quest shown in the detail panel or the completed panel, or empty when none is
    /// shown. DoQuest does nothing while it is empty, and Update looks it up on every frame that
    /// the detail panel is open.
    /// </summary>
    private string viewingQuestKey;

    /// <summary>
    /// Source of hero data, levels and the click sound. Most UI methods call it first, so they all
    /// depend on it having been found in Start.
    /// </summary>
    private MainGame maingamescript;

    /// <summary>
    /// Class name or "final" chosen in SelectAHero. It must match a key prefix from MakeQuests,
    /// because ToggleQuestDetailUI and GetDoableQuest build their lookup keys from it.
    /// ToggleQuestPanel clears it to empty each time the window opens.
    /// </summary>
    private string CurrentHeroSelected;

    /// <summary>
    /// Seconds gathered since the last progress refresh in Update. It goes back to zero once it
    /// passes one second.
    /// </summary>
    private float QuestTimerUpdateTime;

    /// <summary>
    /// The nine class chain prefixes, in lowercase to match the quest keys. The loops in Update,
    /// ShowCompletedQuests, ToggleQuestDetailUI and DoQuest treat this as the full hero roster, and
    /// "final" is not in it.
    /// </summary>
    private string[] heroclasses;

    /// <summary>
    /// Starts false, and only Update ever sets it to true, once every class quest is complete.
    /// ToggleQuestPanel reads it to enable the final chain's button. It lives only in memory, so
    /// after a reload it becomes true again on the first refresh that finds all class quests
    /// complete.
    /// </summary>
    bool finalQuestsUnlocked;

    // Use this for initialization
    void Start()
    {
        // This starts far above the one-second threshold, so the very first Update runs a full
        // progress refresh instead of waiting a second.
        QuestTimerUpdateTime = 100;

        // The table must exist before MakeQuests, which adds into it. Any script that calls
        // getQuests or getQuest before this Start runs gets null or an exception.
        quests = new Hashtable();

        // Empty rather than null because Update looks this key up every frame while the detail
        // panel is open. A Hashtable throws on a null key but returns null for a missing one.
        viewingQuestKey = string.Empty;

        // Builds all forty quests. Running it a second time would throw, because Hashtable.Add
        // rejects keys that are already present.
        MakeQuests();
        
        // This order sets which unseen completed quest ShowCompletedQuests opens first: fighter
        // before wizard, and so on down to paladin.
        heroclasses = new string[] { "fighter", "wizard", "rogue", "cleric", "ranger", "bard", "barbarian", "druid", "paladin" };

        CurrentHeroSelected = string.Empty;

        // MainGame must be on the same GameObject. If GetComponent finds none, this stays null and
        // the first click-sound call throws.
        maingamescript = GetComponent<MainGame>();

        activeQuest1 = PlayerPrefs.GetString("active_quest_1", string.Empty);
        activeQuest2 = PlayerPrefs.GetString("active_quest_2", string.Empty);
        activeQuest3 = PlayerPrefs.GetString("active_quest_3", string.Empty);
    }

    /// <summary>
    /// Returns the live table, not a copy, so a caller that changes it changes what this component
    /// sees.
    /// </summary>
    public Hashtable getQuests()
    {
        return quests;
    }

    /// <summary>
    /// A missing key returns null, because the Hashtable indexer yields null and casting null to
    /// Quest succeeds. A null key throws instead.
    /// </summary>
    public Quest getQuest(string key)
    {
        return (Quest)quests[key];
    }

    /// <summary>
    /// Opens the quest window on the first quest in the hero's chain that reports doable, checking
    /// slots 1 to 4 in order. If none is doable, nothing happens. The hero string must be a key
    /// prefix; otherwise the lookup returns null and the isQuestDoable call throws.
    /// </summary>
    public void OpenReadyToQuestButton(string hero)
    {
        for (int i = 1; i <= 4; i++)
        {
            Quest q = (Quest)quests[hero + "_" + i];

            if(q.isQuestDoable())
            {
                // Stopping at the first match means only one panel switch happens, even when
                // several quests in the chain are doable.
                OpenQuestPanelToSpecificQuest(q);
                break;
            }
        }
    }

    /// <summary>
    /// Repeats the steps a player would click through: toggle the window, pick the hero, then open
    /// the detail for that slot. The toggle opens the window only if it was closed before this
    /// call.
    /// </summary>
    public void OpenQuestPanelToSpecificQuest(Quest quest)
    {
        ToggleQuestPanel();
        string hero = quest.questKey.Split('_')[0];
        // Only the first character after the underscore is read, which is enough for slot numbers
        // 1 to 4. For example, "cleric_3" splits into "cleric" and "3", and '3' gives 3.0, which
        // is cast to 3.
        int questnumber = (int)Char.GetNumericValue(quest.questKey.Split('_')[1][0]);
        // Must run before ToggleQuestDetailUI, which builds its key from CurrentHeroSelected, and
        // this call is what sets that field.
        SelectAHero(hero);
        ToggleQuestDetailUI(questnumber);
    }

    void Update()
    {
        // Time.deltaTime adds the seconds since the last frame, so the refresh below follows real
        // time rather than frame count.
        QuestTimerUpdateTime += Time.deltaTime;

        // update quest info every second
        if(QuestTimerUpdateTime > 1)
        {
            // The timer is set back to zero instead of having one second taken off, so leftover
            // time is dropped. With 0.3-second frames the total goes 0.3, 0.6, 0.9, 1.2, the
            // refresh runs at 1.2, and the next one comes 1.2 seconds later.
            QuestTimerUpdateTime = 0;

            // Starts true so that any incomplete class quest can turn it false. With nine classes
            // of four quests, all thirty-six must report complete for it to stay true.
            bool finalUnlocked = true;
            // "final" is not in heroclasses, so this loop never refreshes the final chain's
            // progress.
            for(int j = 0; j < heroclasses.Length; j++)
            {
                // Each class name in heroclasses is both the key prefix and the hero string passed
                // to SetProgress.
                string h = heroclasses[j];

                for(int i = 1; i <= 4; i++)
                {
                    // Every pairing of a class with slots 1 to 4 must exist in the table. A
                    // missing one would be null here, and SetProgress would throw.
                    Quest q = (Quest)quests[h + "_" + i];

                    // Runs for all thirty-six class quests on every refresh, whether or not the
                    // quest window is visible.
                    q.SetProgress(maingamescript, h);

                    // Once the chain is unlocked, the completeness checks are skipped. The flag is
                    // never set back to false.
                    if (!finalQuestsUnlocked)
                    {
                        finalUnlocked = finalUnlocked && q.isQuestComplete();
                    }
                }
            }

            // This can only turn the flag from false to true, so a later incomplete result cannot
            // lock the chain again.
            if(!finalQuestsUnlocked)
            {
                if(finalUnlocked)
                {
                    finalQuestsUnlocked = true;
                }
            }
        }
 
        // Outside the one-second block, so the open detail panel is updated on every frame, not
        // once a second.
        if(QuestDetailPanel.activeSelf)
        {
            // viewingQuestKey can be empty here, for example right after SelectAHero clears it.
            // The Hashtable then returns null, and the check below skips the update.
            Quest q = (Quest)quests[viewingQuestKey];

            if (q != null)
            {
                q.SetProgressAndUpdateUI(maingamescript, this, CurrentHeroSelected, QuestDetailPanel);
            }
        }
    }

    public void SelectAHero(string hero)
    {
        // Hides the detail panel so no quest from the previous hero stays on screen. Update's
        // per-frame refresh also stops, because it runs only while this panel is active.
        QuestDetailPanel.SetActive(false);

        maingamescript.playButtonClickNoise();

        // Cleared so DoQuest cannot start the previous hero's quest until a slot is picked again.
        viewingQuestKey = string.Empty;

        // Zeroes the progress bar and blanks the timer, so the next detail view does not briefly
        // show the previous quest's values.
        foreach(Transform child in QuestDetailPanel.transform)
        {
            if(child.name == "progress")
            {
                child.GetComponent<Image>().fillAmount = 0;
            }

            if(child.name == "timeleft")
            {
                child.GetComponent<Text>().text = string.Empty;
            }
        }

        CurrentHeroSelected = hero;

        // GameObject.Find returns only active objects. This therefore needs the HeroButtons
        // container active, as it is while the quest window is open; otherwise Find returns null
        // and the loop below throws.
        GameObject HeroButtons = GameObject.Find("HeroButtons");

        foreach (Transform child in HeroButtons.transform)
        {
            // Buttons are matched by GameObject name, so the button for a hero must be named
            // exactly like the hero string passed in.
            if(child.name == CurrentHeroSelected)
            {
                child.GetComponent<Image>().color = Color.white;
            }
            else
            {
                // Mid grey (0.5) marks unselected heroes. This is darker than the 0.7 grey that
                // ToggleQuestPanel gives enabled buttons when the window opens.
                child.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }

        // The final chain's button is found by its own name, so it is highlighted or dimmed
        // separately from the hero buttons.
        if(hero == "final")
        {
            GameObject.Find("finalQuestButton").GetComponent<Image>().color = Color.white;
        }
        else
        {
            GameObject.Find("finalQuestButton").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        }

        // These lookups have no null check. A hero string that is not a key prefix makes them
        // null, and the questname reads below throw.
        Quest q1 = (Quest)quests[CurrentHeroSelected + "_1"];
        Quest q2 = (Quest)quests[CurrentHeroSelected + "_2"];
        Quest q3 = (Quest)quests[CurrentHeroSelected + "_3"];
        Quest q4 = (Quest)quests[CurrentHeroSelected + "_4"];

        // All four checkboxes are cleared first, so ticks left by the previously selected hero
        // never remain on a slot whose quest is not complete.
        foreach (Transform child in QuestButton1.transform)
        {
            if (child.name == "checkbox")
            {
                child.GetComponent<Image>().color = Color.clear;
            }
        }
        foreach (Transform child in QuestButton2.transform)
        {
            if (child.name == "checkbox")
            {
                child.GetComponent<Image>().color = Color.clear;
            }
        }
        foreach (Transform child in QuestButton3.transform)
        {
            if (child.name == "checkbox")
            {
                child.GetComponent<Image>().color = Color.clear;
            }
        }
        foreach (Transform child in QuestButton4.transform)
        {
            if (child.name == "checkbox")
            {
                child.GetComponent<Image>().color = Color.clear;
            }
        }

        // Slot 1 is always shown. Every later slot depends on the quest before it. Example: if
        // quests 1 and 2 are complete and 3 is not, buttons 1 to 3 show, buttons 1 and 2 get a
        // white checkbox, and button 4 stays hidden.
        QuestButton1.SetActive(true);
        QuestButton1.GetComponentInChildren<Text>().text = q1.questname;

        // Completing quest 1 both ticks slot 1 and reveals slot 2, so the chain opens up in order.
        if(q1.isQuestComplete())
        {
            foreach (Transform child in QuestButton1.transform)
            {
                if(child.name == "checkbox")
                {
                    child.GetComponent<Image>().color = Color.white;
                }
            }

            QuestButton2.SetActive(true);
            QuestButton2.GetComponentInChildren<Text>().text = q2.questname;
        }
        else
        {
            QuestButton2.SetActive(false);
        }

        // Each checkbox is driven by its own quest's isQuestComplete result, while each slot's
        // visibility is driven by the quest before it.
        if (q2.isQuestComplete())
        {
            foreach (Transform child in QuestButton2.transform)
            {
                if (child.name == "checkbox")
                {
                    child.GetComponent<Image>().color = Color.white;
                }
            }

            QuestButton3.SetActive(true);
            QuestButton3.GetComponentInChildren<Text>().text = q3.questname;
        }
        else
        {
            QuestButton3.SetActive(false);
        }

        if (q3.isQuestComplete())
        {
            foreach (Transform child in QuestButton3.transform)
            {
                if (child.name == "checkbox")
                {
                    child.GetComponent<Image>().color = Color.white;
                }
            }

            QuestButton4.SetActive(true);
            QuestButton4.GetComponentInChildren<Text>().text = q4.questname;
        }
        else
        {
            QuestButton4.SetActive(false);
        }

        // Quest 4 has no slot after it, so completing it only ticks its own checkbox.
        if (q4.isQuestComplete())
        {
            foreach (Transform child in QuestButton4.transform)
            {
                if (child.name == "checkbox")
                {
                    child.GetComponent<Image>().color = Color.white;
                }
            }
        }

    }

    /// <summary>
    /// Opens the story panel for the first quest that PlayerPrefs marks completed but not yet seen.
    /// It scans classes in heroclasses order and slots 1 to 4 within each, and returns after one,
    /// so repeated calls step through the rest. ToggleViewQuestCompletedPanel sets the seen flag,
    /// which stops the same quest being picked twice. Only the class chains are scanned.
    /// </summary>
    public void ShowCompletedQuests()
    {
        for(int j = 0; j < heroclasses.Length; j++)
        {
            string h = heroclasses[j];

            for (int i = 1; i <= 4; i++)
            {
                // Both flags are read with a default of 0, so a save that never wrote them counts
                // as neither completed nor seen. Only the exact value 1 counts; for example, the
                // key is "quest_bard_2_completed".
                bool complete = PlayerPrefs.GetInt("quest_" + h + "_" + i + "_completed", 0) == 1;
                bool seen = PlayerPrefs.GetInt("quest_" + h + "_" + i + "_seencompleted", 0) == 1;

                if (complete && !seen)
                {
                    // The call is a toggle, so if the story panel is already open it closes it
                    // instead. In that case no seen flag is written, and the next call opens this
                    // quest.
                    ToggleViewQuestCompletedPanel(h + "_" + i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Flips the main quest window. Each time it opens, the window resets to the hero-pick state:
    /// no hero selected, all four slots hidden, hero buttons enabled only for heroes with at least
    /// one level, and the final button enabled only after the unlock.
    /// </summary>
    public void ToggleQuestPanel()
    {
        maingamescript.playButtonClickNoise();

        // The detail panel is hidden whether the window is opening or closing.
        QuestDetailPanel.SetActive(false);

        QuestPanel.SetActive(!QuestPanel.activeSelf);

        if (QuestPanel.activeSelf)
        {
            // Opening the window counts as seeing any pending quest notice, so the stored flag
            // goes back to 0.
            PlayerPrefs.SetInt("quest_button_notification", 0);

            CurrentHeroSelected = string.Empty;

            GameObject HeroButtons = GameObject.Find("HeroButtons");
            foreach (Transform child in HeroButtons.transform)
            {
                // getHero is called with the button's GameObject name, so each child of
                // HeroButtons must carry a name that MainGame accepts.
                if(maingamescript.getHero(child.name).num_levels > 0)
                {
                    // Enabled heroes get a 0.7 grey. Disabled heroes keep whatever tint they last
                    // had, because only their interactable flag is changed.
                    child.GetComponent<Image>().color = new Color(0.7f, 0.7f, 0.7f);
                    child.GetComponent<Button>().interactable = true;
                }
                else
                {
                    child.GetComponent<Button>().interactable = false;
                }
            }

            // Reads the unlock that Update maintains. Before the first refresh after loading, the
            // final button stays disabled even when every class quest is already complete.
            if (finalQuestsUnlocked)
            {
                GameObject.Find("finalQuestButton").GetComponent<Button>().interactable = true;
            }
            else
            {
                GameObject.Find("finalQuestButton").GetComponent<Button>().interactable = false;
            }

            // Slots stay hidden until SelectAHero fills them for a chosen hero.
            QuestButton1.SetActive(false);
            QuestButton2.SetActive(false);
            QuestButton3.SetActive(false);
            QuestButton4.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the story panel for questkey, or, if the panel is already open, closes it and ignores
    /// questkey. Opening records the quest as seen, sets the title, scrolls to the top, shows the
    /// hero portrait for class quests and writes the quest's end text.
    /// </summary>
    public void ToggleViewQuestCompletedPanel(string questkey)
    {
        if(CompletedQuestPanel.activeSelf)
        {
            CompletedQuestPanel.SetActive(false);
            // Two toggles in a row leave the quest window as visible or hidden as it was.
            // Whichever call opens it runs the reset, so the hero and final buttons are
            // re-checked. Trace: if the window is open, the first call closes it and the second
            // reopens and resets it. If it is closed, the first call opens and resets it and the
            // second closes it. The click sound plays twice.
            ToggleQuestPanel();
            ToggleQuestPanel();
        }
        else
        {
            // Kept so that ReviewQuest can reopen the same quest, and so that DoQuest acts on this
            // key.
            viewingQuestKey = questkey;
            // No null check here. An unknown key leaves quest null, and the title assignment below
            // throws after the panel is already shown and the seen flag written.
            Quest quest = (Quest)quests[questkey];

            CompletedQuestPanel.SetActive(true);

            // Written before the content is filled in. ShowCompletedQuests reads it so this quest
            // is not offered again.
            PlayerPrefs.SetInt("quest_" + questkey + "_seencompleted", 1);

            foreach (Transform child in CompletedQuestPanel.transform)
            {
                if (child.name == "QuestTitle")
                {
                    child.GetComponent<Text>().text = quest.questname;
                }

                if(child.name == "Scroll View")
                {
                    // In ScrollRect's normalized scale, 1 is the top, so every story starts at its
                    // first line rather than where the previous one was left.
                    child.GetComponent<ScrollRect>().verticalNormalizedPosition = 1;
                }

                if(child.name == "HeroImage")
                {
                    // The key prefix serves as the hero name for getHero; for example, "druid_4"
                    // gives "druid".
                    string hero = questkey.Split('_')[0];
                    if(hero != "final")
                    {
                        child.GetComponent<Image>().color = Color.white;
                        child.GetComponent<Image>().sprite = maingamescript.getHero(hero).spr_hero_image;
                    }
                    else
                    {
                        // The final chain has no single hero, so the image is made fully
                        // transparent instead of being given a sprite. Whatever sprite was there
                        // before stays assigned but cannot be seen.
                        child.GetComponent<Image>().color = Color.clear;
                    }
                }
            }

            EndQuestTextBox.GetComponent<Text>().text = quest.GetQuestEndText();
        }
    }

    /// <summary>
    /// Reopens the story of the quest last stored in viewingQuestKey, normally the one open in the
    /// detail panel, where Review is shown only for completed quests. Because the call is a toggle,
    /// it closes the story panel if that panel is already open.
    /// </summary>
    public void ReviewQuest()
    {
        ToggleViewQuestCompletedPanel(viewingQuestKey);
    }

    /// <summary>
    /// Shows the detail panel for one slot of the selected hero and decides whether Start can be
    /// clicked. The button's interactable flag is set in stages: true, then the quest's doable
    /// state, then for class heroes the opposite of that hero's busy flag, and finally each unmet
    /// level requirement forces it to false. Example: fighter_1 needs level 25, so an idle fighter
    /// at level 20 gets a disabled Start button.
    /// </summary>
    public void ToggleQuestDetailUI(int questnumber)
    {
        QuestDetailPanel.SetActive(true);

        maingamescript.playButtonClickNoise();

        if(QuestDetailPanel.activeSelf)
        {
            // Stored before anything else, so Update's per-frame refresh and DoQuest both act on
            // this quest.
            viewingQuestKey = CurrentHeroSelected + "_" + questnumber;

            // Resets the flag so the state left by the previously viewed quest does not carry over
            // into the checks below.
            StartQuestButton.GetComponent<Button>().interactable = true;

            Quest quest = (Quest)quests[CurrentHeroSelected + "_" + questnumber];

            // Both buttons are decided by the same isQuestComplete result, so exactly one of the
            // two is active.
            StartQuestButton.SetActive(!quest.isQuestComplete());
            ReviewQuestButton.SetActive(quest.isQuestComplete());

            StartQuestButton.GetComponent<Button>().interactable = quest.isQuestDoable();

            if(CurrentHeroSelected != "final")
            {
                // For class heroes, this replaces the isQuestDoable result just assigned. The
                // final chain keeps that result, since it has no single hero to check.
                StartQuestButton.GetComponent<Button>().interactable = !maingamescript.getHero(CurrentHeroSelected).isOnAQuest;
            }

            // Children are matched by exact name. A child can match at most one branch, and
            // children with other names are skipped.
            foreach (Transform child in QuestDetailPanel.transform)
            {
                if (child.name == "QuestTitle")
                {
                    child.GetComponent<Text>().text = quest.questname;
                }
                if (child.name == "DescText")
                {
                    child.GetComponent<Text>().text = quest.questdescription;
                }

                if (child.name == "EndText")
                {
                    // Cleared so the end text from an earlier view never shows while a quest is
                    // being inspected.
                    child.GetComponent<Text>().text = string.Empty;
                }

                if (child.name == "progress")
                {
                    // Image.fillAmount is clamped to the range 0 to 1, so GetProgress is shown as
                    // a fraction of the bar.
                    child.GetComponent<Image>().fillAmount = quest.GetProgress();
                }

                if (child.name == "timeleft")
                {
                    float seconds = quest.GetSecondsToComplete();

                    // Splits the float into whole hours, minutes and seconds using truncating
                    // casts. Example: 3725.7 gives 1 hour; 3725.7 % 3600 = 125.7, and 125.7 / 60
                    // gives 2 minutes; 125.7 % 60 = 5.7, giving 5 seconds. The result is shown as
                    // "01:02:05".
                    int hours = (int)(seconds / 3600);
                    int minutes = (int)((seconds % 3600) / 60);
                    int secs = (int)((seconds % 3600) % 60);

                    // "D2" pads to at least two digits but never cuts longer values, so 100 hours
                    // appears as "100".
                    child.GetComponent<Text>().text = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":" + secs.ToString("D2");
                }

                if(child.name == "ReqText")
                {
                    // The text is rebuilt from the heading on each call and then added to, so
                    // requirement lines never pile up across views.
                    child.GetComponent<Text>().text = "Requirements:";

                    // Fighter
                    if (quest.requiredlevel_fighter > 0)
                    {
                        // Each requirement above zero adds a line such as "\n Lvl: 25", and a hero
                        // below that level disables Start. A value of zero means no requirement.
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_fighter;
                        // Looked up by capitalized name in MainGame.heroes, unlike the lowercase
                        // getHero calls elsewhere. A missing entry gives null, and the num_levels
                        // read then throws.
                        BaseHero h = (BaseHero)maingamescript.heroes["Fighter"];
                        if(h.num_levels < quest.requiredlevel_fighter)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Wizard
                    if (quest.requiredlevel_wizard > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_wizard;
                        BaseHero h = (BaseHero)maingamescript.heroes["Wizard"];
                        // The test is strictly less-than, so a wizard exactly at the required
                        // level passes.
                        if (h.num_levels < quest.requiredlevel_wizard)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Cleric
                    if (quest.requiredlevel_cleric > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_cleric;
                        BaseHero h = (BaseHero)maingamescript.heroes["Cleric"];
                        if (h.num_levels < quest.requiredlevel_cleric)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Rogue
                    if (quest.requiredlevel_rogue > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_rogue;
                        BaseHero h = (BaseHero)maingamescript.heroes["Rogue"];
                        // The level checks only ever set the button to false. When a quest has
                        // several requirements, all must be met, and the order of these blocks
                        // does not change the result.
                        if (h.num_levels < quest.requiredlevel_rogue)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Ranger
                    if (quest.requiredlevel_ranger > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_ranger;
                        BaseHero h = (BaseHero)maingamescript.heroes["Ranger"];
                        if (h.num_levels < quest.requiredlevel_ranger)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Bard
                    if (quest.requiredlevel_bard > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_bard;
                        // MakeQuests gives each class quest a requirement only for its own class,
                        // so for those quests just one of these blocks adds a line.
                        BaseHero h = (BaseHero)maingamescript.heroes["Bard"];
                        if (h.num_levels < quest.requiredlevel_bard)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Barbarian
                    if (quest.requiredlevel_barbarian > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_barbarian;
                        BaseHero h = (BaseHero)maingamescript.heroes["Barbarian"];
                        if (h.num_levels < quest.requiredlevel_barbarian)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Druid
                    if (quest.requiredlevel_druid > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_druid;
                        BaseHero h = (BaseHero)maingamescript.heroes["Druid"];
                        if (h.num_levels < quest.requiredlevel_druid)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // Paladin
                    if (quest.requiredlevel_paladin > 0)
                    {
                        child.GetComponent<Text>().text += "\n Lvl: " + quest.requiredlevel_paladin;
                        BaseHero h = (BaseHero)maingamescript.heroes["Paladin"];
                        if (h.num_levels < quest.requiredlevel_paladin)
                        {
                            StartQuestButton.GetComponent<Button>().interactable = false;
                        }
                    }

                    // All heroes
                    if (quest.requiredlevel_all > 0)
                    {
                        // Used by the final chain. The loop tests every class hero, and a single
                        // hero below the level is enough to disable Start. Example: final_1 needs
                        // 110 for everyone, so a paladin at 109 blocks it even if all the others
                        // are higher.
                        child.GetComponent<Text>().text += "\n All Heroes Lvl: " + quest.requiredlevel_all;

                        for(int i = 0; i < heroclasses.Length; i++)
                        {
                            string c = heroclasses[i];
                            // Here heroes are fetched through getHero with the lowercase class
                            // names, not through the capitalized heroes table used above.
                            BaseHero h = maingamescript.getHero(c);
                            if (h.num_levels < quest.requiredlevel_all)
                            {
                                StartQuestButton.GetComponent<Button>().interactable = false;
                            }
                        }
                    }

                    if(quest.required_kings_favor > 0)
                    {
                        // Only added to the text. This method compares it with nothing, so it has
                        // no effect on the Start button here.
                        child.GetComponent<Text>().text += "\n\nKings Favor:\n" + quest.required_kings_favor;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts the quest stored in viewingQuestKey. It hides Start, saves a UTC start stamp under
    /// "quest_&lt;key&gt;_timestarted", hands the Quest to the selected hero (or to every class
    /// hero for the final chain) and closes the quest window. The requirement checks themselves
    /// take effect only through the Start button's interactable state set in ToggleQuestDetailUI.
    /// </summary>
    public void DoQuest()
    {
        // The key is empty after SelectAHero or before any detail view, so a Start press at that
        // point does nothing.
        if(viewingQuestKey != string.Empty)
        {
            howLongToShow = 0;

            // Hidden straight away, so Start cannot be pressed again during the same view.
            StartQuestButton.SetActive(false);

            Quest quest = (Quest)quests[viewingQuestKey];

            // ToBinary packs the DateTime, including its UTC kind, into one long that
            // DateTime.FromBinary can restore. PlayerPrefs has no setter for a long, so the value
            // is stored as a string.
            long curdate = System.DateTime.UtcNow.ToBinary();

            PlayerPrefs.SetString("quest_" + viewingQuestKey + "_timestarted", curdate.ToString());

            if (CurrentHeroSelected != "final")
            {
                // Only the selected hero receives the Quest; quests and heroes are matched through
                // CurrentHeroSelected, not through the key.
                maingamescript.getHero(CurrentHeroSelected).sendOnAQuest(quest);
            }
            else
            {
                // For the final chain, each of the nine class heroes receives the same Quest
                // object.
                for (int j = 0; j < heroclasses.Length; j++)
                {
                    string h = heroclasses[j];
                    maingamescript.getHero(h).sendOnAQuest(quest);
                }
            }

            // Used as a toggle, so it closes the window that the Start button sat in. The click
            // sound plays again here.
            ToggleQuestPanel();
        }
    }

    /// <summary>
    /// Defines the whole quest list: nine class chains of four quests, each gated by that class's
    /// level at 25, 50, 75 and 100, and a final chain gated by a level every class hero must reach.
    /// Each Quest is built with its key and then added under the same key. The two must match,
    /// because OpenQuestPanelToSpecificQuest splits questKey while everything else looks quests up
    /// by table key. Add throws if a key is repeated.
    /// </summary>
    void MakeQuests()
    {
        // --- Fighter ---
        Quest fighterquest = new Quest("fighter_1");
        // Only the fighter level is set here, so ToggleQuestDetailUI shows a single "Lvl: 25" line
        // and checks only the fighter against it.
        fighterquest.requiredlevel_fighter = 25;
        fighterquest.questname = "Rats!";
        fighterquest.questdescription = "Rats! Rats everywhere. Send in your Fighter to clean them up!";
        fighterquest.AddQuestEndText("Those vermin stood no chance against the Fighter!");
        // The shortest class duration. In the detail timer's HH:MM:SS layout, 10 seconds would
        // read "00:00:10".
        fighterquest.secondstocomplete = 10;
        // The table key repeats the constructor key exactly, so splitting questKey and looking up
        // in the table always agree.
        quests.Add("fighter_1", fighterquest);

        Quest fighterquest2 = new Quest("fighter_2");
        fighterquest2.requiredlevel_fighter = 50;
        fighterquest2.questname = "Rats Again!?";
        fighterquest2.questdescription = "The rats are back. But are somehow weirdly mutated and enormous.";
        fighterquest2.AddQuestEndText("The Fighter stood over a pile of mutated rat corpses. After examining the bodies further, he found strange shards buried deep in their skin. Maybe the Wizard will have more info on this?");
        // Sixty seconds, which the timer format shows as "00:01:00".
        fighterquest2.secondstocomplete = 60;
        quests.Add("fighter_2", fighterquest2);

        Quest fighterquest3 = new Quest("fighter_3");
        fighterquest3.requiredlevel_fighter = 75;
        fighterquest3.questname = "The Wheel";
        fighterquest3.questdescription = "The Wizard has examined the strange shards. He has asked the Fighter to go deep into the Undying Woods to a place called 'The Wheel'.";
        fighterquest3.AddQuestEndText("'The Wheel' turned out to be just that; a massive stone wheel, about 100 meters in diameter, lying flat in the the woods. The Fighter walked around it, confused, until he found a hidden tunnel leading underneath. Strange lights blinked all around him as he moved deeper into the tunnel. Finally, the Fighter reached his prize, a rusted iron spear held in the skeletal hands of some ancient hero, glowing with magical power. When he grabbed the spear, the room began to shake. Skeletal warriors poured into the small cavern. The Fighter, magic spear in hand, fended off the attackers and made his retreat.");
        // As a duration, 120 seconds formats as "00:02:00".
        fighterquest3.secondstocomplete = 120;
        quests.Add("fighter_3", fighterquest3);

        Quest fighterquest4 = new Quest("fighter_4");
        fighterquest4.requiredlevel_fighter = 100;
        fighterquest4.questname = "Final Rat";
        fighterquest4.questdescription = "The Wizard has modified the Fighter’s magic spear into a magic sword! Using the strange shards as a sort of map, the Wizard has located the source of the giant rats.";
        // The + pieces join into one string before AddQuestEndText receives it, and each \n starts
        // a new line in the end-text box.
        fighterquest4.AddQuestEndText("\tThe Fighter descended into the pit of ancient ruined city. The Wizard had said he would find the source of the rats here.\n" +
                                        "\tIt didn't take long before the Fighter was attacked by swarms of mutated rats. The Fighter cut swathes of enemies away as he made his way deeper.\n" +
                                        "\tEventually, he reached a strange, octagonal room. Sitting in the center like an oversized heap of pudding was a massive rat. Or what looked like a rat: it had far too many heads, arms, and legs. It seemed to pulsate under its own bulk. Running out from behind the beast came hundreds of squeaking rats.\n" +
                                        "\tLunging into action, the Fighter cut his way through the hordes of rats to the jiggling queen. With a double handed thrust he plunged the magic sword into the Rat Queen. She let out a final stutter and fell limp.\n" +
                                        "\tWith the Rat Queen defeated, the Fighter examined the body. He found buried near the heart a red crystal, about the size of his fist.");
        // 240 seconds: 240 / 60 gives 4 minutes with nothing left over, so "00:04:00".
        fighterquest4.secondstocomplete = 240;
        quests.Add("fighter_4", fighterquest4);


        // --- Wizard ---
        Quest wizardquest = new Quest("wizard_1");
        // Each chain starts again at 25 for its own class, and the levels of other classes play no
        // part in class quests.
        wizardquest.requiredlevel_wizard = 25;
        wizardquest.questname = "Strange Note";
        wizardquest.questdescription = "The Wizard has received a strange note from a colleague in the city. It says 'wkh zrpdq lq rudqjh duulyhv eb vhd.' He needs to take time to examine this.";
        wizardquest.AddQuestEndText("The note, it turned out, was a code. It read: “The woman in orange arrives by sea.”" +
                                       " The Wizard did not know what this meant. But, intrigued, he began preparing for a journey to the Western Sea.");
        // The same 240 seconds as the fighter's last quest. Durations are set one quest at a time,
        // not worked out from position in the chain.
        wizardquest.secondstocomplete = 240;
        quests.Add("wizard_1", wizardquest);

        Quest wizardquest2 = new Quest("wizard_2");
        wizardquest2.requiredlevel_wizard = 50;
        wizardquest2.questname = "The Woman in Orange";
        wizardquest2.questdescription = "The strange note read: 'The woman in orange arrives by sea.' When the Wizard is prepared, he must go down to the sea to find out what this means.";
        wizardquest2.AddQuestEndText("\tThe journey was much longer and more fraught than he had planned. But, he trusted to his spells and his heart and overcame all before him." +
                                       "\n" +
                                       "\tFirst, he encountered a band of brigands after coin." +
                                       " Luckily for the Wizard, these thieves were old friends of the Rogue, and they let him pass." +
                                       " Shortly after that near encounter, the Wizard came across a wondering cockatrice." +
                                       " The horrid beast was no match however for the wizards trusty flame." +
                                       " A few days after that incident a wild storm caught the Wizard unprepared" +
                                       ". He had to wait out the storm under a large oak tree." +
                                       "\n" +
                                       "\tFinally, he reached the sea. There he found something he did not expect. A smoking crater in the cliffs above the beach. Investigating the center of the hundred foot crater, the Wizard found a small orange cube. Could this be “the woman in orange”, as the note said?");
        // 500 seconds: 0 hours, 500 / 60 gives 8 minutes, and 500 % 60 leaves 20 seconds, so
        // "00:08:20".
        wizardquest2.secondstocomplete = 500;
        quests.Add("wizard_2", wizardquest2);

        Quest wizardquest3 = new Quest("wizard_3");
        wizardquest3.requiredlevel_wizard = 75;
        wizardquest3.questname = "Unlocking the Cube";
        wizardquest3.questdescription = "The Wizard uncovered a strange orange cube by the sea. He must study to unlock its secrets.";
        wizardquest3.AddQuestEndText("The Wizard inquired as to who the woman was, what was her purpose. She shifted a fiery gaze upon the Wizard and said only one word, “Vengeance.”" +
                                        "\n" +
                                      "\tWith that she seemed to explode into thousands of pieces and fly out of the open window of the Wizards tower. The shapes reformed out above the town and flew towards the Undying Forest.");
        // 750 seconds: 750 / 60 gives 12 minutes and 750 % 60 leaves 30, so "00:12:30".
        wizardquest3.secondstocomplete = 750;
        quests.Add("wizard_3", wizardquest3);

        Quest wizardquest4 = new Quest("wizard_4");
        wizardquest4.requiredlevel_wizard = 100;
        wizardquest4.questname = "Vengeance";
        wizardquest4.questdescription = "The Wizard opened the cube only to find some sort of fire demon trapped within. She managed to escape. The Wizard needs to put a stop to her.!";
        wizardquest4.AddQuestEndText("The Wizard huffed and puffed as he gave chase to the demon." +
                                     " At midnight on the third day, the Wizard laid down to rest. His eyes had been closed for just a moment when he heard a rustling in the leaves." +
                                     "\n" +
                                     "\tThe fire demon. The two locked eyes for what seemed like an eternity, and then the demon spoke. She said, “You will do.” And in a flash, her entire form condensed back into a fist size cube." +
                                     "\n" +
                                     "\tThe Wizard got to his feet and took the cube in his hands. It was still warm. What vengeance had the demon wrought?");
        // 1000 seconds: 16 minutes and 40 seconds, so "00:16:40".
        wizardquest4.secondstocomplete = 1000;
        quests.Add("wizard_4", wizardquest4);
        

        // --- rogue ---
        Quest roguequest = new Quest("rogue_1");
        roguequest.requiredlevel_rogue = 25;
        roguequest.questname = "Heist";
        roguequest.questdescription = "The Rogue has a thing for things. And the fat cats in the upper town have a little more than they need.";
        roguequest.AddQuestEndText("The job went better than expected. The lord was out of the house that night and only some servants stayed behind to tidy up." +
                                   " Sneaking in from the roof the Rogue made quick work of the jewelery on the upper floor." +
                                   " And with a flick of his talented wrists he picked the locks on two separate safes. As silently as he entered, the Rogue made his escape.");
        // The rogue chain starts at the same 1000 seconds where the wizard chain ends.
        roguequest.secondstocomplete = 1000;
        quests.Add("rogue_1", roguequest);

        Quest roguequest2 = new Quest("rogue_2");
        roguequest2.requiredlevel_rogue = 50;
        roguequest2.questname = "One Last Job";
        roguequest2.questdescription = "The Rogue’s contact in the city has given him a great lead. He swears this will be his last job.";
        roguequest2.AddQuestEndText("The Rogue met with his contacts and he was told about a Mage’s College that was undergoing renovation. It would be an easy job with tons of loot. There was only one request. That the Rogue would return to his contact a yellow sphere." +
                                    "\n" +
                                    "\tThe job was trouble from the beginning. The college was not as empty as promised. Thankfully, the Rogue knew how to avoid guards and stay in the shadows. Deciding to start with his requirements first, the Rogue searched for the yellow sphere." +
                                    "\n" +
                                    "\tThe sphere was kept in the Grand Wizard's room, beneath a velvet sheet. As the Rogue grabbed the sphere an alarm sounded in the College. The Rogue bounded out of the second story window and, knowing his time was up, went to return the sphere to his contact.");
        // 1250 seconds: 20 minutes and 50 seconds, so "00:20:50".
        roguequest2.secondstocomplete = 1250;
        quests.Add("rogue_2", roguequest2);

        Quest roguequest3 = new Quest("rogue_3");
        roguequest3.requiredlevel_rogue = 75;
        roguequest3.questname = "Urgent Message";
        roguequest3.questdescription = "A few days later, the Rogue’s contact in the city has sent an urgent message, requesting the Rogue’s help as soon as possible.";
        roguequest3.AddQuestEndText("Making his way back to the city, the Rogue found his contact dead. The strange thing was that nothing else was out of place or stolen. In fact, the sphere was still there, just sitting on the table." +
                                    "\n" +
                                    "\tCrouching down to see how his friend may have died, the corpse let out a raspy breath. The Rogue jumped back, prepared for action. The corpse of his friend stumbled up to its feet, his eyes glowing yellow. Yellow light began to fill the room as the yellow sphere also let out a dim light." +
                                    "\n" +
                                    "\tThe Rogue pleaded with his friend, but it was no use. The zombified corpse lunged forward and the Rogue took it down with a swift slash of his dagger. Quickly, the Rogue grabbed the glowing sphere and made an escape. Perhaps the Cleric would know what to do?");
        // 1500 seconds divides exactly into 25 minutes, so "00:25:00".
        roguequest3.secondstocomplete = 1500;
        quests.Add("rogue_3", roguequest3);

        Quest roguequest4 = new Quest("rogue_4");
        roguequest4.requiredlevel_rogue = 100;
        roguequest4.questname = "The Yellow Zombies";
        roguequest4.questdescription = "Fortunately, the Cleric was very helpful; this yellow sphere radiated intense necrotic magic. Unfortunately, horrible zombies have begun ravaging the town.";
        roguequest4.AddQuestEndText("The Rogue, following the Cleric’s instructions, ran towards the Temple of the Fold. When he arrived, however, the temple was besieged by zombies. Yellow eyes stared unseeing forward. They slammed and pressed themselves against the barricaded doors." +
                                    "\n" +
                                    "\tThe Rogue pressed onward, dodging swipes and swings. He reached the edge of the temple and vaulted up the side of the stone building. Making his way to a skylight, he jumped down into the temple." +
                                    "\n" +
                                    "\tClerics and Paladins turned, surprised at his arrival. Before being able to explain, he dropped the sphere into the pedestal at the heart of the temple just as the Cleric had instructed. The temple shuttered briefly and dust filled the air. But after, silence." +
                                    "\n" +
                                    "\tThe zombies had vanished. There was no sign of them anywhere in the town.");
        // 1750 seconds: 29 minutes and 10 seconds, so "00:29:10".
        roguequest4.secondstocomplete = 1750;
        quests.Add("rogue_4", roguequest4);


        // --- cleric ---
        Quest clericquest = new Quest("cleric_1");
        clericquest.requiredlevel_cleric = 25;
        clericquest.questname = "Support";
        clericquest.questdescription = "The Fighter is going out fighting again, and the Cleric is needed for healing.";
        clericquest.AddQuestEndText("The Fighter led them both on a wild-goose chase. Searching after goblins apparently. The Cleric was very bored and the only healing he had to perform was to cure the Fighter of poison ivy when he tripped over an errant root.");
        // The cleric chain starts at 1000 seconds, the same as the rogue chain.
        clericquest.secondstocomplete = 1000;
        quests.Add("cleric_1", clericquest);

        Quest clericquest2 = new Quest("cleric_2");
        clericquest2.requiredlevel_cleric = 50;
        clericquest2.questname = "Vampires";
        clericquest2.questdescription = "The town has suffered a rash of vampire attacks. The cleric was made for this job!";
        clericquest2.AddQuestEndText("\tThe Cleric got to work as quickly as possible. He interviewed victims of the attacks, and with those reports (and the help of the Ranger’s tracking abilities) the Cleric believed the vampires were coming from a ruined castle north of the town." +
                                        "\n" +
                                        "\tUnder cover of daylight, the Cleric approached the castle. He entered through a ruined gatehouse and made his way to the lower levels of the structure. There, he found his quarry." +
                                        "\n" +
                                        "\t“Don’t hurt me!” the creature screamed as the cleric bathed it in light. The pitiful creature looked human, but was emaciated and twisted. In one hand he held a strange object, a violet crystal. The Cleric approached slowly and realized that the crystal was not held, but rather fused to the creature's hand. The creature shielded its eyes and bared its fangs." +
                                        "\n" +
                                        "\tOverwhelmed with pity, the Cleric could not slay the creature. He cast a sleep spell upon it and brought it back to the guild for study.");
        // 1250 seconds, matching the rogue's second quest.
        clericquest2.secondstocomplete = 1250;
        quests.Add("cleric_2", clericquest2);

        Quest clericquest3 = new Quest("cleric_3");
        clericquest3.requiredlevel_cleric = 75;
        clericquest3.questname = "Terrance";
        clericquest3.questdescription = "The vampire turned out to be a local farmer named Terrance. The Cleric has some tests he must perform.";
        clericquest3.AddQuestEndText("\tTerrance proved talkative after being treated with kindness. The cleric took a seat and listened to his story, which he recorded as…" +
                                        "\n" +
                                        "\t“A year or so ago I was out picking strawberries for the harvest. All of a sudden I hear this loud rush of air and a crash. I look up to see a… portal or something, right there over the field. I told my wife and child to get inside, but, it was too late." +
                                        "\n" +
                                        "\tSomething horrible came out of that portal. They looked like men in armor, but armor made of stone. There were three of them, each wore a different colored suit of armor. Purple, blue, and green." +
                                        "\n" +
                                        "\tMy family and I ran for the farmhouse but we were knocked down by some kind of blast. I turned to see the purple one bearing down on us. I heard the screams of my family as I got to my feet. I had to save them, or at least try. I charged the monster trying to tear at it with my hands. It barely noticed me." +
                                        "\n" +
                                        "\tBut, as quickly as it came, it turned to dust. Poof, just like that. Leaving behind just this purple crystal. I grabbed it from the ground. It burned, like nothing I’ve felt before. It changed me then. I can’t really remember much after that." +
                                        "\n" +
                                        "\tNext I remember I’m holed up in some rotting cottage in a swamp. Maybe a month had passed, I don’t know. But I couldn’t eat. Nothing would satisfy me, just… blood.");
        // 1500 seconds, matching the rogue's third quest.
        clericquest3.secondstocomplete = 1500;
        quests.Add("cleric_3", clericquest3);

        Quest clericquest4 = new Quest("cleric_4");
        clericquest4.requiredlevel_cleric = 100;
        clericquest4.questname = "The Ritual";
        clericquest4.questdescription = "Terrance has told his story. When the Cleric is ready he will try to summon the beast from that terrible crystal.";
        clericquest4.AddQuestEndText("\tThe Cleric began the ritual by instructing Terrance to sit in the center of the room. Standing ready nearby were the Wizard and the Fighter. Chanting low, the Cleric called upon the crystal to show itself." +
                                        "\n" +
                                        "\tThe room went dark and the only light was the purple crystal. Terrance cried out in pain, but the Cleric continued. Shaking and vibrating, the crystal tore itself from Terrance’s body, who promptly slumped unconscious to the floor." +
                                        "\n" +
                                        "\tThe crystal shattered. Rising from the dust was a massive figure. It stretched to its full height of three meters and glanced around the room, its purple armor emitting a dim light. Seeing enough of this, the Fighter lunged at the monster, only to be knocked aside effortlessly.\t" +
                                        "\n" +
                                        "\tLightning crackled as the Wizard blasted the creature with bright arcs from his hands, but to no effect. The Cleric raised a hand to his companions to stop. He asked, “Who are you, why have you come here?” " +
                                        "\n" +
                                        "\tThe hulking creature focused its eyes on the Cleric. “Death...” it said in a low voice and took a long menacing step towards the Cleric. Slamming his staff to the ground the Cleric broke the spell binding the creature and the monster crumbled to dust, leaving only a crystal behind." +
                                        "\n" +
                                        "\t“No one touch it!”");
        // 2000 seconds: 33 minutes and 20 seconds, so "00:33:20".
        clericquest4.secondstocomplete = 2000;
        quests.Add("cleric_4", clericquest4);

        // --- ranger ---
        Quest rangerquest = new Quest("ranger_1");
        rangerquest.requiredlevel_ranger = 25;
        rangerquest.questname = "Hunting Mission";
        rangerquest.questdescription = "The Mayor is hosting a local lord and needs a prize boar for dinner. The Ranger is perfect for this.";
        rangerquest.AddQuestEndText("\tThe Ranger reluctantly agreed to this mission. He spent some time deep in the woods, waiting. Later in the day he heard a faint whistling on the wind and saw a bright orange streak flash across the sky." +
                                    "\n" +
                                    "\tThis strange occurrence was quickly forgotten, because just then a huge boar strolled into view. The Ranger readied his bow and fired. As he expected, his shot was perfect and the boar fell before it knew what hit him.");
        // The ranger chain starts at 1500 seconds, which is already "00:25:00".
        rangerquest.secondstocomplete = 1500;
        quests.Add("ranger_1", rangerquest);

        Quest rangerquest2 = new Quest("ranger_2");
        rangerquest2.requiredlevel_ranger = 50;
        rangerquest2.questname = "Sick Forest";
        rangerquest2.questdescription = "The Ranger has gotten word that the forest is sick. Animals have been seen with strange lesions and ulcers on their bodies.";
        rangerquest2.AddQuestEndText("\tThe Ranger was able to track of one of these sick creatures. Something was corrupting a natural spring in the forest. The Ranger took a sample of the water and sediment to bring back to the Druid. Maybe he could figure out what was going on.");
        // 2000 seconds, the same as the cleric's final quest.
        rangerquest2.secondstocomplete = 2000;
        quests.Add("ranger_2", rangerquest2);

        Quest rangerquest3 = new Quest("ranger_3");
        rangerquest3.requiredlevel_ranger = 75;
        rangerquest3.questname = "Mysterious Druid";
        rangerquest3.questdescription = "The Druid might know what the source of this sickness is.";
        rangerquest3.AddQuestEndText("\tThe Druid was able to analyze the sample. A grave look came over his face and he said, “I must go. You, you must get to The Wheel. And take the Wizard!” The Druid hurried out, visibly alarmed." +
                                        "\n" +
                                        "\tNot having much else to go on, the Ranger and Wizard made their way to The Wheel, an ancient structure in the Undying Forest. The journey was interrupted only a few times, as corrupted bears and wolves bore down on the party. But the Wizard's magic and Ranger's bow made short work of them." +
                                        "\n" +
                                        "\tArriving at The Wheel, it seemed the Druid was right to have worried. Something was digging at the base of the structure. It looked like a massive green badger. The Ranger and Wizard looked at each other in amazement, shrugged, and attacked." +
                                        "\n" +
                                        "\tThe badger spun around quickly and slashed the Wizard across the chest. The Ranger let fly a few arrows. Roaring, the giant badger charged. Rolling just in time, the Ranger dodged the charge. But, the badger kept running, past the Ranger and deeper into the forest." +
                                        "\n" +
                                        "\tThe Ranger quickly knelt at the Wizard’s side. He would probably be fine, but he needed the Cleric’s help. He slung the Wizard over his shoulder and made his way back to town.");
        // 2500 seconds: 41 minutes and 40 seconds, so "00:41:40".
        rangerquest3.secondstocomplete = 2500;
        quests.Add("ranger_3", rangerquest3);

        Quest rangerquest4 = new Quest("ranger_4");
        rangerquest4.requiredlevel_ranger = 100;
        rangerquest4.questname = "The Wheel";
        rangerquest4.questdescription = "The Wizard suffered some damage but is going to be okay. Now, the Ranger must return to The Wheel to find out what this green demon was after.";
        rangerquest4.AddQuestEndText("\tThe Ranger made his way back to The Wheel. The corruption in the forest seems to have subsided, and his journey was easier than before." +
                                        "\n" +
                                        "\tArriving at The Wheel, the Ranger examined the pit dug out by the green demon. He slid down about fifteen meters to the bottom of the ditch, which was dug up against The Wheel’s base. The Ranger took out a shovel and began to dig." +
                                        "\n" +
                                        "\tA few hours later the Ranger’s shovel pinged against something metallic. Scrambling with his hands, the Ranger uncovered a herobutal door, leading down. The Ranger uncovered the door and peered down into a black pit. Carefully, he secured a rope and lowered himself in." +
                                        "\n" +
                                        "\tThis interior of this room was triangular and reached up to a point, forming a large hollow pyramid. Inside the room was another smaller pyramid about a meter in height. As the Ranger approached, a projection of a red woman appeared above it. It began to speak in what seemed like a thousand languages at once, the Ranger winced and his ears rang. Slowly he could hear a voice among the static." +
                                        "\n" +
                                        "\t“...for rescue. I don’t know how long we have here. I’ve sent out the other surviving crew member to look for help. If anyone sees this message, please respond.”" +
                                        "\n" +
                                        "\tThe image went blank for a moment and then returned. The red woman looked haggard and confused. This time the voice came through clear." +
                                        "\n" +
                                        "\t“We can’t last much longer. I’ve placed our records and logs inside this container. I don’t think this will ever be heard, but if it is… Maybe you can help us.”" +
                                        "\n" +
                                        "\tThe image flashed out of existence. Intrigued, the Ranger reached into the pyramid and removed a shiny white cube, about the size of playing dice. He placed the cube in his pocket and returned to town.");
        // 3000 seconds is exactly 50 minutes, so "00:50:00".
        rangerquest4.secondstocomplete = 3000;
        quests.Add("ranger_4", rangerquest4);

        // --- bard ---
        Quest bardquest = new Quest("bard_1");
        bardquest.requiredlevel_bard = 25;
        bardquest.questname = "Late Night";
        bardquest.questdescription = "The party never stops for the Bard. Late nights mean more coin.";
        bardquest.AddQuestEndText("The Bard started the night with music and ended with music. He traveled from tavern to tavern delighting the guests. When the sun finally rose, the Bard sat outside in morning fog, counting his earnings.");
        // The bard chain starts at 2000 seconds.
        bardquest.secondstocomplete = 2000;
        quests.Add("bard_1", bardquest);

        Quest bardquest2 = new Quest("bard_2");
        bardquest2.requiredlevel_bard = 50;
        bardquest2.questname = "Real Work";
        bardquest2.questdescription = "It’s not all music and fun. The Bard’s music is his magic and his inspiration can be very helpful in combat.";
        bardquest2.AddQuestEndText("The Fighter needed some help dealing with a band of brigands. The Bard stood a few paces back and strummed his lute like there was no tomorrow. The music stirred the fabrics of magic and the Fighter was filled with unearthly vigor. He made quick work of the thieves.\n" +
                                    "\tThe Cleric needed some assistance dealing with an outbreak of zombies. The Bard had never seen zombies like this before, glowing yellow and with yellow eyes. But they all died just the same. The Bard sang a song of protection, and a shimmering aura protected the Cleric as he cast his spells.");
        // 2500 seconds, the same as the ranger's third quest.
        bardquest2.secondstocomplete = 2500;
        quests.Add("bard_2", bardquest2);

        Quest bardquest3 = new Quest("bard_3");
        bardquest3.requiredlevel_bard = 75;
        bardquest3.questname = "Learning the Tale";
        bardquest3.questdescription = "The Bard has been hearing for the other members of the guild about strange crystals. Perhaps there is a tale to be learned about them.";
        bardquest3.AddQuestEndText("\tThe Bard made his way to the city. He pushed his way through the busy streets and arrived at the Great Library. With relevant books in hand he tried to piece together a tale.\n" +
                                      "\tHe gathered that these crystals had shown themselves before. About a thousand years ago, The Wheel began to stir. The ground shook for days and the people of the kingdom grew scared. They dispatched heroes to investigate the cause. The heroes never returned.\n" +
                                      "\tSoon after, all sorts of horrible demonic creatures began to attack the people of the kingdom. The common trait between the creatures were shards of different colored crystals in their body.");
        // 3000 seconds, the same as the ranger's last quest.
        bardquest3.secondstocomplete = 3000;
        quests.Add("bard_3", bardquest3);

        Quest bardquest4 = new Quest("bard_4");
        bardquest4.requiredlevel_bard = 100;
        bardquest4.questname = "Rhogar The Champion";
        bardquest4.questdescription = "The Bard has found out some info on these crystals, but there is more to learn.";
        bardquest4.AddQuestEndText("\tThe demonic creatures had besieged the kingdom. Behind their walls, the wizards and mages of the kingdom researched these shards. They found that weapons forged with these crystals were effective at destroying the demons themselves. And so, the kingdom armed their soldiers with these new weapons.\n" +
                                   "\tOne hero stood out among the others, Rhogar the Champion. Rhogar led a group of heroes into The Wheel itself. There he found a massive corrupted creature. Rhogar plunged his spear deep into the creature's heart, but the act killed him. Neither he nor his companions were seen again.\n" +
                                   "\tSupposedly, a large red crystal was found at The Wheel by grave robbers. They brought it back to the king who kept it as a prize in the castle. The crystal itself was lost when the capital city burned hundreds of years later.");
        // 3500 seconds: 58 minutes and 20 seconds, so "00:58:20", just under an hour.
        bardquest4.secondstocomplete = 3500;
        quests.Add("bard_4", bardquest4);


        // --- barbarian ---
        Quest barbarianquest = new Quest("barbarian_1");
        barbarianquest.requiredlevel_barbarian = 25;
        barbarianquest.questname = "Smashing Heads";
        barbarianquest.questdescription = "The Barbarian is good for a few things. One of them is smashing heads.";
        barbarianquest.AddQuestEndText("\tThe Barbarian was contracted to deal with a pack of orcs in a nearby mountain. He arrived to find most of the orcs already dead. The few that were left put up a weak fight.\n" +
                                        "\tAs he examined the bodies it seemed like all the moisture had been sucked completely out of them. In fact, the cave where he found them seemed oddly dry. Investigating further, the Barbarian found a strange blue idol that the orcs seemed to be worshiping. He brought it back for the Cleric to examine.");
        // The barbarian chain starts at 2000 seconds, like the bard's.
        barbarianquest.secondstocomplete = 2000;
        quests.Add("barbarian_1", barbarianquest);

        Quest barbarianquest2 = new Quest("barbarian_2");
        barbarianquest2.requiredlevel_barbarian = 50;
        barbarianquest2.questname = "Strange New God";
        barbarianquest2.questdescription = "The idol the Barbarian brought doesn’t belong to any god the Cleric knows of. But the Wizard is able to follow a trail of magic on the idol and locate its source: a cave high in North Mountains.";
        barbarianquest2.AddQuestEndText("\tThe Barbarian donned his heaviest furs and made way for the North. The weather was cold and biting, but eventually he made his way to a local village at the base of the mountain. There he learned that something terrible was happening in the mountain. The stream that used to flow from the mountain has gone dry, and the snows and the rains had stopped. Cattle and sheep had begun to die of thirst.\n" +
                                                         "\tThe Barbarian decided to stay and help the villagers.");
        // 3000 seconds, a jump of 1000 from the step before.
        barbarianquest2.secondstocomplete = 3000;
        quests.Add("barbarian_2", barbarianquest2);

        Quest barbarianquest3 = new Quest("barbarian_3");
        barbarianquest3.requiredlevel_barbarian = 75;
        barbarianquest3.questname = "Water Beasts";
        barbarianquest3.questdescription = "The small mountain village the Barbarian is in is having a problem with water. To make matters worse, it seems the water itself is now attacking them.";
        barbarianquest3.AddQuestEndText("\tThe Barbarian awoke one night to screams. He came charging out into a rare snowfall to see a young woman screaming on the ground. Rearing above her was a giant water elemental, a demon made of pure water. The Barbarian charged into action and slammed the water elemental with his warhammer. Water splashed all around as the elemental exploded, leaving behind a tiny blue crystal shard that pinged lightly on the ground.\n" +
                                         "\tLooking around the Barbarian was surprised to find he was now surrounded by these strange creatures. He flew into a rage and let out a battle cry. The Barbarian didn’t remember much else.\n" +
                                         "\tThe townspeople informed him later that as he raged he cursed the creatures, swinging his warhammer around him like a tornado. Elementals kept coming but all were smashed in the onslaught.");
        // 3500 seconds, the same as the bard's last quest.
        barbarianquest3.secondstocomplete = 3500;
        quests.Add("barbarian_3", barbarianquest3);

        Quest barbarianquest4 = new Quest("barbarian_4");
        barbarianquest4.requiredlevel_barbarian = 100;
        barbarianquest4.questname = "The Cave";
        barbarianquest4.questdescription = "The Barbarian has saved the town from an attack of water elementals. But its source has to be dealt with.";
        barbarianquest4.AddQuestEndText("\tThe Barbarian  made his way up the mountain towards the cave the Wizard had told him about. At its entrance the Barbarian could feel the moisture being sucked slowly from his skin. A dim blue light emanated from deep within the cave.\n" +
                                    "\tCharging in, the Barbarian was immediately attacked by more water elementals. But, having faced them before, he made quick work of these creatures. He followed the cave deeper and came to what he believed to be the source.\n" +
                                    "\tA large person, roughly three meters in height, stooped over a large pool of water. His armor seemed to be made of blue rock. He looked up at the Barbarian and reached to his waist. A weapon that shimmered and moved like water appeared in the monster's hand.\n" +
                                    "\tNot one for negotiation, the Barbarian charged the beast. The creature seemed genuinely surprised at the strength and the fury of the Barbarian. The water blade slammed down at him again and again, but the Barbarian dodged it easily. With a quick adjustment of his hands, the Barbarian brought his hammer crashing down into his enemy’s knee.\n" +
                                    "\tThe monster crashed to one knee with a low grunt. The Barbarian placed one more quick blow to the creature's skull and poof, it turned to dust, leaving behind only a triangular blue crystal on the floor of the cave. He picked it up carefully with gloved hands, and made his way back to town.");
        // 4000 seconds: 1 hour, 400 / 60 gives 6 minutes, and 400 % 60 leaves 40, so "01:06:40".
        // This is the first class duration over an hour.
        barbarianquest4.secondstocomplete = 4000;
        quests.Add("barbarian_4", barbarianquest4);

        // --- druid ---
        Quest druidquest = new Quest("druid_1");
        druidquest.requiredlevel_druid = 25;
        druidquest.questname = "A Ranger’s Find";
        druidquest.questdescription = "The Druid was minding his own business, feeding some birds, when the Ranger appeared with something to show him.";
        druidquest.AddQuestEndText("The Ranger had arrived with a jar of corrupted water from the forest. After doing some preliminary tests on the water, it became clear that this was the work of demonic magic. The Druid heard of this happening in the past. He sent the Ranger to fight one of the demons he was sure was attacking The Wheel. Meanwhile, the Druid made his way to the corrupted spring deep in the forest.");
        // The druid chain starts at 3000 seconds, which is "00:50:00".
        druidquest.secondstocomplete = 3000;
        quests.Add("druid_1", druidquest);

        Quest druidquest2 = new Quest("druid_2");
        druidquest2.requiredlevel_druid = 50;
        druidquest2.questname = "A Sick Spring";
        druidquest2.questdescription = "The water in the forest is tainted with demonic magic. The Druid has to cleanse it.";
        druidquest2.AddQuestEndText("The Druid spent a long time meditating at the shores of the small pond. The corrupted forest creatures had, for now, left him alone. Suddenly, the Druid heard a crash in the woods behind him. A massive green badger came hurdling towards him.\n" +
                                    "\tThe Druid raised up his wand and chanted a quick spell. The trees and plants that were still healthy came to his aid. They swiftly wrapped the struggling monster in a tangle of vines and roots. Lightning cracked down from the heavens with another stroke of his wand and the giant green badger exploded into dust.\n" +
                                    "\tThat dust quickly reformed into a jagged green crystal. Before the Druid could act something exploded in the waters behind him. A giant green crab, reaching the height of about four times that of a man, rose from the waters and scuttled past the Druid. The Druid again attempted to entangle this creature in vines, but it was no use. The crab snipped and dodged, and it grabbed hold of the fallen green crystal.\n" +
                                    "\tIn a flash the crab reformed into the shape of a giant three meter man in bright green armor. Lightning again struck the ground as the Druid tried to strike down the creature. The monster dodged to the side, gave a final glance at the Druid and charged off through the woods.");
        // 4000 seconds, the same as the barbarian's last quest.
        druidquest2.secondstocomplete = 4000;
        quests.Add("druid_2", druidquest2);

        Quest druidquest3 = new Quest("druid_3");
        druidquest3.requiredlevel_druid = 75;
        druidquest3.questname = "Recon";
        druidquest3.questdescription = "The Druid cleansed the corruption, but the green demon was still on the loose. He had to find it.";
        druidquest3.AddQuestEndText("\tThe Druid, determined to hunt down this demon, took the form of a raven. Taking to the sky, the Druid scoured the land for signs of corruption. Eventually he found what he was looking for. A swamp to the south of town had become a bit more noxious than normal.\n" +
                                    "\tTaking the form of a snake, the Druid sneaked and slithered his way into the heart of the swamp. There he found the monster, seemingly asleep. It was sitting with its eyes closed, back against a rotted tree trunk.\n" +
                                    "\tThe Druid, not wanting to fight this monster now, carefully placed upon it a tracking spell, so as to always know it’s location.");
        // 5000 seconds: 1 hour, then 1400 seconds gives 23 minutes and 20 seconds, so "01:23:20".
        druidquest3.secondstocomplete = 5000;
        quests.Add("druid_3", druidquest3);

        Quest druidquest4 = new Quest("druid_4");
        druidquest4.requiredlevel_druid = 100;
        druidquest4.questname = "Final Fight";
        druidquest4.questdescription = "The Druid is now prepared to face the horrible green demon.!";
        druidquest4.AddQuestEndText("\tThe Druid tapped into the tracking spell that he had placed on the monster. It seemed that the creature had not moved. He wondered if perhaps his spell had failed, or if he had accidentally cast it upon the tree.\n" +
                                    "\tWith no other leads, the Druid made his way back to the noxious swamps. And to his surprise, the demon was still there, just as he had left him, asleep and leaning against a rotten tree trunk. The Druid, not wanting a long fight, raised his wand high and cast down a grand bolt of lightning. With a massive crack and a flash the lightning struck the creature. It let out a low grumble and exploded into dust.\n" +
                                    "\tThe Druid, pleased with himself, approached the falling dust. But, as he approached, the dust reformed and the green armored beast rematerialized, stretching its shoulders. The Druid jumped back and flicked his wand, sending bolts of white energy at the creature.\n" +
                                    "\tA large spear appeared in the hands of the green creature and he used it to slap the energy aside. The monster lurched forward to bring the spear down on the Druid. Raising his wand he commanded the trees to intervene and vines shot out to entangle the spear. Seizing the opportunity, the Druid jumped at the monster and mid-leap shifted into the form of a massive bear.\n" +
                                    "\tBear claws dug deep into the armor of the creature and began to pry it apart. As soon as the first piece seemed to give way, the creature again exploded into green dust. Not wanting a repeat of his mistake, the Druid returned to human form and encased the green crystal in a magical container.");
        // 6000 seconds: 1 hour and 40 minutes exactly, so "01:40:00".
        druidquest4.secondstocomplete = 6000;
        quests.Add("druid_4", druidquest4);

        // --- paladin ---
        Quest paladinquest = new Quest("paladin_1");
        paladinquest.requiredlevel_paladin = 25;
        paladinquest.questname = "Justice";
        paladinquest.questdescription = "A Paladin's true purpose is to deal justice and destroy evil.";
        paladinquest.AddQuestEndText("\tThe Paladin had been hunting a group of necromancers across the southern swamps. He thought he had lost the trail, when suddenly a he was besieged by a horde of skeletons. The necromancers had a laid a trap.\n" +
                                        "\tThis trap proved useless against the Paladin’s righteousness. He carved a path through the skeletons effortlessly and bore down upon the necromancers hiding in the bushes. He dealt them swift justice.");
        // The paladin chain starts at 5000 seconds, the longest first quest of any class.
        paladinquest.secondstocomplete = 5000;
        quests.Add("paladin_1", paladinquest);

        Quest paladinquest2 = new Quest("paladin_2");
        paladinquest2.requiredlevel_paladin = 50;
        paladinquest2.questname = "Something Greater";
        paladinquest2.questdescription = "The Paladin had been preventing evil in the lands for a long while now, but something far greater has been stirring.";
        paladinquest2.AddQuestEndText("\tThe Paladin had taken it upon himself to be the de facto leader of the Guild. And with that he has been investigating reports from the other members. It seems some great evil has arrived and must be dealt with.\n" +
                                      "\tThe Paladin called in the Fighter to give his report. The Fighter, it seemed, had stumbled upon the great Red Crystal of legend. Not only that, but he, with the Wizard’s help, acquired Rhogar’s magical weapon. Perhaps the Paladin can make use of that in the fight to come.\n" +
                                      "\tThe Paladin then called in the Wizard. The Wizard had also stumbled upon something quite amazing. Another legendary crystal, one the Paladin had never heard of. It seemed that this Orange Crystal had plans for the Wizard, however.\n" +
                                      "\tThe Paladin finally called in that shifty Rogue to give his report. The tale he told of petty theft almost made the Paladin execute him then and there, but he knew the Rogue had a part to play. And he was pleased to find the Yellow Crystal had found its way to the Temple of the Fold. It would be safe there, for now.");
        // 6000 seconds, the same as the druid's last quest.
        paladinquest2.secondstocomplete = 6000;
        quests.Add("paladin_2", paladinquest2);

        Quest paladinquest3 = new Quest("paladin_3");
        paladinquest3.requiredlevel_paladin = 75;
        paladinquest3.questname = "Holy Quest";
        paladinquest3.questdescription = "The Paladin, now realizing the gravity of the situation, begins preparations to visit the Temple of the Old One.";
        paladinquest3.AddQuestEndText("The Paladin was almost ready with his packs and was giving final orders to the Guild when a he heard a loud explosion, from the Wizards tower. He hurried over to investigate and found the Wizard looking bewildered beneath a tower purple demon. The three meter tall creature crackled with purple energy.\n" +
                                    "\t“For Justice!”, the Paladin shouted. And he dove headlong at the enemy. Aware of the oncoming attack, the purple demon stepped gingerly aside and slammed a gauntleted fist down on the Paladins back as he passed.\n" +
                                    "\tSpitting dirt from his face, the Paladin raised his head to see the purple demon take to the sky. A series of two other explosions rocked the earth. The Paladin grit his teeth and got to his feet. A streak of purple, blue, and green shot across the sky. The other Crystal demons had escaped.");
        // 7000 seconds: 1 hour, then 3400 seconds gives 56 minutes and 40 seconds, so "01:56:40".
        paladinquest3.secondstocomplete = 7000;
        quests.Add("paladin_3", paladinquest3);

        Quest paladinquest4 = new Quest("paladin_4");
        paladinquest4.requiredlevel_paladin = 100;
        paladinquest4.questname = "Temple of the Old One";
        paladinquest4.questdescription = "The Purple, Blue, and Green Crystal Demons have escaped. The Paladin must hurry to the Temple before its too late.";
        paladinquest4.AddQuestEndText("The Paladin set out as soon as possible to the Temple of the Old One. He saddled his horse, loaded up some provisions and flew with haste up the north road.\n" +
                                    "Along the way he encounters all different sorts of destruction. A forest, that had once stood tall and menacing, was now a burned out husk with smoke rising slowly to the sky.\n" +
                                    "\tA lords keep, where the Paladin had learned to fish, was floating a hundred meters in the air. The ground below littered with bodies and the crater of the keeps former underground levels. \n" +
                                    "He found even that the mighty river Dawn was completely dried up. Fish and other undersea life sat dead in the muddy ditch of the former river.\n" +
                                    "\tFinally, the Paladin reached the Temple of the Old One, nestled in a canyon in the northern mountains. Before the Paladin could even dismount a shadowy figure lurched out of the entrance of the temple.\n" +
                                    "\t“We have much to discuss”");
        // 8000 seconds: 2 hours, then 800 seconds gives 13 minutes and 20 seconds, so "02:13:20".
        // This is the longest class quest.
        paladinquest4.secondstocomplete = 8000;
        // Last class quest added, so after this line the table holds all thirty-six keys that
        // Update's refresh loop reads.
        quests.Add("paladin_4", paladinquest4);

        // --- final ---
        Quest finalquest = new Quest("final_1");
        // requiredlevel_all is the only requirement set on the final chain, and
        // ToggleQuestDetailUI tests it against all nine class heroes. At 110 it sits above the 100
        // that ends every class chain.
        finalquest.requiredlevel_all = 110;
        finalquest.questname = "Much to Discuss";
        finalquest.questdescription = "The Paladin has reached the Temple of the Old One. He has brought back the Prophet to the Guild, he has much to tell.";
        finalquest.AddQuestEndText("\tThe Guild gathers around to hear the Prophet's Tale.\n" +
                                      "\t“Long ago, before I even walked this plane of existence, creatures came to our world. These demons came not for power, they came not to explore, they came not to colonize. They were lost. Their means of transportation is lost to us now, but it seems that The Wheel was once how they traveled between worlds.\n" +
                                      "\tHaving been separated from their kind, these demons set to work trying to find a means of escape. They did not.\n" +
                                      "\tBut, all was not lost for them. These demons could transfer their entire life force into a focused crystal. A side effect of this prolonged sleep, is the magics emitted by the crystal have the tendency to warp and twist life around them.\n" +
                                      "\tBy luck or by fate, you have gathered the two remaining crystals, along with one I have not seen. These crystals mean us no harm, and we must help them if they are to help us.\n" +
                                      "\tFor, you see, three more Crystal Demons have arrived on our planet. And from what I have seen, they plan to destroy this planet and everything on it. I know not to what end. But, if we can bring our crystals back to The Wheel, I believe that they can reform and hopefully help us put a stop to the Evil Demons.”");
        // 6000 seconds, shown as "01:40:00", the same as the druid's and paladin's quests at that
        // length.
        finalquest.secondstocomplete = 6000;
        quests.Add("final_1", finalquest);

        Quest finalquest2 = new Quest("final_2");
        // Raised to 125, so every class hero needs 15 more levels than final_1 asked for.
        finalquest2.requiredlevel_all = 125;
        finalquest2.questname = "Back To the Wheel";
        finalquest2.questdescription = "In a final push, the Guild must work together to get back to The Wheel and stop the Evil Demons.";
        finalquest2.AddQuestEndText("\tThe Guild moved together to the Undying Forest and to The Wheel that laid within. The Fighter carried the red crystal in his gloved hands. As they approached The Wheel, the crystal itself seems to move and shake in the Fighter’s hands.\n" +
                                    "\tThe Wizard held the Orange Crystal in his backpack. When the group reached the The Wheel itself, a orange streak shot from the Wizards back. A women made of shimmering orange crystal appeared before the group. \n" +
                                    "\t“Hurry… Inside...” she pleaded.\n" +
                                    "\tThe Rogue held on to the yellow crystal. He had fashioned a belt holder for it, so as not to have to touch it. As people started to enter into The Wheel, the yellow crystal suddenly sprouted yellow spindly legs and tore itself away from the Rogue. The crystal now looked like a huge shimmering spider. The spider shook itself once and then proceeded quickly down the cave.\n" +
                                    "\tEventually, the party came upon a strange pillar situated in the far end of a chamber. The orange woman motioned to the the Fighter and took hold of the red crystal. She placed it in a shallow depression atop the pillar. Meanwhile, the yellow crystal clawed its way up the pillar and settled down into a depression next to the Red Crystal.\n" +
                                    "\t“You helped us, now we would like to help you,” the Orange women said as a burst of light shot from the pillar.  Each member of the Guild shielded their eyes, and when they looked again, they beheld three crystalline woman. Each bowed their head slightly at the members of the Guild.\n" +
                                    "\tBefore anyone could speak each of the women exploded into dust. The dust swirled around the heroes briefly and then began to reform. The Fighter found himself holding a magnificent red crystal sword, the Wizard, and orange wand that was wreathed in fire. The Rogue, a dagger made of fine yellow crystal. For the Cleric, a yellow staff that radiated warmth. A longbow with red crystal tipped arrows for the Ranger. A lute with strings of Red, Yellow and Orange for the Bard. A hammer with a heavy orange crystal head for the Barbarian. For the Druid, a yellow wand that sizzled with sparks. And for the Paladin, a shield that shimmered yellow, red, and orange in the light.");
        // 10000 seconds: 2 hours, then 2800 seconds gives 46 minutes and 40 seconds, so
        // "02:46:40". This is the longest duration in the table.
        finalquest2.secondstocomplete = 10000;
        quests.Add("final_2", finalquest2);

        Quest finalquest3 = new Quest("final_3");
        // 150 is the highest level required anywhere in the table.
        finalquest3.requiredlevel_all = 150;
        finalquest3.questname = "The Final Fight";
        finalquest3.questdescription = "Outfitted and prepared for battle, the Heroes must face the Crystal Demons.";
        finalquest3.AddQuestEndText("\tThe Heroes prepared for battle at the Guild. Having become acquainted with their new weapons, they began to draw up a plan of attack. But, before they could finish their plan, the enemy was upon them. The Demons had arrived and landed heavily outside of the Guild Hall.\n" +
                                    "\tThe Paladin rallied his troops and the heroes rushed out to meet the Demons. Lightning cracked down from the sky as the Druid held his wand high. The Green demon moved left to try and outflank the heroes. Swinging a mighty blow, the Barbarian hit hard into the oncoming Green Demon. The monster wailed and green crystalline chips flew into the air and sizzled as the hit the ground.\n" +
                                    "\tThe Purple Demon focused on the Wizard and charged. Arrows from the Ranger rained down upon the Purple Demon and the Fighter positioned himself between the two, burying his sword deep into the Demon's stomach.\n" +
                                    "\tThe Blue Demon, stunned by lightning, staggered for a moment, but steadied himself enough to block an incoming blow from the Paladin. Suddenly, brilliant music from the Bard swept over the battlefield and the heroes were filled with even more vigour.  Taking the opportunity the Rogue snuck up behind the Blue Demon and leapt onto its back, sticking his dagger deep into the Demon’s spine. With a wail the Demon reached for the Rogue on his back, fell to his knees, and shattered into dust.\n" +
                                    "\tAn explosion shook the earth as the Wizard and the Cleric joined forces to create a small earthquake. This was enough to knock the Purple Demon off its footing. Seizing the moment, the Fighter swung a mighty arc at the Demon’s neck. The Demon let out a grunt of surprise and then shattered into dust.\n" +
                                    "\tSeeing that he is now outnumbered the Green Demon let out a swift kick and knocked the Barbarian prone. Turning and taking to the sky to the flee, an arrow catches the Demon square between the shoulder blades. The Ranger smirks at his handiwork and the Green Demon shatters into dust.\n" +
                                    "\tA cheer erupts from the Heroes, for they have stopped this evil.");
        finalquest3.secondstocomplete = 10000;
        quests.Add("final_3", finalquest3);

        Quest finalquest4 = new Quest("final_4");
        // Also 150, the same as final_3, so a party that passes the level check for final_3 also
        // passes it here.
        finalquest4.requiredlevel_all = 150;
        finalquest4.questname = "Epilogue";
        finalquest4.questdescription = "After the battle.";
        finalquest4.AddQuestEndText("\tAfter the battle the heroes are going to one another and embracing, when a light flashes out from their collective weapons.\n" +
                                    "\tThe light fades and reveals red, yellow, and orange crystal women. The heroes all fall to one knee and bow their heads in thanks to the crystals. Each of the Crystal women thank the heroes of their assistance.\n" +
                                    "\tThe woman in orange motions her sisters to her side, and with a final wave, the three take to sky in long streak of red, orange, and yellow, reaching up to the heavens.");
        // Ten seconds, the same as fighter_1, the shortest duration in the table.
        finalquest4.secondstocomplete = 10;
        // Last entry. The table now holds forty quests.
        quests.Add("final_4", finalquest4);
    }

    /// <summary>
    /// Returns the key for the given slot of the selected hero. For example, "bard" and 3 give
    /// "bard_3". The value goes through a table lookup, so a missing key throws instead of
    /// returning a string: with no hero selected the key "_3" is not found, and reading questKey
    /// from null fails.
    /// </summary>
    public string GetDoableQuest(int number)
    {
        Quest quest = (Quest)quests[CurrentHeroSelected + "_" + number];
        return quest.questKey;
    }
}
