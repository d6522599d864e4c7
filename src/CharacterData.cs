using System.Collections;
using UnityEngine;

/// <summary>
/// Each subclass only sets constants. SetupHero must still be called before use.
/// </summary>
public class Cleric: BaseHero
{
    public Cleric() {
        this.start_cost = 0.1728f;
        this.cost_per_level = 0.03456f;
        this.base_gold_per_level = 0.16416f;
        this.gold_per_level = 0.015552f;
        // The base run time before quest bonuses are applied. Each hero's gold and cost constants
        // are scaled to its run length.
        this.time_to_run = 16f;

        // Each array is indexed by equipment tier 0 to 3, so it must hold exactly four entries.
        string[] EquipmentWeapon = {"Iron Sword","Silver Sword","Gold Sword","Diamond Sword"};
        string[] EquipmentArmor = {"Iron Sword","Iron Armor","Silver Armor","Mithril Armor"};
        string[] EquipmentAccessory = {"Iron Sword","Iron Shield","Silver Shield","Mithril Shield"};
        string[] EquipmentMount = {"Iron Sword","Donkey","Horse","War Horse"};

        this.Equipment = new Hashtable();
        this.Equipment.Add("Weapon", EquipmentWeapon);
        this.Equipment.Add("Armor", EquipmentArmor);
        this.Equipment.Add("Accessory", EquipmentAccessory);
        this.Equipment.Add("Mount", EquipmentMount);

        // Names are loaded from Resources under "items/" by GetEquipmentImage.
        string[] ImageWeapon = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageArmor = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageAccessory = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageMount = {"ironsword","silversword","goldsword","diamondsword"};

        this.EquipmentImages = new Hashtable();
        this.EquipmentImages.Add("Weapon", ImageWeapon);
        this.EquipmentImages.Add("Armor", ImageArmor);
        this.EquipmentImages.Add("Accessory", ImageAccessory);
        this.EquipmentImages.Add("Mount", ImageMount);

        this.str_intro_story = "The Cleric was a trappist monk from the holy order of Shush, goddess of secrets. He forfeited his vow of silence after dropping an entire cask of ale onto his left foot, and afterwards left the monastery. The Cleric wears his white robes every day except Taco Tuesdays. ";
        // Loaded from a Resources folder by asset name, so a renamed asset will load null.
        this.spr_hero_image = Resources.Load<Sprite>("the cleric color" );  
    }
}

public class Druid: BaseHero
{
    public Druid() {
        // Starting values for the costliest of the heroes shown here, paired with the longest run
        // time shown.
        this.start_cost = 3583.181f;
        this.cost_per_level = 716.63617f;
        this.base_gold_per_level = 3404.0217f;
        this.gold_per_level = 322.48627f;
        this.time_to_run = 256f;

        string[] EquipmentWeapon = {"Wand","Rabbit Wand","Snake Wand","Hawk Wand"};
        string[] EquipmentArmor = {"Iron Sword","Iron Armor","Silver Armor","Mithril Armor"};
        string[] EquipmentAccessory = {"Iron Sword","Iron Shield","Silver Shield","Mithril Shield"};
        string[] EquipmentMount = {"Iron Sword","Donkey","Horse","War Horse"};

        this.Equipment = new Hashtable();
        this.Equipment.Add("Weapon", EquipmentWeapon);
        this.Equipment.Add("Armor", EquipmentArmor);
        this.Equipment.Add("Accessory", EquipmentAccessory);
        this.Equipment.Add("Mount", EquipmentMount);

        // Index 0 is the tier shown before any upgrade is bought.
        string[] ImageWeapon = {"","rabbitwand","snakewand","hawkwand"};
        string[] ImageArmor = {"","rabbitwand","snakewand","hawkwand"};
        string[] ImageAccessory = {"","rabbitwand","snakewand","hawkwand"};
        string[] ImageMount = {"","rabbitwand","snakewand","hawkwand"};

        this.EquipmentImages = new Hashtable();
        this.EquipmentImages.Add("Weapon", ImageWeapon);
        this.EquipmentImages.Add("Armor", ImageArmor);
        this.EquipmentImages.Add("Accessory", ImageAccessory);
        this.EquipmentImages.Add("Mount", ImageMount);

        this.str_intro_story = "Animals are naturally drawn to The Druid, whose magic flows from the forces of nature. His beguiling aura often leaves the party with more pets than they know what to do with. The Druid claims to be 117 years young, a feat which he attributes to never wearing shoes.";
        this.spr_hero_image = Resources.Load<Sprite>("the druid color" );  
    }
}

public class Fighter: BaseHero
{
    public Fighter() {
        // The fastest hero here: a 1 s base run, with very small costs and gold.
        this.time_to_run = 1f;
        this.base_gold_per_level = .000095f;
        this.gold_per_level = .000009f;
        this.cost_per_level = .00002f;
        this.start_cost = .0001f;
        int num_levels = PlayerPrefs.GetInt("Fighter_num_levels");

        string[] EquipmentWeapon = {"Iron Sword","Silver Sword","Gold Sword","Diamond Sword"};
        string[] EquipmentArmor = {"Iron Sword","Iron Armor","Silver Armor","Mithril Armor"};
        string[] EquipmentAccessory = {"Iron Sword","Iron Shield","Silver Shield","Mithril Shield"};
        string[] EquipmentMount = {"Iron Sword","Donkey","Horse","War Horse"};

        this.Equipment = new Hashtable();
        this.Equipment.Add("Weapon", EquipmentWeapon);
        this.Equipment.Add("Armor", EquipmentArmor);
        this.Equipment.Add("Accessory", EquipmentAccessory);
        this.Equipment.Add("Mount", EquipmentMount);

        string[] ImageWeapon = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageArmor = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageAccessory = {"ironsword","silversword","goldsword","diamondsword"};
        string[] ImageMount = {"ironsword","silversword","goldsword","diamondsword"};

        this.EquipmentImages = new Hashtable();
        this.EquipmentImages.Add("Weapon", ImageWeapon);
        this.EquipmentImages.Add("Armor", ImageArmor);
        this.EquipmentImages.Add("Accessory", ImageAccessory);
        this.EquipmentImages.Add("Mount", ImageMount);

        this.str_intro_story = "Young and ambitious, The Fighter comes to the kingdom seeking fame, fortune, and dragons. With his trusty sword by his side, he hopes to slay as many dragons as possible." + 
         "The Fighter’s favorite color is blue. He also enjoys a hearty mutton stew now and again." ;
        this.spr_hero_image = Resources.Load<Sprite>("the fighter color" );  
    }

    
}
