/*
 * Draws the docked station's market window with Unity's immediate-mode GUI, redrawing it and
 * handling its clicks each time it is called. One of three views is shown, chosen by the buy_mode
 * and sell_mode fields: a filtered, scrolling list of the station's market items, a buy panel for
 * module_id, or a sell panel for module_id. Pressing BUY or SELL on a row stores that item in
 * module_id and raises one flag, which takes the list view away on later calls. CANCEL clears the
 * flag, and so do buying a module or selling the last unit. Values that must survive between
 * calls, such as show_mode, scrollpositionC, number_to_buy, number_to_sell, total_price and
 * number_owned, live in fields. Purchases and sales change PLAYER_credits and the ship's stored
 * modules or cargo through GLOBAL_VARS.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
public partial class GLOBAL_GUI : MonoBehaviour
{
	/// <summary>
	/// Each call draws one frame of the window and acts on that frame's clicks, so locals are
	/// rebuilt every time. windowID is not read.
	/// </summary>
	public virtual void shopWindow(int windowID)
	{
		// Ship stats are refreshed first, before the cargo space values below are drawn or
		// compared.
		GLOBAL_VARS.updateShipStats();
		string itemString = string.Empty;
		int item;
		int itemCount = 0;
		int scrollPosMax = 0;
		GUIStyle titleStyle;
		GUIStyle subheaderStyle;
		GUIStyle smallStyle;
		int ii;
		// The window fade GUI_alpha is applied to everything drawn until GUI.color is set again.
		// The list rows below set GUI.color back to opaque white.
		Color alpha_color = GUI.color;
		alpha_color.a = GUI_alpha;
		GUI.color = alpha_color;
		if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
		{
			if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
			// The close button flips WINDOW_shop instead of setting it to a fixed value.
			if (GLOBAL_VARS.WINDOW_shop) GLOBAL_VARS.WINDOW_shop = false; else GLOBAL_VARS.WINDOW_shop = true;
		}
		titleStyle = new GUIStyle(GUI.skin.label);
		titleStyle.fontSize = 14;
		subheaderStyle = new GUIStyle(GUI.skin.label);
		subheaderStyle.fontSize = 10;
		smallStyle = new GUIStyle(GUI.skin.label);
		smallStyle.fontSize = 12;
		// ii is the index of the visible row and is pre-incremented for each matching item, so the
		// first match gets row 0.
		ii = -1;
		string[] market_ids = null;
		// The market entry is split on commas into item id strings, so "3,7,12" gives three ids.
		// Everything below reads market_ids and SHIP_docked_with_id without further checks, so
		// this window expects the ship to be docked.
		if (GLOBAL_VARS.SHIP_docked)
		{
			market_ids = (GLOBAL_VARS.DB_STATION_market[GLOBAL_VARS.SHIP_docked_with_id] as string).Split(',');
		}
		GUI.DrawTexture(new Rect(10, 40, 299, 464), mo_module_box);
		GUI.DrawTexture(new Rect(23, 54, 100, 100), sprites[Convert.ToInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
		GUI.Label(new Rect(140, 50, 170, 40), "<color='#00FFFFff'><size='14'>" + GLOBAL_VARS.SHIP_docked_with_name + "</size></color>", titleStyle);
		// The station's price multiplier is shown rounded. Every buy price below is the module's
		// base price times this value.
		GUI.Label(new Rect(140, 80, 170, 40), "<size='12'><color='#999999ff'>Price Multiplier: </color>" + roundDecimal(Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id])) + "</size>", titleStyle);
		GUI.Label(new Rect(140, 100, 170, 40), "<size='12'><color='#999999ff'>Market Items: </color>" + market_ids.Length + "</size>", titleStyle);
		GUI.Label(new Rect(40, 160, 250, 200), "<size='12'><color='#999999ff'> </color> \nThe market provides you with various trade goods, weapons, and upgrades for your ship. Spend your credits wisely, prices can vary between shops, no sense in wasting your hard earned credits.</size>", titleStyle);
		GUI.Label(new Rect(50, 340, 270, 60), "<color='#999999ff'>Max Capacity:</color>\n<size='20'>" + GLOBAL_VARS.SHIP_cargo_space_max + "</size>", subheaderStyle);
		GUI.Label(new Rect(50, 380, 270, 60), "<color='#999999ff'>Space Used:</color>\n<size='20'>" + roundDecimal(GLOBAL_VARS.SHIP_cargo_space_used) + "</size>", subheaderStyle);
		GUI.Label(new Rect(50, 420, 270, 60), "<color='#999999ff'>Space Free:</color>\n<size='20'>" + roundDecimal(GLOBAL_VARS.SHIP_cargo_space_free) + "</size>", subheaderStyle);
		// The list view is used only when neither flag is set. Because of the else-if chain,
		// buy_mode wins over sell_mode if both are set.
		if (!buy_mode && !sell_mode)
		{
			// An empty show_mode means no filter. The All button also empties show_mode_txt, and
			// this line fills it in as "All" for the heading.
			if (string.IsNullOrEmpty(show_mode)) show_mode_txt = "All";
			GUI.Label(new Rect(330, 50, 470, 25), "<color='#999999ff'>Showing '" + show_mode_txt + "' Items</color>", titleStyle);
			if (GUI.Button(new Rect(330, 80, 100, 70), "<color='#FFFFFFff'>All</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				show_mode = string.Empty;
				show_mode_txt = string.Empty;
			}
			if (GUI.Button(new Rect(435, 80, 100, 70), "<color='#FFFFFFff'>Ship\nUpgrades</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				// Each filter button stores a value that is compared with DB_MODULE_class, so the
				// filter works by class. The button caption can differ from the class name, as
				// "Static" does with "Ship Upgrades".
				show_mode = "Static";
				show_mode_txt = "Ship Upgrades";
			}
			if (GUI.Button(new Rect(540, 80, 100, 70), "<color='#FFFFFFff'>Active\nModules</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				show_mode = "Active";
				show_mode_txt = "Active Modules";
			}
			if (GUI.Button(new Rect(645, 80, 100, 70), "<color='#FFFFFFff'>Utility\nItems</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				show_mode = "Utility";
				show_mode_txt = "Utility Items";
			}
			if (GUI.Button(new Rect(750, 80, 100, 70), "<color='#FFFFFFff'>Trade\nGoods</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				show_mode = "Cargo";
				show_mode_txt = "Trade Goods";
			}
			// The first pass only counts the items that pass the filter, so the scroll content can
			// be sized before any row is drawn.
			foreach (object itemValue in market_ids)
			{
				// int.Parse throws on an entry that is not a whole number, such as an empty entry
				// left by a stray comma.
				item = int.Parse(itemValue as string);
				if (string.IsNullOrEmpty(show_mode) || (GLOBAL_VARS.DB_MODULE_class[item] as string) == show_mode) itemCount++;
			} //end foreach
			// Each row is 55 pixels high, so 8 matching items give a content height of 440 inside
			// the 330-pixel-high view.
			scrollPosMax = itemCount * 55;
			scrollpositionC = GUI.BeginScrollView(new Rect(320, 165, 550, 330), scrollpositionC, new Rect(0, 0, 400, scrollPosMax));
			foreach (object itemValue in market_ids)
			{
				item = int.Parse(itemValue as string);
				// The second pass applies the same filter as the counting pass, so the row indices
				// line up with the content height.
				if (string.IsNullOrEmpty(show_mode) || (GLOBAL_VARS.DB_MODULE_class[item] as string) == show_mode)
				{
					++ii;
					// Only rows whose top edge lies within 400 pixels of the scroll offset, on
					// either side, are drawn. For example, at scroll y = 200 the tops must lie
					// between -200 and 600, so rows 0 to 10 are drawn (10 × 55 = 550) and row 11
					// is skipped (605).
					if (scrollpositionC.y + 400 > ii * 55 && scrollpositionC.y < ii * 55 + 400)
					{
						// The station price is the base price times the station multiplier, for
						// example 42 × 0.9 = 37.8.
						float tempPrice = Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[item]) * Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]);
						tempPrice = roundDecimal(tempPrice);
						// Prices above 10 lose their fraction, for example 37.8 becomes 37. Prices of 10 or less keep the
						// rounded decimals. The buy view works this price out again the same way.
						if (tempPrice > 10) tempPrice = UnityBuiltins.parseInt(tempPrice);
						GUI.DrawTexture(new Rect(10, (ii * 55), 520, 55), market_item_box);
						// Items already installed on the ship get an overlay marker under their
						// sprite.
						if (GLOBAL_VARS.isInstalledModule(item)) GUI.DrawTexture(new Rect(10, (ii * 55), 57, 55), installed_module);
						GUI.DrawTexture(new Rect(10, (ii * 55), 50, 50), sprites[Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[item])]);
						GUI.Label(new Rect(70, (ii * 55 - 2), 544, 25), "<color='#00FFFFff'>" + GLOBAL_VARS.DB_MODULE_name[item] + "</color>", titleStyle);
						GUI.Label(new Rect(70, (ii * 55 + 13), 414, 25), "<color='#FFFFFFff'>Type: " + GLOBAL_VARS.DB_MODULE_type[item] + "</color>", subheaderStyle);
						GUI.Label(new Rect(70, (ii * 55 + 26), 544, 25), "<color='#66FF99ff'><size='13'>" + tempPrice.ToString("C2") + "</size></color>");
						// Because && short-circuits, the module SELL button is only created when
						// the ship holds at least one of this module.
						if (GLOBAL_VARS.hasModule(item) != 0 && GUI.Button(new Rect(322, (ii * 55 + 6), 100, 40), "<color='#66FF99ff'>SELL</color>"))
						{
							if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
							module_id = item;
							sell_mode = true;
						}
						// Cargo holdings get their own SELL button in the same place. Both SELL
						// paths store the item and open the sell view in the same way.
						if (GLOBAL_VARS.hasCargo(item) != 0)
						{
							// GUI.color is set to opaque white, so whatever is drawn after this
							// point, including later rows, no longer uses GUI_alpha.
							GUI.color = new Color(1, 1, 1, 1);
							if (GUI.Button(new Rect(322, (ii * 55 + 6), 100, 40), "<color='#66FF99ff'>SELL</color>"))
							{
								if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
								module_id = item;
								sell_mode = true;
							}
							GUI.color = new Color(1, 1, 1, 1);
						}
						// BUY appears only when the player can pay for at least one unit at the
						// row's displayed price.
						if (GLOBAL_VARS.PLAYER_credits >= tempPrice)
						{
							GUI.color = new Color(1, 1, 1, 1);
							if (GUI.Button(new Rect(424, (ii * 55 + 6), 100, 40), "<color='#66FF99ff'>BUY</color>"))
							{
								if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
								module_id = item;
								buy_mode = true;
							}
							GUI.color = new Color(1, 1, 1, 1);
						}
						// A fully transparent button covers the whole row and carries the item id
						// as its tooltip. Hovering a row puts that id into GUI.tooltip, which is
						// read at the end of the method. Clicking it does nothing.
						itemString = item.ToString();
						GUI.color = new Color(1f, 1f, 1f, 0);
						if (GUI.Button(new Rect(10, (ii * 55), 520, 55), new GUIContent(string.Empty, itemString)))
						{
						}
						GUI.color = new Color(1f, 1f, 1f, 1f);
					}
				}
			} //end foreach
			// This closes the BeginScrollView above. Unity requires the two calls to be paired.
			GUI.EndScrollView();
		}
		else
		if (buy_mode)
		{
			itemString = string.Empty;
			string itemString2 = string.Empty;
			float tempPrice = 0;
			// The panel background is drawn first. The item's sprite is then drawn large at 10%
			// opacity as a faint backdrop, and full opacity is restored afterwards.
			GUI.DrawTexture(new Rect(310, 40, 600, 464), ship_buysell_box);
			alpha_color = GUI.color;
			alpha_color.a = 0.1f;
			GUI.color = alpha_color;
			GUI.DrawTexture(new Rect(300, 0, 550, 500), sprites[Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[module_id])], ScaleMode.ScaleAndCrop, true);
			alpha_color = GUI.color;
			alpha_color.a = 1;
			GUI.color = alpha_color;
			item = module_id;
			// This price is rounded, and above 10 truncated to an integer, as in the list view.
			tempPrice = roundDecimal(Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[module_id]) * Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]));
			if (tempPrice > 10) tempPrice = UnityBuiltins.parseInt(tempPrice);
			// The captions for the strength and special fields are chosen by module type. The
			// checks are separate ifs, so a later match overwrites an earlier one: a Trade Good
			// whose class is Utility ends with "+ Damage" and "+ Range". Types not listed here
			// keep empty captions.
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Mining Laser")
			{
				itemString = "Laser Strength (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Beam Weapon")
			{
				itemString = "Damage Factor (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Projectile Weapon")
			{
				itemString = "Base Strength (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Missile Launcher")
			{
				itemString = "Launch Velocity (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Shield Booster")
			{
				itemString = "Boost Factor (Per Cycle): ";
				itemString2 = "Rate of Boost: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Booster")
			{
				itemString = "Max Speed Multipler: x";
				itemString2 = "Energy Use: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Engine")
			{
				itemString = "Max Speed:";
				itemString2 = "Fuel Burn (Per Cycle): ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Cargo")
			{
				itemString = "Max Cargo Capacity: ";
				itemString2 = "-Brake Modifier: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Fuel Tank")
			{
				itemString = "Max Fuel Capacity: ";
				itemString2 = "-Turn Modifier: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Target")
			{
				itemString = "Lock Range: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Energy")
			{
				itemString = "Max Energy Capacity: ";
				itemString2 = "Recharge Rate: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Shield")
			{
				itemString = "Max Shield Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Hull")
			{
				itemString = "Max Armor Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Trade Good")
			{
				itemString = "Weight: ";
				itemString2 = "Class: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Trade Good" && (GLOBAL_VARS.DB_MODULE_class[item] as string) == "Utility")
			{
				itemString = "+ Damage: ";
				itemString2 = "+ Range: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Utility")
			{
				itemString = "Strength Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[item] as string) == "Modulator")
			{
				itemString = "% Modifier: ";
				itemString2 = "Id: ";
			}
			GUI.DrawTexture(new Rect(323, 54, 100, 100), sprites[Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[item])]);
			GUI.DrawTexture(new Rect(323, 165, 34, 139), mo_icons);
			GUI.Label(new Rect(440, 53, 370, 50), "<color='#00FFFFff'><size='20'>" + GLOBAL_VARS.DB_MODULE_name[item] + "</size></color>", smallStyle);
			GUI.Label(new Rect(440, 80, 170, 40), "<size='12'><color='#999999ff'>Type: </color>" + GLOBAL_VARS.DB_MODULE_type[item] + "</size>", smallStyle);
			GUI.Label(new Rect(440, 100, 170, 40), "<size='12'><color='#999999ff'>Class: </color>" + GLOBAL_VARS.DB_MODULE_class[item] + "</size>", smallStyle);
			// Market Price is the base database price. The multiplied station price is the one
			// shown at the right.
			GUI.Label(new Rect(370, 165, 250, 40), "<size='12'><color='#999999ff'>Market Price: </color>" + Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[item]).ToString("C2") + "</size>", smallStyle);
			GUI.Label(new Rect(370, 200, 250, 40), "<size='12'><color='#999999ff'>Energy Use: </color>" + GLOBAL_VARS.DB_MODULE_energy_use[item] + "</size>", smallStyle);
			GUI.Label(new Rect(370, 235, 250, 40), "<size='12'><color='#999999ff'>" + itemString + "</color> " + GLOBAL_VARS.DB_MODULE_strength[item] + "</size>", smallStyle);
			GUI.Label(new Rect(370, 270, 250, 40), "<size='12'><color='#999999ff'>" + itemString2 + "</color> " + GLOBAL_VARS.DB_MODULE_special[item] + "</size>", smallStyle);
			GUI.Label(new Rect(610, 170, 250, 200), "<size='12'><color='#999999ff'> </color> \n" + GLOBAL_VARS.DB_MODULE_desc[item] + "</size>", smallStyle);
			GUI.Label(new Rect(630, 75, 250, 140), "<size='12'><color='#999999ff'>Station Price:</color></size>\n<size='21'><color='#66FF99ff'>" + tempPrice.ToString("C2") + "</color></size>", smallStyle);
			// Stackable types (Trade Good, Utility, Ammo) are counted as cargo. All other types
			// are counted as installed-module entries.
			if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Utility" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Ammo") number_owned = GLOBAL_VARS.hasCargo(module_id); else number_owned = GLOBAL_VARS.hasModule(module_id);
			GUI.Label(new Rect(440, 125, 340, 200), "On Hand: " + number_owned, smallStyle);
			// Only stackable types get quantity controls. Any other item is bought one at a time.
			if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Utility" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Ammo")
			{
				GUI.Label(new Rect(380, 325, 180, 40), "<color='#999999ff'>Quantity Options:</color>", smallStyle);
				// The preset buttons only set the stored text. "MAX" is turned into a number
				// further down in the same call.
				if (GUI.Button(new Rect(350, 350, 50, 40), "1")) number_to_buy = "1";
				if (GUI.Button(new Rect(400, 350, 50, 40), "50")) number_to_buy = "50";
				if (GUI.Button(new Rect(450, 350, 50, 40), "100")) number_to_buy = "100";
				if (GUI.Button(new Rect(500, 350, 50, 40), "MAX")) number_to_buy = "MAX";
				// This is how many whole units the credits cover. For example, 1000 credits at 37
				// each gives 27.03, which becomes 27.
				tmp_numtb = UnityBuiltins.parseInt(GLOBAL_VARS.PLAYER_credits / tempPrice);
				string max_quantity = string.Empty;
				// The maximum is the smaller of the affordable count and the free cargo space. For
				// example, with 20.5 space free and 27.03 affordable, the space wins and the
				// maximum becomes 20.
				if (GLOBAL_VARS.SHIP_cargo_space_free >= GLOBAL_VARS.PLAYER_credits / tempPrice) max_quantity = tmp_numtb.ToString(); else max_quantity = UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_cargo_space_free).ToString();
				if (UnityBuiltins.parseInt(max_quantity) > UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_cargo_space_free)) max_quantity = (UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_cargo_space_free) - 1).ToString();
				if (number_to_buy == "MAX") number_to_buy = max_quantity;
				GUI.Label(new Rect(670, 305, 180, 40), "<color='#999999ff'>Quantity to BUY:</color>", smallStyle);
				// The slider and the text field both edit the same value each frame. The slider
				// works in the range 1 to max_quantity, and its result is written back before the
				// text field is drawn, so typing in the field overrides the slider.
				int quantity = UnityBuiltins.parseInt(number_to_buy);
				// HorizontalSlider returns a float, and the cast to int drops the fraction.
				quantity = (int)GUI.HorizontalSlider(new Rect(640, 325, 200, 40), quantity, 1, UnityBuiltins.parseInt(max_quantity));
				number_to_buy = quantity.ToString();
				// The text field accepts up to 10 characters. Its result is passed through
				// floatOnlyTextField before it is parsed.
				number_to_buy = GUI.TextField(new Rect(640, 350, 200, 40), number_to_buy, 10);
				number_to_buy = floatOnlyTextField(number_to_buy);
				// An empty field or a value below 1 is reset to "1". Values above max_quantity are
				// not lowered here: the credit check and the free-space check on BUY gate those.
				if (number_to_buy.Length < 1 || UnityBuiltins.parseInt(number_to_buy) < 1) number_to_buy = "1";
				// The total is the quantity times the unit price, for example 50 × 37 = 1850.
				total_price = UnityBuiltins.parseFloat(number_to_buy) * tempPrice;
				GUI.Label(new Rect(640, 390, 340, 200), "<size='12'>" + number_to_buy + " x " + tempPrice.ToString("C2") + " = <color='#66FF99ff'>" + total_price.ToString("C2") + "</color></size>", smallStyle);
			}
			else
			{
				// A non-stackable item is always bought as exactly one unit at the station price.
				number_to_buy = "1";
				total_price = tempPrice;
			}
			if (GUI.Button(new Rect(350, 440, 200, 40), "<color='#FF0000ff'>CANCEL</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				buy_mode = false;
			}
			// BUY only acts when the total is covered by credits. The class then picks the branch:
			// Cargo, then Utility, then everything else as a module. In the Cargo and Utility
			// branches buy_mode stays set, so the player can keep buying from the same panel.
			if (GUI.Button(new Rect(640, 440, 200, 40), "<color='#66FF99ff'>BUY</color>") && GLOBAL_VARS.PLAYER_credits >= total_price) if ((GLOBAL_VARS.DB_MODULE_class[module_id] as string) == "Cargo")
			{
				// Each unit takes one unit of cargo space. If the amount does not fit, nothing is
				// charged or added.
				if (GLOBAL_VARS.SHIP_cargo_space_free >= UnityBuiltins.parseFloat(number_to_buy))
				{
					if (GLOBAL_MUSIC.sound_fx_state) credits_sound.Play();
					// Credits are charged at the total station price, but getCargoItem is given
					// the base database price.
					GLOBAL_VARS.PLAYER_credits -= total_price;
					// Cargo-class purchases are always stored with type "Trade Good", whatever
					// type the database lists.
					string cargoClass = "Cargo";
					string cargoType = "Trade Good";
					string cargoName = GLOBAL_VARS.DB_MODULE_name[module_id] as string;
					float cargoPrice = Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[module_id]);
					float cargoAmount = UnityBuiltins.parseFloat(number_to_buy);
					string cargoDesc = GLOBAL_VARS.DB_MODULE_desc[module_id] as string;
					int cargoSprite = Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[module_id]);
					GLOBAL_VARS.getCargoItem(cargoClass, cargoType, cargoName, cargoPrice, cargoAmount, cargoDesc, cargoSprite);
				}
			}
			else
			if ((GLOBAL_VARS.DB_MODULE_class[module_id] as string) == "Utility")
			{
				if (GLOBAL_VARS.SHIP_cargo_space_free >= UnityBuiltins.parseFloat(number_to_buy))
				{
					if (GLOBAL_MUSIC.sound_fx_state) credits_sound.Play();
					GLOBAL_VARS.PLAYER_credits -= total_price;
					string cargoClass = "Utility";
					// Utility purchases keep their type from the database.
					string cargoType = GLOBAL_VARS.DB_MODULE_type[module_id] as string;
					string cargoName = GLOBAL_VARS.DB_MODULE_name[module_id] as string;
					float cargoPrice = Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[module_id]);
					float cargoAmount = UnityBuiltins.parseFloat(number_to_buy);
					string cargoDesc = GLOBAL_VARS.DB_MODULE_desc[module_id] as string;
					int cargoSprite = Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[module_id]);
					GLOBAL_VARS.getCargoItem(cargoClass, cargoType, cargoName, cargoPrice, cargoAmount, cargoDesc, cargoSprite);
				}
			}
			else
			{
				if (GLOBAL_MUSIC.sound_fx_state) credits_sound.Play();
				// A module purchase is charged one unit at the station price, then recorded in the
				// ship's parallel MODULE_ arrays.
				GLOBAL_VARS.PLAYER_credits -= tempPrice;
				// The MODULE_ arrays are indexed together, so every one of them must receive
				// exactly one push per module to keep the entries aligned. A new module starts
				// uninstalled and switched off, with no live prefab, zero charge and zero ammo.
				GLOBAL_VARS.MODULE_id.Push(module_id);
				GLOBAL_VARS.MODULE_type.Push(GLOBAL_VARS.DB_MODULE_type[module_id]);
				GLOBAL_VARS.MODULE_class.Push(GLOBAL_VARS.DB_MODULE_class[module_id]);
				GLOBAL_VARS.MODULE_name.Push(GLOBAL_VARS.DB_MODULE_name[module_id]);
				GLOBAL_VARS.MODULE_sprite.Push(GLOBAL_VARS.DB_MODULE_sprite[module_id]);
				GLOBAL_VARS.MODULE_installed.Push(false);
				GLOBAL_VARS.MODULE_state.Push(false);
				GLOBAL_VARS.MODULE_prefab_is_live.Push(false);
				GLOBAL_VARS.MODULE_energy_use.Push(GLOBAL_VARS.DB_MODULE_energy_use[module_id]);
				GLOBAL_VARS.MODULE_strength.Push(GLOBAL_VARS.DB_MODULE_strength[module_id]);
				GLOBAL_VARS.MODULE_special.Push(GLOBAL_VARS.DB_MODULE_special[module_id]);
				GLOBAL_VARS.MODULE_price.Push(GLOBAL_VARS.DB_MODULE_price[module_id]);
				GLOBAL_VARS.MODULE_desc.Push(GLOBAL_VARS.DB_MODULE_desc[module_id]);
				// The cast makes the charge array receive a float value.
				GLOBAL_VARS.MODULE_charge.Push((float)0);
				GLOBAL_VARS.MODULE_ammo.Push(0);
				// Only module purchases close the buy view.
				buy_mode = false;
			}
		}
		else
		if (sell_mode)
		{
			float sellPrice = 0;
			// part_id is the same id as module_id.
			int part_id = module_id;
			int mod_list_index = 0;
			itemString = string.Empty;
			string itemString2 = string.Empty;
			GUI.DrawTexture(new Rect(310, 40, 600, 464), ship_buysell_box);
			alpha_color = GUI.color;
			alpha_color.a = 0.1f;
			GUI.color = alpha_color;
			GUI.DrawTexture(new Rect(300, 0, 550, 500), sprites[Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[module_id])], ScaleMode.ScaleAndCrop, true);
			alpha_color = GUI.color;
			alpha_color.a = 1;
			GUI.color = alpha_color;
			// Trade Goods sell at the station price, rounded but not truncated. Every other type
			// sells for half its base price whatever the station, so a base price of 300 sells for
			// 150.
			if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good") sellPrice = roundDecimal(Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[module_id]) * Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id])); else sellPrice = Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[module_id]) / 2;
			// These captions are the same as in the buy view. Only the Modulator caption is worded
			// differently.
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Mining Laser")
			{
				itemString = "Laser Strength (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Beam Weapon")
			{
				itemString = "Damage Factor (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Projectile Weapon")
			{
				itemString = "Base Strength (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Missile Launcher")
			{
				itemString = "Launch Velocity (Per Cycle): ";
				itemString2 = "Rate of Fire: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Shield Booster")
			{
				itemString = "Boost Factor (Per Cycle): ";
				itemString2 = "Rate of Boost: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Booster")
			{
				itemString = "Max Speed Multipler: x";
				itemString2 = "Energy Use: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Engine")
			{
				itemString = "Max Speed:";
				itemString2 = "Fuel Burn (Per Cycle): ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Cargo")
			{
				itemString = "Max Cargo Capacity: ";
				itemString2 = "-Brake Modifier: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Fuel Tank")
			{
				itemString = "Max Fuel Capacity: ";
				itemString2 = "-Turn Modifier: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Target")
			{
				itemString = "Lock Range: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Energy")
			{
				itemString = "Max Energy Capacity: ";
				itemString2 = "Recharge Rate: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Shield")
			{
				itemString = "Max Shield Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Hull")
			{
				itemString = "Max Armor Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Trade Good")
			{
				itemString = "Weight: ";
				itemString2 = "Class: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Trade Good" && (GLOBAL_VARS.DB_MODULE_class[part_id] as string) == "Utility")
			{
				itemString = "+ Damage: ";
				itemString2 = "+ Range: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Utility")
			{
				itemString = "Strength Points: ";
				itemString2 = "Unused: ";
			}
			if ((GLOBAL_VARS.DB_MODULE_type[part_id] as string) == "Modulator")
			{
				itemString = "Modifier: +%";
				itemString2 = "Id: ";
			}
			GUI.DrawTexture(new Rect(323, 54, 100, 100), sprites[Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[part_id])]);
			GUI.DrawTexture(new Rect(323, 165, 34, 139), mo_icons);
			GUI.Label(new Rect(440, 53, 370, 50), "<color='#00FFFFff'><size='20'>" + GLOBAL_VARS.DB_MODULE_name[part_id] + "</size></color>", smallStyle);
			GUI.Label(new Rect(440, 80, 170, 40), "<size='12'><color='#999999ff'>Type: </color>" + GLOBAL_VARS.DB_MODULE_type[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(440, 100, 170, 40), "<size='12'><color='#999999ff'>Class: </color>" + GLOBAL_VARS.DB_MODULE_class[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(370, 165, 250, 40), "<size='12'><color='#999999ff'>Market Price: </color>" + Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[part_id]).ToString("C2") + "</size>", smallStyle);
			GUI.Label(new Rect(370, 200, 250, 40), "<size='12'><color='#999999ff'>Energy Use: </color>" + GLOBAL_VARS.DB_MODULE_energy_use[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(370, 235, 250, 40), "<size='12'><color='#999999ff'>" + itemString + "</color> " + GLOBAL_VARS.DB_MODULE_strength[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(370, 270, 250, 40), "<size='12'><color='#999999ff'>" + itemString2 + "</color> " + GLOBAL_VARS.DB_MODULE_special[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(610, 170, 250, 200), "<size='12'><color='#999999ff'> </color> \n" + GLOBAL_VARS.DB_MODULE_desc[part_id] + "</size>", smallStyle);
			GUI.Label(new Rect(630, 75, 250, 140), "<size='12'><color='#999999ff'>Station Price:</color></size>\n<size='21'><color='#66FF99ff'>" + sellPrice.ToString("C2") + "</color></size>", smallStyle);
			// The owned count is taken the same way as in the buy view. It sets the upper end of
			// the quantity slider and the limit checked on SELL.
			if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Utility" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Ammo") number_owned = GLOBAL_VARS.hasCargo(module_id); else number_owned = GLOBAL_VARS.hasModule(module_id);
			GUI.Label(new Rect(440, 125, 340, 200), "On Hand: " + number_owned, smallStyle);
			if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Utility" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Ammo")
			{
				GUI.Label(new Rect(380, 325, 180, 40), "<color='#999999ff'>Quantity Options:</color>", smallStyle);
				if (GUI.Button(new Rect(350, 350, 50, 40), "1")) number_to_sell = "1";
				if (GUI.Button(new Rect(400, 350, 50, 40), "50")) number_to_sell = "50";
				if (GUI.Button(new Rect(450, 350, 50, 40), "100")) number_to_sell = "100";
				if (GUI.Button(new Rect(500, 350, 50, 40), "MAX")) number_to_sell = "MAX";
				// MAX sells the whole owned count.
				if (number_to_sell == "MAX") number_to_sell = number_owned.ToString();
				string number_max = number_owned.ToString();
				GUI.Label(new Rect(670, 305, 180, 40), "<color='#999999ff'>Quantity to SELL:</color>", smallStyle);
				int quantity = UnityBuiltins.parseInt(number_to_sell);
				// The slider runs from 1 to the owned count. When nothing is owned, the range 1..0
				// is passed as it stands.
				quantity = (int)GUI.HorizontalSlider(new Rect(640, 325, 200, 40), quantity, 1, UnityBuiltins.parseInt(number_max));
				number_to_sell = quantity.ToString();
				number_to_sell = GUI.TextField(new Rect(640, 350, 200, 40), number_to_sell, 10);
				number_to_sell = floatOnlyTextField(number_to_sell);
				// Only an empty field is reset to "1" here. Unlike the buy view, values below 1
				// are not raised.
				if (number_to_sell.Length < 1) number_to_sell = "1";
				total_price = UnityBuiltins.parseFloat(number_to_sell) * sellPrice;
				GUI.Label(new Rect(640, 390, 340, 200), "<size='12'>" + number_to_sell + " x " + sellPrice.ToString("C2") + " = <color='#66FF99ff'>" + total_price.ToString("C2") + "</color></size>", smallStyle);
			}
			else
			{
				number_to_sell = "1";
				total_price = sellPrice;
			}
			if (GUI.Button(new Rect(350, 440, 200, 40), "<color='#FF0000ff'>CANCEL</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				sell_mode = false;
			}
			// SELL acts only when the requested count does not exceed the owned count read earlier
			// in this call.
			if (GUI.Button(new Rect(640, 440, 200, 40), "<color='#66FF99ff'>SELL</color>") && UnityBuiltins.parseInt(number_to_sell) <= number_owned)
			{
				if (GLOBAL_MUSIC.sound_fx_state) credits_sound.Play();
				if ((GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Trade Good" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Utility" || (GLOBAL_VARS.DB_MODULE_type[module_id] as string) == "Ammo")
				{
					// Holdings are checked again before paying. reduceCargo is called with the tag
					// "Module" and the requested count.
					if (GLOBAL_VARS.hasCargo(module_id) >= UnityBuiltins.parseInt(number_to_sell))
					{
						GLOBAL_VARS.PLAYER_credits += total_price;
						GLOBAL_VARS.reduceCargo(module_id, "Module", UnityBuiltins.parseInt(number_to_sell));
					}
					// The sell view closes once no units of this cargo remain, and stays open
					// otherwise.
					if (GLOBAL_VARS.hasCargo(module_id) == 0) sell_mode = false;
				}
				else
				{
					// A module is sold one at a time for sellPrice. The entry to remove is the
					// first one in MODULE_name whose name matches the database name.
					GLOBAL_VARS.PLAYER_credits += sellPrice;
					for (int i2 = 0; i2 < GLOBAL_VARS.MODULE_name.length; i2++)
					{
						if ((GLOBAL_VARS.MODULE_name[i2] as string) == (GLOBAL_VARS.DB_MODULE_name[module_id] as string))
						{
							mod_list_index = i2;
							break;
						}
					}
					GLOBAL_VARS.reduceModule(mod_list_index);
					// Stats are refreshed after removal so that the next frame shows the changed
					// ship values.
					GLOBAL_VARS.updateShipStats();
					// The sell view stays open while another copy of the module remains.
					if (GLOBAL_VARS.hasModule(module_id) == 0) sell_mode = false;
				}
			}
		}
		// GUI.tooltip holds the item id of the list row under the pointer. It is handled last so
		// that databaseToolTip draws on top of the window.
		if (!string.IsNullOrEmpty(GUI.tooltip))
		{
			databaseToolTip(GUI.tooltip);
		}
	}
}
