/*
 * Defines six hero types, each a BaseHero whose constructor only sets values: the run length, the
 * cost and income constants used by the gold formulas, the equipment names and image names for
 * each slot, an intro story and a portrait sprite. The constructor runs before SetupHero, so these
 * values are in place before the first gold calculation or label update. In all six classes
 * cost_per_level is one fifth of start_cost, base_gold_per_level is 0.95 of it and gold_per_level
 * is 0.09 of it, so the heroes differ only in scale and run length. Each equipment array holds
 * four entries, read by slot level 0 to 3.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// With a 16 s run, one level costs 0.1728 + 1.1 × 0.03456 ≈ 0.2108. At level 1 with no equipment
/// it earns (0.16416 + 0.015552) × 2.0736 ≈ 0.3727 per run, or about 0.0233 per second.
/// </summary>
public class Cleric: BaseHero
{
    public Cleric() {
        this.start_cost = 0.1728f;
        this.cost_per_level = 0.03456f;
        this.base_gold_per_level = 0.16416f;
        this.gold_per_level = 0.015552f;
        this.time_to_run = 16f;

        // Index 0 of each array is the name shown at equipment level 0; later entries are the
        // names for levels 1 to 3.
        string[] EquipmentWeapon = {"Iron Sword","Silver Sword","Gold Sword","Diamond Sword"};
        string[] EquipmentArmor = {"Iron Sword","Iron Armor","Silver Armor","Mithril Armor"};
        string[] EquipmentAccessory = {"Iron Sword","Iron Shield","Silver Shield","Mithril Shield"};
        string[] EquipmentMount = {"Iron Sword","Donkey","Horse","War Horse"};

        this.Equipment = new Hashtable();
        this.Equipment.Add("Weapon", EquipmentWeapon);
        this.Equipment.Add("Armor", EquipmentArmor);
        this.Equipment.Add("Accessory", EquipmentAccessory);
        this.Equipment.Add("Mount", EquipmentMount);

        // The entries are file names under the items folder, which GetEquipmentImage loads for the
        // current slot level.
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
        // The portrait is loaded from Resources by name. Resources.Load returns null if the asset
        // is absent.
        this.spr_hero_image = Resources.Load<Sprite>("the cleric color" );  
    }
}

/// <summary>
/// Has the longest run, 256 s. With tier 4 completed and eleven awards it drops to 256 / 32 = 8 s,
/// and one encourage tap moves the run start back by 0.5 + 256/500 = 1.012 s.
/// </summary>
public class Druid: BaseHero
{
    public Druid() {
        this.start_cost = 3583.181f;
        this.cost_per_level = 716.63617f;
        this.base_gold_per_level = 3404.0217f;
        this.gold_per_level = 322.48627f;
        this.time_to_run = 256f;

        // The Weapon list is the only one here that differs from the sword list the other heroes
        // use.
        string[] EquipmentWeapon = {"Wand","Rabbit Wand","Snake Wand","Hawk Wand"};
        string[] EquipmentArmor = {"Iron Sword","Iron Armor","Silver Armor","Mithril Armor"};
        string[] EquipmentAccessory = {"Iron Sword","Iron Shield","Silver Shield","Mithril Shield"};
        string[] EquipmentMount = {"Iron Sword","Donkey","Horse","War Horse"};

        this.Equipment = new Hashtable();
        this.Equipment.Add("Weapon", EquipmentWeapon);
        this.Equipment.Add("Armor", EquipmentArmor);
        this.Equipment.Add("Accessory", EquipmentAccessory);
        this.Equipment.Add("Mount", EquipmentMount);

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

/// <summary>
/// Has the shortest run, 1 s. Completing tier 1 halves it to 0.5 s; completing tier 2 makes it 0.25
/// s, which is under the 0.3 s limit, so Update pulses the full bar instead of filling it.
/// </summary>
public class Fighter: BaseHero
{
    public Fighter() {
        this.time_to_run = 1f;
        this.base_gold_per_level = .000095f;
        this.gold_per_level = .000009f;
        this.cost_per_level = .00002f;
        // Its "Hire" label prices one level at 0.0001 + 1.1 × 0.00002 = 0.000122.
        this.start_cost = .0001f;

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

/// <summary>
/// Has a 4 s run. With tier 4 completed and eleven awards it drops to 0.125 s, so its bar pulses
/// rather than fills.
/// </summary>
public class Wizard: BaseHero
{
    public Wizard() {
        this.start_cost = .0012f;
        this.cost_per_level = .00024f;
        this.base_gold_per_level = .00114f;
        this.gold_per_level = .000108f;
        this.time_to_run = 4f;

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

        this.str_intro_story = "The Wizard spent forty years in his tower reading every book in the kingdom, twice. He can call down lightning and throw fire from his fingertips, but still cannot boil an egg without setting the kitchen alight. The Wizard keeps his spellbook under his hat, next to his sandwiches.";
        this.spr_hero_image = Resources.Load<Sprite>("the wizard color" );  
    }
}

/// <summary>
/// Has an 8 s run. At level 25, the first quest unlock, it earns (0.01368 + 0.001296 × 25) × 2.0736
/// ≈ 0.0956 per run with no equipment.
/// </summary>
public class Rogue: BaseHero
{
    public Rogue() {
        this.start_cost = .0144f;
        this.cost_per_level = .00288f;
        this.base_gold_per_level = .01368f;
        this.gold_per_level = .001296f;
        this.time_to_run = 8f;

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

        this.str_intro_story = "The Rogue grew up on the rooftops of the upper town, where he learned that locks are only a suggestion. Half the brigands on the King's road are old friends of his, and the other half owe him money. The Rogue insists that everything in his pockets was already there.";
        this.spr_hero_image = Resources.Load<Sprite>("the rogue color" );  
    }
}

/// <summary>
/// Has a 32 s run. Its first Weapon upgrade costs 2.0736 × 120 × 1 × 1.33 ≈ 330.95.
/// </summary>
public class Ranger: BaseHero
{
    public Ranger() {
        this.start_cost = 2.0736f;
        this.cost_per_level = .41472f;
        this.base_gold_per_level = 1.96992f;
        this.gold_per_level = .186624f;
        // Completing tier 1 halves the run to 16 s, the same as the base run of the hero defined
        // first in this file.
        this.time_to_run = 32f;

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

        this.str_intro_story = "The Ranger has lived in the Undying Forest for as long as anyone can remember, and knows every trail, tree, and boar by name. He has never missed a shot with his bow, though he claims to have missed once on purpose to be polite. The Ranger sleeps under the stars, even when it rains.";
        this.spr_hero_image = Resources.Load<Sprite>("the ranger color" );  
    }
}
