/*
 * Tracks one quest whose state is kept in PlayerPrefs under "quest_<questKey>_timestarted",
 * "_completed" and "_progress". The start time is stored as the text of a DateTime.ToBinary value,
 * and "null" means not started; progress is elapsed time over GetSecondsToComplete as a whole
 * percent. SetProgress and SetProgressAndUpdateUI mark the quest complete at 100 percent and tell
 * the hero or heroes that it finished. Encouragement lowers fQuestEncouragmentLevel toward 0.5 and
 * moves the start time back, and SetProgress lets the level recover toward 1 over time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Quest
{
	public int requiredlevel_fighter;
	public int requiredlevel_wizard;
	public int requiredlevel_cleric;
	public int requiredlevel_rogue;
	public int requiredlevel_ranger;
	public int requiredlevel_bard;
	public int requiredlevel_barbarian;
	public int requiredlevel_druid;
	public int requiredlevel_paladin;

	public int requiredlevel_all;

	public int required_kings_favor;

	//Dealing with encouragement mode and quests being able to be sped up
	private float fQuestEncouragmentLevel;

	public string questname;
	public string questdescription;

	private string quest_end_text;

	public int secondstocomplete = 600; //10 minutes

	public string requiredQuest;

	public string questKey;
	
	/// <summary>
	/// Cached start time text. "null" means either not yet read or not started.
	/// </summary>
	private string str_time_started;

	private float LastUpdateTime;

	/// <summary>
	/// Set by EncourageOnQuest so that the next GetTimeStartedString call saves the moved start
	/// time.
	/// </summary>
	private bool bUpdateTimeStarted;
	
	public Quest(string key){
		
		bUpdateTimeStarted = false;
		requiredQuest = string.Empty;

		questKey = key;
		
		//Encouragment mode stuff
		fQuestEncouragmentLevel = 1f;
		// Time.time at construction, so the first SetProgress call measures recovery from this
		// moment.
		LastUpdateTime = Time.time;
		
		str_time_started = "null";
		
	}
	
	public void AddQuestEndText(string text){
		quest_end_text = text;
	}
	
	public string GetQuestEndText(){
		return quest_end_text;
	}
	
	public string GetTimeStartedString(){
		
		// Loads from PlayerPrefs only while the cache still holds "null"; once a start time is
		// known, it is not re-read.
		if(str_time_started == "null") {
			str_time_started = PlayerPrefs.GetString ("quest_" + questKey + "_timestarted", "null");
		}
		
		if (bUpdateTimeStarted && str_time_started != "null") {
			bUpdateTimeStarted = false; //Done!
			PlayerPrefs.SetString("quest_" + questKey + "_timestarted",str_time_started);
		}

		return str_time_started;

	}
	
	public bool isQuestDoable(){

		// Reads the saved start time too, so a quest in progress from before a restart is not doable.
		if(GetTimeStartedString() != "null") {
			return false;
		}
		
		// A missing key reads as 0, so a quest with nothing saved counts as not completed.
		int n_completed_yet = PlayerPrefs.GetInt("quest_" + questKey + "_completed");
		if(n_completed_yet == 1) {
			return false;
		}
		
		return true;
	}

	public float GetSecondsToComplete(){
		//Default time to complete

		float time_to_complete = secondstocomplete;

		//enough kings awards halve the completion time of quests for each class
		int awards_earned = PlayerPrefs.GetInt ("kings_awards_earned", 0);
		// The checks run in class order and the first match wins. Example: with 3 awards, a quest
		// that needs a wizard but not a fighter takes 300 of its 600 seconds; with 2 awards it
		// takes the full 600.
		if (awards_earned < 2) {
			return time_to_complete;
		}

		if (requiredlevel_fighter > 0 && awards_earned >= 2) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_wizard  > 0 && awards_earned >= 3) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_rogue  > 0 && awards_earned >= 4) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_cleric > 0 && awards_earned >= 5) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_ranger > 0 && awards_earned >= 6) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_bard > 0 && awards_earned >= 7) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_barbarian > 0 && awards_earned >= 8) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_druid > 0 && awards_earned >= 9) {
			return (time_to_complete / 2f);
		}
		
		if (requiredlevel_paladin > 0 && awards_earned >= 10) {
			return (time_to_complete / 2f);
		}
		
		
		return time_to_complete;

	}

	public bool isQuestComplete(){
		return ( PlayerPrefs.GetInt("quest_" + questKey + "_completed") == 1 );
	}

	public float GetProgress(){
		return (PlayerPrefs.GetInt("quest_" + questKey + "_progress")/100f);
	}

	/// <summary>
	/// Call this only on a started quest, because parsing the "null" sentinel throws.
	/// </summary>
	public void EncourageOnQuest(){

		// Each call lowers the level by 0.01. Once it reaches 0.5, the level is clamped and the
		// start time is left alone.
		fQuestEncouragmentLevel -= .01f; 

		if (fQuestEncouragmentLevel <= .5f) {
			fQuestEncouragmentLevel = .5f;
		} else {

			// Read before the flag is set, so that GetTimeStartedString saves the moved start time.
			long l_time_started = long.Parse(GetTimeStartedString());
			bUpdateTimeStarted = true;

			// A tick is 100 nanoseconds, so for a 600-second quest this moves the start back
			// 6,000,000 + 1,000,000 ticks, which is 0.7 seconds.
			l_time_started -= (long)(secondstocomplete * 10000f + 1000000f); // moves the start time back, in ticks
			str_time_started = l_time_started.ToString();

		}
		
	}

	public string GetOnQuestFeeling(){
		
		if (fQuestEncouragmentLevel > 0.9f) {
						return "<b>Needs Encouragement</b>";
				} else if (fQuestEncouragmentLevel > 0.8f) {
						return "<b>Feeling Good</b>";		
				} else if (fQuestEncouragmentLevel > 0.55f) {
						return "<b>Feeling Great!</b>";
				} else if(fQuestEncouragmentLevel <= 0.55f) {
						return "<b>Feeling Ecstatic!</b>";
				} else {
						//we should never get here, but jic
						return "<color=#000000>Feeling Okay</color>";
				}


	}

	public void SetProgress( MainGame maingamescript, string heroclass ){
		
		//Encouragment mode at play
		//Adds .02 every seconds starting at .5 to 1
		float time_passed = Time.time - LastUpdateTime;
		// Example: 5 seconds since the last call adds 0.1, and the level is capped at 1.
		fQuestEncouragmentLevel += time_passed / 50f;
		if (fQuestEncouragmentLevel > 1f) {
			fQuestEncouragmentLevel = 1f;
		}
		
		LastUpdateTime = Time.time;
		
		
		DateTime dt_time_quest_started;
		long l_time_quest_started;

		string quest_time_started = GetTimeStartedString ();

		bool quest_is_complete = (PlayerPrefs.GetInt("quest_" + questKey + "_completed",0) == 1 );
		
		// Nothing happens for a quest that is not started or is already completed.
		if( quest_time_started != "null" && !quest_is_complete ) {
			//then the quest has been started
			//find out how far we have gotten!
			
			l_time_quest_started = long.Parse(quest_time_started);
			dt_time_quest_started = DateTime.FromBinary( l_time_quest_started );
			
			TimeSpan ts_time_on_quest = DateTime.UtcNow.Subtract(dt_time_quest_started);

			// Truncated whole percent. Example: 300 seconds into a 600-second quest gives 50. The
			// value can pass 100 if the check runs late.
			int n_percent_quest_is_complete = (int) ( ( ( (float)(ts_time_on_quest.TotalSeconds) / GetSecondsToComplete() ) * 100 ) );
			PlayerPrefs.SetInt("quest_" + questKey + "_progress", n_percent_quest_is_complete );
			
			if(n_percent_quest_is_complete >= 100) {

				// Completion is saved before FinishAQuest, so later calls skip this quest, and
				// getHero capitalizes heroclass. This needs a scene object named "_GameController"
				// that has a QuestBehavior.
				PlayerPrefs.SetInt("quest_" + questKey + "_completed", 1);

				maingamescript.getHero(heroclass).FinishAQuest();

				GameObject.Find("_GameController").GetComponent<QuestBehavior>().ShowCompletedQuests();
				
			} 

		}



	}
	
	/// <summary>
	/// Unlike SetProgress, this does not let the encouragement level recover.
	/// </summary>
	public void SetProgressAndUpdateUI( MainGame maingamescript, QuestBehavior questBehavior, string CurrentHeroSelected, GameObject QuestDetailPanel ){


		//Quests don't increase
		
		
		DateTime dt_time_quest_started;
		long l_time_quest_started;

		string quest_time_started = GetTimeStartedString ();

		bool quest_is_complete = (PlayerPrefs.GetInt("quest_" + questKey + "_completed",0) == 1 );
		
		if( quest_time_started != "null" && !quest_is_complete ) {
			//then the quest has been started
			//find out how far we have gotten!
			
			l_time_quest_started = long.Parse(quest_time_started);
			dt_time_quest_started = DateTime.FromBinary( l_time_quest_started );
			
			TimeSpan ts_time_on_quest = DateTime.UtcNow.Subtract(dt_time_quest_started);

			//Set Progress
			float n_seconds_left = (float) (GetSecondsToComplete() - ts_time_on_quest.TotalSeconds);

			// Example: 3725 seconds left gives 1, 2 and 5, shown as "01:02:05".
			int hours = (int) ( n_seconds_left / 3600f );
			int mins = (int) (( n_seconds_left % 3600f) / 60f );
			int secs = (int) ( (n_seconds_left % 3600f) % 60f );



			int n_percent_quest_is_complete = (int) ( ( ( (float)(ts_time_on_quest.TotalSeconds) / GetSecondsToComplete() ) * 100 ) );
			PlayerPrefs.SetInt("quest_" + questKey + "_progress", n_percent_quest_is_complete );

			if(n_percent_quest_is_complete >= 100 ) {

				PlayerPrefs.SetInt("quest_" + questKey + "_completed", 1);

				// "final" means every hero finishes a quest; getHero capitalizes the lowercase
				// names below.
				if(CurrentHeroSelected != "final") {
					maingamescript.getHero(CurrentHeroSelected).FinishAQuest();
				} else {

					//Do this for EVERYBODY!!!
					string [] s_class_name = {"fighter",
					"wizard",
					"rogue",
					"cleric",
					"ranger",
					"bard",
					"barbarian",
					"druid",
					"paladin"};
					
					for (int i = 0; i < s_class_name.Length; i++) {
						
						string str_class = s_class_name[i];
						maingamescript.getHero(str_class).FinishAQuest();
						
					}
					
				}

				questBehavior.ToggleViewQuestCompletedPanel(questKey);
			
			} 
			
			// The bar reads the percent just saved above, and this still runs in the frame the
			// quest completes.
			foreach (Transform child in QuestDetailPanel.transform) {
				if(child.name == "progress") {
					child.GetComponent<Image>().fillAmount =(PlayerPrefs.GetInt("quest_" + questKey + "_progress")/100f);
				}
				
				if(child.name == "timeleft") {
					child.GetComponent<Text>().text = hours.ToString("D2")+ ":" + mins.ToString("D2")+ ":" + secs.ToString("D2");
				}
				
			}
			
			
		}
		
		
	}

}
