/*
 * Sets up the Bard in the same way as the Barbarian: numeric values, a Hashtable of four-entry
 * equipment name arrays per slot, a matching Hashtable of image names, a story and a portrait. All
 * of these are set in the constructor after BaseHero's constructor has run.
 */
using UnityEngine;
using System.Collections;

public class Bard : BaseHero
{

    //Instantiate the values for the Bard
    public Bard() : base()
    {
		// The Bard is the cheapest hero of the two shown. Its start cost is one twelfth of the
		// Barbarian's (24.8832 × 12 = 298.5984), and cost_per_level is start_cost / 5 = 4.97664.
		// Its time_to_run is 64, half of the Barbarian's 128.
		this.start_cost = 24.8832f;
		this.cost_per_level = 4.97664f;
		this.base_gold_per_level = 23.63904f;
		this.gold_per_level = 2.239488f;
		this.time_to_run = 64f;
			
		string[] EquipmentBardWeapon = {"Lute", "Harp", "Violin", "Accordian"};
		string[] EquipmentBardArmor = {"Iron Sword", "Iron Armor", "Silver Armor", "Mithril Armor"};
		string[] EquipmentBardAccessory = {"Iron Sword", "Iron Shield", "Silver Shield", "Mithril Shield"};
		string[] EquipmentBardMount = {"Iron Sword", "Donkey", "Horse", "War Horse"};
		
		// The slot keys must match those used by the Barbarian, since both fill the same BaseHero
		// fields.
		Equipment = new System.Collections.Hashtable();
		Equipment.Add("Weapon", EquipmentBardWeapon);
		Equipment.Add("Armor", EquipmentBardArmor);
		Equipment.Add("Accessory", EquipmentBardAccessory);
		Equipment.Add("Mount", EquipmentBardMount);
			
		string[] EquipmentImagesBardWeapon = {"lute", "harp", "violin", "accordian"};
		string[] EquipmentImagesBardArmor = {"lute", "harp", "violin", "accordian"};
		string[] EquipmentImagesBardAccessory = {"lute", "harp", "violin", "accordian"};
		string[] EquipmentImagesBardMount = {"lute", "harp", "violin", "accordian"};
			
		EquipmentImages = new System.Collections.Hashtable();
		EquipmentImages.Add("Weapon", EquipmentImagesBardWeapon);
		EquipmentImages.Add("Armor", EquipmentImagesBardArmor);
		EquipmentImages.Add("Accessory", EquipmentImagesBardAccessory);
		EquipmentImages.Add("Mount", EquipmentImagesBardMount);
		
		
        str_intro_story = "More of a lover than a fighter, The Bard encourages and entertains his fellow adventurers, inspiring them to great feats of courage and strength. This is his first big gig after his harpsichord band broke up a few years back.The Bard may occasionally run off with the ladies.";
		
		// Resources.Load returns null when no sprite named this way is found.
		spr_hero_image = Resources.Load<Sprite>("the bard color");
    }


}
