/*
 * Gives the Paladin its cost and gold constants, its named equipment tiers and sprite names, its
 * intro story and its portrait, all for BaseHero to use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Paladin : BaseHero
{

		public Paladin ()
		{

			// These values feed BaseHero. base_gold_per_level is also read by OpenSellGuildUI when
			// counting favors.
			start_cost = 42998.168f;
			cost_per_level = 8599.634f;
			base_gold_per_level = 40848.26f;
			gold_per_level = 3869.8352f;
			time_to_run = 512;

			string[] s_WeaponSets = {
				"Iron Sword",
				"Silver Sword",
				"Gold Sword",
				"Diamond Sword"};
			
			string[] s_ArmorSets = {
				"Iron Sword",
				"Iron Armor",
				"Silver Armor",
				"Mithril Armor"};
			
			string[] s_ShieldSets = {
				"Iron Sword",
				"Iron Shield",
				"Silver Shield",
				"Mithril Shield"};
			
			string[] s_MountSets = {
				"Iron Sword",
				"Donkey",
				"Horse",
				"War Horse"};
			
			// The keys match the slot button names that OpenBuyEquipment looks up, and each array
			// lists four tiers.
			Equipment = new Hashtable ();
			Equipment.Add ("Weapon", s_WeaponSets);
			Equipment.Add ("Armor", s_ArmorSets);
			Equipment.Add ("Accessory", s_ShieldSets);
			Equipment.Add ("Mount", s_MountSets);
			
			string[] s_WeaponImageSets = {
				"ironsword",
				"silversword",
				"goldsword",
				"diamondsword"};
			
			string[] s_ArmorImageSets = {
				"ironsword",
				"silversword",
				"goldsword",
				"diamondsword"};
			
			string[] s_ShieldImageSets = {
				"ironsword",
				"silversword",
				"goldsword",
				"diamondsword"};
			
			string[] s_MountImageSets = {
				"ironsword",
				"silversword",
				"goldsword",
				"diamondsword"};
			
			// The sprite name tables parallel the Equipment tables, with one name per tier.
			EquipmentImages = new Hashtable ();
			EquipmentImages.Add ("Weapon", s_WeaponImageSets);
			EquipmentImages.Add ("Armor", s_ArmorImageSets);
			EquipmentImages.Add ("Accessory", s_ShieldImageSets);
			EquipmentImages.Add ("Mount", s_MountImageSets);

			str_intro_story = "After watching his people nearly driven to starvation when an evil dragon took over their lands, The Paladin decided to devote his life to fighting injustice the world over. He joins your party in hopes of dispensing justice to evil-doers, bad guys, and generally unpleasant people everywhere.";
				// Resources.Load finds the sprite by name in a Resources folder and returns null
				// if none matches.
				spr_hero_image = Resources.Load<Sprite> ("the paladin color");
			
		}
}
