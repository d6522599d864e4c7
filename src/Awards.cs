/*
 * Defines eleven awards that are bought with "kings_favors" and unlocked strictly in order, plus
 * the panel that lists them. Progress is kept in PlayerPrefs: "kings_favors" is the spendable
 * balance, and "kings_awards_earned" counts claimed awards. Award i is claimed when that count is
 * above i, and it is next in line when the count equals i. Start builds the array once. Each
 * opening of the panel rebuilds the buttons from a hidden template. Picking a button records its
 * index and enables ClaimAward when allowed, and ClaimAward spends the cost and reopens the panel
 * to refresh it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


/// <summary>
/// Plain data record; index must equal the award's slot in the awards array, because the claim
/// logic compares it with the earned count and indexes the array with it.
/// </summary>
public class Award {

    public int index;
    public int award_cost;
    public string award_name;
    public string award_desc;

    public Award(int i, string _name, string _desc, int _cost) {

        index = i;
        award_name = _name;
        award_desc = _desc;
        award_cost = _cost;

    }

}


public class AwardBehavior : MonoBehaviour {

    private int num_awards;

    public GameObject AwardPanel;
    public GameObject AwardPanelScrollContent;
    public GameObject AwardGroupButton;


    /// <summary>
    /// Index of the award last picked in the panel; it is reset to -1 each time the panel opens, so
    /// no award counts as viewed until a button is clicked.
    /// </summary>
    private int veiwedAwardIndex;


    public Award[] awards; 

	// Use this for initialization
	void Start () {
        // Content height is twice the screen height so that eleven rows of 8% each (88% in total)
        // fit; Update repeats this to follow screen size changes.
        AwardPanelScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(AwardPanelScrollContent.GetComponent<RectTransform>().sizeDelta.x, Screen.height * 2);

        // Must match the number of entries createAwards fills, since the panel loop reads
        // awards[0] through awards[num_awards - 1].
        num_awards = 11;
        awards = new Award[num_awards];

        createAwards();

        // The template stays hidden; toggleAwardPanel clones and activates it.
        AwardGroupButton.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        AwardPanelScrollContent.GetComponent<RectTransform>().sizeDelta = new Vector2(AwardPanelScrollContent.GetComponent<RectTransform>().sizeDelta.x, Screen.height * 2);
    }



    public void toggleAwardPanel()
    {

        // All the refresh work below runs only when the panel has just become visible.
        AwardPanel.SetActive(!AwardPanel.activeSelf);

        if (AwardPanel.activeSelf)
        {
            veiwedAwardIndex = -1;

            GameObject.Find("KingsFavorValue").GetComponent<Text>().text = "Kings Favor: " + PlayerPrefs.GetInt("kings_favors").ToString();
            GameObject.Find("AwardDesc").GetComponent<Text>().text = String.Empty;
            GameObject.Find("AwardCost").GetComponent<Text>().text = String.Empty;

            GameObject.Find("ClaimAward").GetComponent<Button>().interactable = false;

            // Clones from the previous opening are removed before new ones are made, so rows don't
            // pile up; the inactive template is not returned by FindGameObjectsWithTag, so it
            // survives.
            foreach (GameObject awardButton in GameObject.FindGameObjectsWithTag("award_group_button"))
            {
                Destroy(awardButton);
            }
            


            int awards_earned = PlayerPrefs.GetInt("kings_awards_earned", 0);          

            for (int i = 0; i < num_awards; i++)
            {

                GameObject button = GameObject.Instantiate(AwardGroupButton);
                button.SetActive(true);

                button.GetComponentInChildren<Text>().text = awards[i].award_name;


                // The loop variable i is shared by every iteration, so capturing it in the lambda
                // would see its final value of 11; copying the award into a per-iteration local
                // gives each listener its own award.
                Award award_temp = awards[i];

                button.GetComponentInChildren<Button>().onClick.AddListener(() =>
                {
                    OnAwardButtonPicked(award_temp);
                });



                button.transform.parent = AwardPanelScrollContent.transform;

                // Row i fills a band of 8% of the content height, measured down from the top. For
                // example, i = 2 spans 0.84 to 0.76. Zero offsets and unit scale make the row fill
                // that band exactly.
                button.GetComponent<RectTransform>().anchorMax = new Vector2(1.0f, 1.0f - i * 0.08f);
                button.GetComponent<RectTransform>().anchorMin = new Vector2(0.0f, 1.0f - (i * 0.08f + 0.08f));                         
                button.GetComponent<RectTransform>().offsetMax = Vector2.zero;
                button.GetComponent<RectTransform>().offsetMin = Vector2.zero;
                button.GetComponent<RectTransform>().localScale = Vector3.one;

                

                // The second Image in the button hierarchy is shown for claimed awards and hidden
                // otherwise; with earned = 3, rows 0 to 2 are marked.
                if (awards_earned > i)
                {
                    button.GetComponentsInChildren<Image>()[1].color = Color.white;

                }
                else {

                    button.GetComponentsInChildren<Image>()[1].color = Color.clear;
                }

                // Only rows beyond the next claimable one are disabled; with earned = 3, rows 0 to
                // 3 stay clickable and rows 4 to 10 are greyed out.
                if(awards_earned < i)
                {
                    button.GetComponentInChildren<Button>().interactable = false;
                }
   
            }

            
        }

    }

    /// <summary>
    /// Shows the picked award's text and cost, and enables ClaimAward only if this award is next in
    /// sequence and affordable. For example, with earned = 2 and 160 favors, award 2 (cost 150)
    /// enables the button, while award 3 does not.
    /// </summary>
    public void OnAwardButtonPicked(Award award)
    {
        veiwedAwardIndex = award.index;


        // Requires a MainGame component on the same GameObject.
        this.GetComponent<MainGame>().playButtonClickNoise();
       

        


        int kingsFavors = PlayerPrefs.GetInt("kings_favors");

        int awards_earned = PlayerPrefs.GetInt("kings_awards_earned", 0);


        if (awards_earned == veiwedAwardIndex && award.award_cost <= kingsFavors)
        {
            GameObject.Find("ClaimAward").GetComponent<Button>().interactable = true;
        }
        else
        {
            GameObject.Find("ClaimAward").GetComponent<Button>().interactable = false;
        }



        GameObject.Find("AwardDesc").GetComponent<Text>().text = award.award_desc;
        GameObject.Find("AwardCost").GetComponent<Text>().text = "Cost: " + award.award_cost.ToString();

    }

    public void ClaimAward()
    {

        Award award = awards[veiwedAwardIndex];

        int kingsFavors = PlayerPrefs.GetInt("kings_favors");

        int awards_earned = PlayerPrefs.GetInt("kings_awards_earned", 0);

        // Repeats the test from OnAwardButtonPicked against the current PlayerPrefs values before
        // spending anything.
        if (awards_earned == veiwedAwardIndex && award.award_cost <= kingsFavors)
        {

            if (veiwedAwardIndex < 0 || veiwedAwardIndex >= num_awards) return;


            // For example, 160 favors minus a cost of 150 leaves 10, and the earned count moves
            // from 2 to 3.
            PlayerPrefs.SetInt("kings_favors", kingsFavors - award.award_cost);

            PlayerPrefs.SetInt("kings_awards_earned", veiwedAwardIndex + 1);

            // Closing and reopening rebuilds the rows, balance and claim state, so the new mark
            // and the newly unlocked row appear at once.
            toggleAwardPanel();
            toggleAwardPanel();
        }

    }

    /// <summary>
    /// Each Award's index equals its slot, and costs rise with the index from 50 to 600; the
    /// effects named in the descriptions are only text here.
    /// </summary>
    private void createAwards()
    {

        awards[0] = new Award(0, "Pat on Back", "Nothing says 'Good Job' like a nice old fashioned pat on the back. Increases all gold gained by all heroes one fourth!", 50);

        awards[1] = new Award(1, "Fighter Of The Year", "The King has will appoint the Fighter to 'Fighter of the Year'! The Fighter's time to quest is halved!", 100);

        awards[2] = new Award(2, "Wizard Tournament Champ", "The annual Wizard tournament is happening, secure your position. The Wizard's time to quest is halved!", 150);

        awards[3] = new Award(3, "Grand Master Theif", "The King has picks your Theif to be his Grand Master. The Theif's time to quest is halved!", 200);

        awards[4] = new Award(4, "Temple Leader", "The Temple of The Fold wil appint your Cleric as the new leader. The Cleric's time to quest is halved!", 250);

        awards[5] = new Award(5, "Master Scout", "The King has need of keen eyes to lead scouting missions. The Ranger's time to quest is halved!", 300);

        awards[6] = new Award(6, "Royal Singer", "The Queen will appoint your Bard to be the courts Royal Singer. The Bard's time to quest is halved!", 350);

        awards[7] = new Award(7, "Barbarian Envoy", "The King will appoint your Barbarian to be a go between between the northern tribes and the kingdom. The Barbarian's time to quest is halved!", 400);

        awards[8] = new Award(8, "Protector Of The Forest", "The King will recognize your Druid as the true protector of the Undying Woods. The Druid's time to quest is halved!", 450);

        awards[9] = new Award(9, "Member Of Kings Gaurd", "The King will appoint your Paladin to the highest honor, being a member of his Royal Kings Gaurd. The Paladin's time to quest is halved!", 500);

        awards[10] = new Award(10, "Master Guild", "The King commends your Guild as being the finest in all the land, and is an evny of all others. All heroes gold generation time is reduced by half!", 600);

    }






}
