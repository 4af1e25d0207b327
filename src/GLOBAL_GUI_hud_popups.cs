/*
 * Draws the ship HUD's immediate-mode popups: tooltips for a hovered module or cargo item, a lab
 * recipe preview, a queued notification box and a warp-route panel. It also holds helpers that
 * swap two module slots, toggle fullscreen and round to tenths. Everything reads and writes the
 * static GLOBAL_VARS parallel arrays, where one index selects the same item in every MODULE_* or
 * CARGO_* array, so those arrays must stay aligned. The drawing methods make Unity GUI calls and
 * so only work inside an OnGUI pass. popUpBox and warpList also change shared state on clicks, and
 * warpList feeds popUpBox by pushing onto the three PU_ queues that popUpBox removes from.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_GUI : MonoBehaviour 
{

	/// <summary>
	/// Draws a mouse-following tooltip for module index id, choosing two row captions by module
	/// type and filling them with MODULE_strength and MODULE_special.
	/// </summary>
	public virtual void shipHudModuleToolTip (string id) 
	{
		// The string id is converted to the index used in every MODULE_* array lookup below.
		int mid = UnityBuiltins.parseInt(id);

		string name = "";
		string strength = "";
		object moduleType = GLOBAL_VARS.MODULE_type[mid];

		// The arrays hold untyped objects, so the comparison goes through the Boo runtime. A type
		// outside this list leaves both captions empty, so their rows show only the bare value.
		bool isMiningLaser = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Mining Laser"));
		if (isMiningLaser)
		{
			name = ("Laser Strength : ");
			strength = ("Rate of Fire: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isBeamWeapon = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Beam Weapon"));
		if (isBeamWeapon)
		{
			name = ("Damage Factor : ");
			strength = ("Rate of Fire: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isProjectileWeapon = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Projectile Weapon"));
		if (isProjectileWeapon)
		{
			name = ("Base Strength : ");
			strength = ("Rate of Fire: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isMissileLauncher = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Missile Launcher"));
		if (isMissileLauncher)
		{
			name = ("# Missiles : ");
			strength = ("Rate of Fire: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isShieldBooster = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Shield Booster"));
		if (isShieldBooster)
		{
			name = ("Boost Factor : ");
			strength = ("Rate of Boost: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isBooster = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Booster"));
		if (isBooster)
		{
			name = ("Max Speed x: ");
			strength = ("Energy Use: ");
		}

		moduleType = GLOBAL_VARS.MODULE_type[mid];

		bool isUtility = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleType, ("Utility"));
		if (isUtility)
		{
			name = ("Strength Points: ");
			strength = ("Unused: ");
		}


		// Only the x position follows the mouse. The box is centred on it by subtracting 95, half
		// of the 190 px width, so mouseX 400 gives a box from 305 to 495.
		float mouseX = Input.mousePosition.x;

		// The vertical placement is fixed from the screen bottom: a 720 px high screen puts the
		// box top at 720-105-125 = 490.
		GUI.DrawTexture(new Rect(mouseX-95, (Screen.height-105)-125, 190,123), ship_hud_tooltip);

		GUI.DrawTexture(new Rect(mouseX-89, (Screen.height-105)-95, 50,50), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[mid])]);
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-80, (Screen.height-110)-119, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", ("<color='#00FFFFff'><size='11'><b>"), GLOBAL_VARS.MODULE_name[mid]), ("</b></size></color>"))
			
		}), typeof(MonoBehaviour));
		// pos is special minus charge, the time left before the module is active. With special 3
		// and charge 1.2, pos is 1.8. A charge above special would make pos negative, so it is
		// clamped to 0 just below.
		object pos = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", GLOBAL_VARS.MODULE_special[mid], GLOBAL_VARS.MODULE_charge[mid]);
		bool isNegative = Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", pos, (0)));
		if (isNegative)
		{
			pos=0;
		}

		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-35, (Screen.height-110)-94, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", ("<size='10'><color='#999999ff'>Type: </color><b>"), GLOBAL_VARS.MODULE_type[mid]), ("</b></size>"))
			
		}), typeof(MonoBehaviour));
		// A positive pos shows a countdown rounded to tenths by roundDecimal, and zero shows
		// Ready. The unbox to float is only reached on the positive branch, never after the clamp
		// sets pos to an int 0.
		bool isCharging = Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", pos, (0)));
		if (isCharging)
		{
			GUI.Label(new Rect(mouseX-35,((Screen.height-110)-15)-69,190,123), "<size='10'><color='#999999ff'>Active in : </color><b>" + roundDecimal(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(pos)) + "</b> (Sec)</size>"); 
		}
		else
		{
			GUI.Label(new Rect(mouseX-35,((Screen.height-110)-15)-69,190,123), (("<size='10'><b><color='#00FF00ff'>Ready</color></b></size>"))); 
		}

		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-35, (Screen.height-110)-74, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", ("<size='10'><color='#999999ff'>Energy Use: </color><b>"), GLOBAL_VARS.MODULE_energy_use[mid]), ("</b></size>"))
			
		}), typeof(MonoBehaviour));
		// The first type-specific caption labels MODULE_strength.
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-35, (Screen.height-110)-64, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(("<size='10'><color='#999999ff'>"), name), ("</color><b>")), GLOBAL_VARS.MODULE_strength[mid]), ("</b></size>"))
			
		}), typeof(MonoBehaviour));
		// The second type-specific caption labels MODULE_special, the same value the countdown
		// above subtracts from.
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-35, (Screen.height-110)-54, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(("<size='10'><color='#999999ff'>"), strength), ("</color><b>")), GLOBAL_VARS.MODULE_special[mid]), ("</b></size>"))
			
		}), typeof(MonoBehaviour));
	}

	public virtual void shipHudTargetPirateToolTip (string id)
	{
	}

	/// <summary>
	/// Draws the cargo tooltip for CARGO index id in the same frame and layout as the module
	/// tooltip, adding a hint line for the four drone items.
	/// </summary>
	public virtual void shipHudCargoToolTip (string id) 
	{
		int mid = UnityBuiltins.parseInt(id);
		string qty = null;
		object name = GLOBAL_VARS.CARGO_name[mid];
		// Each later check runs only while no earlier name matched, so isDrone ends true if any of
		// the four names matches.
		bool isDrone = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(name, ("Autogun Drone"));
		if(!isDrone)
		{
		isDrone = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(name, ("Heavy Drone"));
		}
		if(!isDrone)
		{
		isDrone = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(name, ("Mining Drone"));
		}
		if(!isDrone)
		{
		isDrone = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(name, ("Support Drone"));
		}
		if (isDrone)
		{
			object label = "(" + GLOBAL_VARS.CARGO_qty[mid] + ") " + name + "<color='#00FFFFff'> \n(RIGHT CLICK + MAX) </color>";
			// The concatenation yields an object, so it is cast, or coerced by the Boo runtime, to
			// a string before use.
			qty = ((label is string) ? ((string)label) : ((string)Boo.Lang.Runtime.RuntimeServices.Coerce(label, typeof(string))));
		}
		else
		{
			object label = "(" + GLOBAL_VARS.CARGO_qty[mid] + ") " + name;
			qty = ((label is string) ? ((string)label) : ((string)Boo.Lang.Runtime.RuntimeServices.Coerce(label, typeof(string))));
		}
		float mouseX = Input.mousePosition.x;
		GUI.DrawTexture(new Rect(mouseX-95, (Screen.height-105)-125, 190,123), ship_hud_tooltip);

		GUI.DrawTexture(new Rect(mouseX-89, (Screen.height-105)-95, 50,50), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[mid])]);
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-80, (Screen.height-110)-119, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", ("<color='#00FFFFff'><size='11'><b>"), GLOBAL_VARS.CARGO_name[mid]), ("</b></size></color>"))
			
		}), typeof(MonoBehaviour));
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(mouseX-35, (Screen.height-110)-94, 190,123), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", ("<size='15'><color='#999999ff'>Qty: </color><b>"), GLOBAL_VARS.CARGO_qty[mid]), ("</b></size>"))
			
		}), typeof(MonoBehaviour));
		// The quantity and name appear again here in a narrow 120x40 label, below the larger Qty
		// row.
		GUI.Label(new Rect(mouseX-35, ((Screen.height-110)-25)-50,120,40), "<size='10'><color='#00FFFFff'></color>" + qty + "</size>");
	}

	/// <summary>
	/// Draws a fixed-position preview of lab recipe id from a colon-separated DB_LAB_recipe entry
	/// that needs at least seven fields. Odd fields 1, 3 and 5 are sprite indices, fields 0, 2 and
	/// 4 form the bottom text, and field 6 is the heading. For example "a:12:b:30:c:7:text" draws
	/// sprites 12, 30 and 7 and the text "(a) + b + c".
	/// </summary>
	public virtual void recipeToolTip (string id) 
	{
		int recipeId = UnityBuiltins.parseInt(id);
		object recipe = GLOBAL_VARS.DB_LAB_recipe[recipeId];
		// The recipe is an untyped object, so Split is called dynamically, and (":")[0] passes the
		// single char ':' as the separator.
		object splitResult = UnityRuntimeServices.Invoke(recipe, "Split", (new object[] {
			(":")[0]}), typeof(MonoBehaviour));
		string[] split = splitResult is string[] ? (string[])splitResult : (string[])Boo.Lang.Runtime.RuntimeServices.Coerce(splitResult, typeof(string[]));

		Texture2D texture_add = module_btn;
		Texture2D texture_plus = sprites[UnityBuiltins.parseInt(split[1])];
		
		Texture2D texture1_add = module_btn;
		Texture2D texture1_plus = sprites[UnityBuiltins.parseInt(split[3])];
		
		Texture2D texture2_add = module_btn;
		Texture2D texture2_plus = sprites[UnityBuiltins.parseInt(split[5])];
		
		GUI.Label(new Rect(45, 410, 300, 20), "<size='10'><color='#FFFFFFff'>" + split[6] + "</color></size>");
		
		// Each slot draws the module_btn frame and then the ingredient sprite into the same rect.
		// The later draw lands on top, so swapping the order would hide the sprite.
		GUI.DrawTexture( new Rect(45, 430, 50, 50), texture_add);
		GUI.DrawTexture( new Rect(45, 430, 50, 50), texture_plus);
		
		GUI.DrawTexture( new Rect(105, 430, 50, 50), texture1_add);
		GUI.DrawTexture( new Rect(105, 430, 50, 50), texture1_plus);
		
		GUI.DrawTexture( new Rect(165, 430, 50, 50), texture2_add);
		GUI.DrawTexture( new Rect(165, 430, 50, 50), texture2_plus);
		
		GUI.Label(new Rect(45, 480, 300, 20), "<size='10'><color='#FFFFFFff'>(" + split[0] + ") + " + split[2] + " + " + split[4] + "</color></size>");
	}

	/// <summary>
	/// Draws one notification that slides up into place, with click-to-dismiss on the whole box, a
	/// close button and, when more are queued, a Close All button.
	/// </summary>
	public virtual void popUpBox (string title, string desc, int sprite) 
	{
		// The resting y position sits 290 px above the bottom, or 225 px above it in the station
		// scene.
		int pu_slide = Screen.height-290;
		// countdown is the last index of the title queue. Each dismissal removes that index from
		// all three PU_ lists together so titles, texts and sprites stay paired.
		int countdown = GLOBAL_VARS.PU_pop_up_box_title.length - 1;

		// With notifications off, nothing is drawn and no click can dismiss or clear the queue.
		if (GLOBAL_VARS.GAME_notifications_on) 
		{
			
			if (Application.loadedLevelName == "station")
			{ pu_slide = Screen.height-225; }

			// Tween Settings
			if (pop_up_box_slide <= pu_slide) 
			{ pop_up_box_slide = pu_slide; } else
			{ pop_up_box_slide = (int)(pop_up_box_slide-(pop_up_box_slide*0.015f)); }

			// This borderless, empty-text button covers the box so a click anywhere on it
			// dismisses the entry. The popup texture drawn after it is painted over it.
			if (GUI.Button(new Rect(Screen.width/2-230, pop_up_box_slide+25, 470,155), "")) 
			{ 
				GLOBAL_VARS.PU_pop_up_box_title.RemoveAt(countdown);
				GLOBAL_VARS.PU_pop_up_box_desc.RemoveAt(countdown);
				GLOBAL_VARS.PU_pop_up_box_sprite.RemoveAt(countdown);
				pop_up_box = false;
				if (GLOBAL_MUSIC.sound_fx_state) { beep_click_sound.Play(); }

			}

			// Each call moves pop_up_box_slide 1.5% closer to zero until it reaches the resting y,
			// then pins it there. From 800 toward 430, the next value is (int)(800-12) = 788, with
			// the int cast truncating.
			GUI.DrawTexture(new Rect(Screen.width/2-235, pop_up_box_slide+0, 483,180), ship_hud_popup);
			GUI.DrawTexture(new Rect(Screen.width/2-215, pop_up_box_slide+42, 80,100), sprites[sprite]);

			// Close All appears only with two or more queued entries, and its caption shows the
			// count. It empties all three lists at once.
			if (GLOBAL_VARS.PU_pop_up_box_title.length > 1)
			{
				if (GUI.Button(new Rect(Screen.width/2+113, pop_up_box_slide+2, 100,24), "Close All ("+GLOBAL_VARS.PU_pop_up_box_title.length+")")) 
				{ 
					GLOBAL_VARS.PU_pop_up_box_title.Clear();
					GLOBAL_VARS.PU_pop_up_box_desc.Clear();
					GLOBAL_VARS.PU_pop_up_box_sprite.Clear();

				}
			}

			if (GUI.Button(new Rect(Screen.width/2+216, pop_up_box_slide+2, 25,24), close_btn)) 
			{ 
				GLOBAL_VARS.PU_pop_up_box_title.RemoveAt(countdown);
				GLOBAL_VARS.PU_pop_up_box_desc.RemoveAt(countdown);
				GLOBAL_VARS.PU_pop_up_box_sprite.RemoveAt(countdown);
				pop_up_box = false;
				if (GLOBAL_MUSIC.sound_fx_state) { beep_click_sound.Play(); }	
			}
			
			// The title is forced to upper case and drawn on the popup's top bar.
			GUI.Label(new Rect(Screen.width/2-215, pop_up_box_slide+3, 480,32), "<size='14'><color='#00FFFFff'><b>" + title.ToUpper() + "</b></color></size>");
			GUI.Label(new Rect(this.screen_width/2-110,pop_up_box_slide+40,322,150), "<size='13'><color='#FFFFFFff'>" + desc + "</color></size>");
		}

	}

	/// <summary>
	/// Shows the remaining warp route, drives the autowarp toggle and targeting, and handles
	/// arrival. PLAYER_warp_chain is a comma-separated list of map ids whose first entry is the
	/// next hop.
	/// </summary>
	public virtual void warpList() 
	{
		string[] WARP_PLAYER_CHAIN = GLOBAL_VARS.PLAYER_warp_chain.Split(',');
		int count = 0;
		// When the player is already in the first listed map, that hop is dropped by rebuilding
		// the chain from entries 1 onward. Chain "3,7,9" in map 3 becomes "7,9".
		if (GLOBAL_VARS.PLAYER_map_id == UnityBuiltins.parseInt(WARP_PLAYER_CHAIN[0]))
		{
			string old_chain = string.Empty;
			foreach (string warpgate_id in WARP_PLAYER_CHAIN) {
				if (count > 0)
				{ 
					if (old_chain!=string.Empty){ old_chain = old_chain+",";}
					old_chain = old_chain+warpgate_id;
				}
				count++;
			}
			
			GLOBAL_VARS.PLAYER_warp_chain = old_chain;
			// If the rebuilt chain is empty, the array keeps the old single entry for this call.
			// Chain "9" in map 9 still lists one warp to 9 in this frame, and the empty-chain
			// block at the end then handles arrival.
			if (GLOBAL_VARS.PLAYER_warp_chain != string.Empty) { WARP_PLAYER_CHAIN = GLOBAL_VARS.PLAYER_warp_chain.Split(','); }
		}
		// WARP_TOTAL is simply the number of hops still in the array.
		int WARP_TOTAL = UnityBuiltins.parseInt(WARP_PLAYER_CHAIN.Length);
		
		int WARP_FINAL_DESTINATION=0;
		if (WARP_PLAYER_CHAIN != null) { WARP_FINAL_DESTINATION = UnityBuiltins.parseInt(WARP_PLAYER_CHAIN[WARP_PLAYER_CHAIN.Length-1]); }
		// count becomes the row counter. Starting at 4 and incrementing before each draw, the
		// first hop row lands at y = 5*16+11 = 91.
		count=4;
		UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
			new Rect(55, 35+10, 250,50), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(("<size='12'><color='cyan'><b>Warp Route Information</b></color>\n<color='white'>Warps Remaining: "), WARP_TOTAL.ToString()), ("\nDestination: (")), WARP_FINAL_DESTINATION.ToString()), (") <b>")), GENERATOR.MAP_name[WARP_FINAL_DESTINATION]), ("</b></color></size>"))
			
		}), typeof(MonoBehaviour));
		foreach (string warpgate_id2 in WARP_PLAYER_CHAIN) {
			
			int ID = int.Parse(warpgate_id2);
			
			string color;

			
			// Hops whose map id is at or below STATS_Highest_boss_commander_destroyed are coloured
			// lime, and the rest white.
			if (GLOBAL_VARS.STATS_Highest_boss_commander_destroyed >= ID)
			{ color = "lime"; } else { color = "white"; }
			
			// A row is drawn only while the pre-increment y stays above Screen.height-320. On a
			// 720 px screen, count 24 passes (395 < 400), so at most 21 rows are drawn, the last
			// at y 411. Later hops are still counted in WARP_TOTAL.
			if (Screen.height-320 > (count*16)+11)
			{
				count++;
				UnityRuntimeServices.Invoke(typeof(GUI), "Label", (new object[] {
					new Rect(55, (count*16)+11, 120,20), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(("<size='12'><color='#FFFFFFff'><b>("), ID), (")</b></color><color='")), color), ("'> ")), GENERATOR.MAP_name[ID]), (("</color></size>")))
					
				}), typeof(MonoBehaviour));
			}
		}
		count++;
		
		if (GLOBAL_VARS.PLAYER_autowarp_on)
		{
			
			if (GUI.Button(new Rect(3,45+3,45,45), warp_route_btn_on)) 
			{
				GLOBAL_VARS.PLAYER_autowarp_on = false;
				if (GLOBAL_MUSIC.sound_fx_state) { mouse_click_sound.Play(); }
				
			}
			
			// Unity's bool conversion treats null or destroyed objects as false, so the search
			// runs whenever either target is gone.
			if (!GLOBAL_VARS.TARGET || !warpgate_target)
			{
				GameObject[] all_warps = null;
				// The tagged warpgates are scanned for the one whose map id equals the next hop.
				// The first match becomes the target at full speed with autorange and autowarp on,
				// and break stops the scan there.
				all_warps = GameObject.FindGameObjectsWithTag("WARPGATE");
				foreach(GameObject warp_list in all_warps)
				{
					// Check warpgates and target warpgate in map.
					int temp_id = ((SCRIPT_warpgate)warp_list.GetComponent(typeof(SCRIPT_warpgate))).WARPGATE_map_id;

					if (temp_id == UnityBuiltins.parseInt(WARP_PLAYER_CHAIN[0]))
					{
						if (GLOBAL_MUSIC.sound_fx_state) { mouse_click_sound.Play(); }
						GLOBAL_VARS.targetAll("WARPGATE", string.Empty);
						GLOBAL_VARS.TARGET = warp_list;
						GLOBAL_VARS.TARGET_id = ((SCRIPT_warpgate)warp_list.GetComponent(typeof(SCRIPT_warpgate))).WARPGATE_id;
						GLOBAL_VARS.TARGET_sprite = ((SCRIPT_warpgate)warp_list.GetComponent(typeof(SCRIPT_warpgate))).WARPGATE_sprite;
						GLOBAL_VARS.TARGET_name = ((SCRIPT_warpgate)warp_list.GetComponent(typeof(SCRIPT_warpgate))).WARPGATE_name;
						GLOBAL_VARS.TARGET_type = "Warp Gate";
						
						GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
						warpgate_target = warp_list;
						GLOBAL_VARS.SHIP_autorange = true;
						GLOBAL_VARS.SHIP_autowarp = true;
						break;
					}
				}
			}
			
		}
		else
		{
			if (GUI.Button(new Rect(3,45+3,45,45), warp_route_btn_off)) 
			{  
				if (GLOBAL_MUSIC.sound_fx_state) { mouse_click_sound.Play(); }
				GLOBAL_VARS.PLAYER_autowarp_on=true;
			}
			// Clearing warpgate_target while autowarp is off forces a fresh warpgate search once
			// it is switched back on.
			warpgate_target = null;
		}
		
		if (GUI.Button(new Rect(3,90+5,45,18), "<size='10'><b>Clear</b></size>"))
		{
			if (GLOBAL_MUSIC.sound_fx_state) { mouse_click_sound.Play(); }
			// Clear empties the chain, so the empty-chain block below runs in this same call and
			// also queues the arrival notice.
			GLOBAL_VARS.PLAYER_warp_chain = string.Empty;
			
		}
		
		// An empty chain, whether from arriving or from Clear, resets every TARGET field, queues
		// the arrival popup for popUpBox and switches autowarp off.
		if (GLOBAL_VARS.PLAYER_warp_chain == string.Empty)
		{
			GLOBAL_VARS.TARGET=null;
			GLOBAL_VARS.TARGET_name = "None";
			GLOBAL_VARS.TARGET_type = "None";
			GLOBAL_VARS.TARGET_id = 0;
			GLOBAL_VARS.TARGET_sprite = 0;
			GLOBAL_VARS.TARGET_auto_target = false;

			GLOBAL_VARS.PU_pop_up_box_title.Push("Destination has been reached.");
			GLOBAL_VARS.PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have safely arrived in " + GLOBAL_VARS.PLAYER_map_name + ". It is highly recommended that you dock your ship for refueling and repairs.</size></color>");
			GLOBAL_VARS.PU_pop_up_box_sprite.Push(104);


			GLOBAL_VARS.PLAYER_autowarp_on = false;
			warpgate_target = null;
		}
	}

	/// <summary>
	/// Swaps every field of module slot mid with the next installed, named slot of class type,
	/// searching forward from mid+1 and then wrapping to 0..mid-1. With matches at slots 4 and 0
	/// and mid 2, slot 4 is chosen. When no match exists, swapTo stays -1 and nothing changes.
	/// </summary>
	public static void moveModuleSlot (int mid, int slot, string type) 
	{
		// All fifteen fields of mid are snapshotted first, because the slot is overwritten before
		// its old values are written into swapTo.
		object moduleId = GLOBAL_VARS.MODULE_id[mid];
		object moduleType = GLOBAL_VARS.MODULE_type[mid];
		object moduleClass = GLOBAL_VARS.MODULE_class[mid];
		object moduleName = GLOBAL_VARS.MODULE_name[mid];
		object moduleSprite = GLOBAL_VARS.MODULE_sprite[mid];
		object moduleState = GLOBAL_VARS.MODULE_state[mid];
		object moduleInstalled = GLOBAL_VARS.MODULE_installed[mid];
		object modulePrefabIsLive = GLOBAL_VARS.MODULE_prefab_is_live[mid];
		object moduleEnergyUse = GLOBAL_VARS.MODULE_energy_use[mid];
		object moduleStrength = GLOBAL_VARS.MODULE_strength[mid];
		object moduleSpecial = GLOBAL_VARS.MODULE_special[mid];
		object modulePrice = GLOBAL_VARS.MODULE_price[mid];
		object moduleDesc = GLOBAL_VARS.MODULE_desc[mid];
		object moduleCharge = GLOBAL_VARS.MODULE_charge[mid];
		object moduleAmmo = GLOBAL_VARS.MODULE_ammo[mid];
		// swapTo starts at 0, so when mid has no name the search is skipped and slot 0 becomes the
		// candidate, subject only to the empty-string checks below.
		int swapTo = 0;
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(moduleName))
		{
			swapTo = -1;
			int i1 = mid+1;
			while (i1 < GLOBAL_VARS.MODULE_id.length)
			{
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[i1], null)
					&& Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[i1], type)
					&& Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[i1]))
				{
					swapTo = i1;
					break;
				}
				i1++;
			}
			if (swapTo < 0)
			{
				for (int i = 0;i < mid;i++)
				{
					if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[i], null)
						&& Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[i], type)
						&& Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[i]))
					{
						swapTo = i;
						break;
					}
				}
			}
		}
		// Every MODULE_* array must be swapped here, since a new per-module array left out would
		// drift out of line with the others.
		if (swapTo >= 0 && swapTo < GLOBAL_VARS.MODULE_name.length
			&& !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[swapTo], string.Empty)
			&& !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(moduleName, string.Empty))
		{
			GLOBAL_VARS.MODULE_id[mid] = GLOBAL_VARS.MODULE_id[swapTo];
			GLOBAL_VARS.MODULE_type[mid] = GLOBAL_VARS.MODULE_type[swapTo];
			GLOBAL_VARS.MODULE_class[mid] = GLOBAL_VARS.MODULE_class[swapTo];
			GLOBAL_VARS.MODULE_name[mid] = GLOBAL_VARS.MODULE_name[swapTo];
			GLOBAL_VARS.MODULE_sprite[mid] = GLOBAL_VARS.MODULE_sprite[swapTo];
			GLOBAL_VARS.MODULE_state[mid] = GLOBAL_VARS.MODULE_state[swapTo];
			GLOBAL_VARS.MODULE_installed[mid] = GLOBAL_VARS.MODULE_installed[swapTo];
			GLOBAL_VARS.MODULE_prefab_is_live[mid] = GLOBAL_VARS.MODULE_prefab_is_live[swapTo];
			GLOBAL_VARS.MODULE_energy_use[mid] = GLOBAL_VARS.MODULE_energy_use[swapTo];
			GLOBAL_VARS.MODULE_strength[mid] = GLOBAL_VARS.MODULE_strength[swapTo];
			GLOBAL_VARS.MODULE_special[mid] = GLOBAL_VARS.MODULE_special[swapTo];
			GLOBAL_VARS.MODULE_price[mid] = GLOBAL_VARS.MODULE_price[swapTo];
			GLOBAL_VARS.MODULE_desc[mid] = GLOBAL_VARS.MODULE_desc[swapTo];
			GLOBAL_VARS.MODULE_charge[mid] = GLOBAL_VARS.MODULE_charge[swapTo];
			GLOBAL_VARS.MODULE_ammo[mid] = GLOBAL_VARS.MODULE_ammo[swapTo];
			GLOBAL_VARS.MODULE_id[swapTo] = moduleId;
			GLOBAL_VARS.MODULE_type[swapTo] = moduleType;
			GLOBAL_VARS.MODULE_class[swapTo] = moduleClass;
			GLOBAL_VARS.MODULE_name[swapTo] = moduleName;
			GLOBAL_VARS.MODULE_sprite[swapTo] = moduleSprite;
			GLOBAL_VARS.MODULE_state[swapTo] = moduleState;
			GLOBAL_VARS.MODULE_installed[swapTo] = moduleInstalled;
			GLOBAL_VARS.MODULE_prefab_is_live[swapTo] = modulePrefabIsLive;
			GLOBAL_VARS.MODULE_energy_use[swapTo] = moduleEnergyUse;
			GLOBAL_VARS.MODULE_strength[swapTo] = moduleStrength;
			GLOBAL_VARS.MODULE_special[swapTo] = moduleSpecial;
			GLOBAL_VARS.MODULE_price[swapTo] = modulePrice;
			GLOBAL_VARS.MODULE_desc[swapTo] = moduleDesc;
			GLOBAL_VARS.MODULE_charge[swapTo] = moduleCharge;
			GLOBAL_VARS.MODULE_ammo[swapTo] = moduleAmmo;
		}
	}

	/// <summary>
	/// Switches from fullscreen to a 900x650 window, or from windowed to fullscreen at the
	/// monitor's current resolution, playing a click sound first when effects are on.
	/// </summary>
	public virtual void toggleFullscreen () 
	{
		if (GLOBAL_MUSIC.sound_fx_state) { beep_click_sound.Play(); }
		bool isFullScreen = Screen.fullScreen;
		if (isFullScreen) { Screen.SetResolution(900, 650, false); } else 
		{ Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true); }
		Screen.fullScreen = !Screen.fullScreen;
	}

	public static float roundDecimal (float number) 
	{
		// Rounds to one decimal place: 1.84 becomes 18.4, rounds to 18 and returns 1.8.
		// Mathf.Round sends exact halves to the even integer, so 0.25 gives 0.2.
		return Mathf.Round(number*10)/10;
	}

}
