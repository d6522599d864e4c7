/*
 * Fills in the Barbarian's cost, gold and timing values, equipment names, image names, story and
 * portrait. The constructor runs after BaseHero's constructor, which base() calls first. Equipment
 * and EquipmentImages are Hashtables keyed by the slot names "Weapon", "Armor", "Accessory" and
 * "Mount", and each slot holds a four-entry string array.
 */
using UnityEngine;
using System.Collections;

public class Barbarian: BaseHero
{

    //Instantiate the values for the Barbarian
    public Barbarian() : base()
    {
		// Each value is exactly twelve times the Bard's matching value, and cost_per_level is one
		// fifth of start_cost (298.5984 / 5 = 59.71968); time_to_run is 128, twice the Bard's.
		this.start_cost = 298.5984f;
		this.cost_per_level = 59.71968f;
		this.base_gold_per_level = 283.6685f;
		this.gold_per_level = 26.873856f;
		this.time_to_run = 128f;
		
		string[] EquipmentBarbarianWeapon = {"Iron Sword", "Silver Sword", "Gold Sword", "Diamond Sword"};
		string[] EquipmentBarbarianArmor = {"Iron Sword", "Iron Armor", "Silver Armor", "Mithril Armor"};
		string[] EquipmentBarbarianAccessory = {"Iron Sword", "Iron Shield", "Silver Shield", "Mithril Shield"};
		string[] EquipmentBarbarianMount = {"Iron Sword", "Donkey", "Horse", "War Horse"};
		
		// The tables are created fresh here, so the Add calls cannot collide with existing keys.
		Equipment = new System.Collections.Hashtable();
		Equipment.Add("Weapon", EquipmentBarbarianWeapon);
		Equipment.Add("Armor", EquipmentBarbarianArmor);
		Equipment.Add("Accessory", EquipmentBarbarianAccessory);
		Equipment.Add("Mount", EquipmentBarbarianMount);
			
		string[] EquipmentImagesBarbarianWeapon = {"ironsword", "silversword", "goldsword", "diamondsword"};
		string[] EquipmentImagesBarbarianArmor = {"ironsword", "silversword", "goldsword", "diamondsword"};
		string[] EquipmentImagesBarbarianAccessory = {"ironsword", "silversword", "goldsword", "diamondsword"};
		string[] EquipmentImagesBarbarianMount = {"ironsword", "silversword", "goldsword", "diamondsword"};
			
		EquipmentImages = new System.Collections.Hashtable();
		EquipmentImages.Add("Weapon", EquipmentImagesBarbarianWeapon);
		EquipmentImages.Add("Armor", EquipmentImagesBarbarianArmor);
		EquipmentImages.Add("Accessory", EquipmentImagesBarbarianAccessory);
		EquipmentImages.Add("Mount", EquipmentImagesBarbarianMount);

        str_intro_story = "The Barbarian’s companions once made fun of him for being the smallest member of the group.  The Barbarian picked them all up, at the same time, and threw them into a tree. It took them several hours to get down. The Barbarian loves his helmet. Its “horns” are the fangs of a giant sea beast.";
		
		// Resources.Load returns null when no sprite of this name exists in a Resources folder.
		spr_hero_image = Resources.Load<Sprite>("the barbarian color");
    }


}
