/*
 * Draws the game's immediate-mode interface on every OnGUI pass. The "station" level gets a menu
 * row that opens station windows; any other level gets the ship HUD when the player is alive and
 * has a ship. After that, windows draws whichever window flags are set in GLOBAL_VARS, the newest
 * queued pop-up is shown, and tooltips tagged "module:" or "cargo:" are routed to their drawers.
 * When gomode is non-empty, levelChange fades the screen before loading a level. Most state sits
 * in GLOBAL_VARS' parallel lists (CARGO_*, MODULE_*, DB_*), which share one index per item, and in
 * the static fields here, which Awake must fill before any sound plays.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

public partial class GLOBAL_GUI : MonoBehaviour
{
	//#####  SHARED (other classes read these as GLOBAL_GUI.X)  ####
	public static AudioSource beep_click_sound, mouse_click_sound, mouse_over_sound, txtreadout_sound;
	/// <summary>
	/// Applied as the alpha of GUI.color while shipWindow draws its info panel. It is reset to
	/// fully opaque before that window's buttons are drawn.
	/// </summary>
	public static float GUI_alpha = 1;
	/// <summary>
	/// One offset shared by both scroll views in shipWindow, the cargo list and the module stats.
	/// Switching between Cargo and Stats keeps whatever offset the other view left.
	/// </summary>
	public static Vector2 scrollpositionA;
	public static int cargo_move_qty, cargo_move_item_id = -1;
	/// <summary>
	/// Empty means no level change is pending. "Load Station" loads the "station" level; any other
	/// non-empty value, such as "Load Space" or "Load Warp", loads "game". Because the field is
	/// static, it survives a level load, so levelChange and Awake both clear it.
	/// </summary>
	public static string gomode;

	//#####  ART AND SOUNDS (set in the inspector)  ####
	public Texture2D[] sprites;
	public Texture2D black_box, close_btn, installed_module, market_item_box, mo_icons, mo_module2_box, mo_module_box, module_btn, blank_module, pilot_bg, ship_buysell_box, ship_config_bg, ship_hud_popup, ship_hud_tooltip, ship_icons, ship_item_box, ship_module_config, warp_route_btn_off, warp_route_btn_on;
	public AudioSource credits_sound, install_sound, uninstall_sound;

	//#####  WINDOWS' STATE  ####
	public int module_id, ship_id, new_id, eject_item_id = -1, eject_qty, hangar_move_item_id = -1, hangar_move_qty, lab_slot_1 = -1, lab_slot_2 = -1, lab_slot_3 = -1, scrollbar_length, tmp_numtb, pop_up_box_slide, screen_width;
	/// <summary>
	/// cargo_mode and config_mode pick which half of shipWindow is drawn. That method sets one of
	/// them when both are false and clears the other when one is drawn.
	/// </summary>
	public bool buy_mode, sell_mode, cargo_mode, config_mode, shipbuy_mode, skillbuy_mode, pop_up_box, buy_fuel, buy_repair, config;
	public string hangar_show = "All", job_show = "All", lab_show = "All", lab_slot_type_1 = "", lab_slot_type_2 = "", lab_slot_type_3 = "", show_mode, show_mode_txt, number_to_buy = "1", number_to_sell = "1", fuel_to_buy = "0", repairs_to_buy = "0", refinery_show = "Asteroid", refinery_show2 = "";
	public float number_owned, total_price, total_pay;
	public object showpage = 0;
	public Vector2 scrollpositionC, scrollpositionH, scrollpositionJ;
	public GameObject warpgate_target;

	/// <summary>
	/// Set in the inspector. Awake wraps each clip in its own AudioSource.
	/// </summary>
	public AudioClip beep_click_clip, mouse_click_clip, mouse_over_clip, txtreadout_clip, credits_clip, install_clip, uninstall_clip;
	/// <summary>
	/// Grows by 0.05 on each levelChange call while a transition is pending, so the screen turns
	/// black after about twenty OnGUI calls. OnGUI runs once per GUI event, which can be several
	/// times a frame, so the fade is not tied to frame count.
	/// </summary>
	public float fade_alpha;

	/**************************************************
	HUD: the ship's panels in space, the station's menu when docked, the open windows, the pop-ups
	and the fade of a level change (gomode "Load Station", "Load Space", "Load Warp").
	**************************************************/

	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		// Each call attaches a new AudioSource to this same GameObject. Every sound therefore has
		// its own source, and one sound playing does not cut another off.
		AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}

	/// <summary>
	/// Builds seven sources, and only the text readout one loops.
	/// </summary>
	public virtual void Awake()
	{
		beep_click_sound = AddAudio(beep_click_clip, false, false, 1);
		mouse_click_sound = AddAudio(mouse_click_clip, false, false, 1);
		mouse_over_sound = AddAudio(mouse_over_clip, false, false, 1);
		txtreadout_sound = AddAudio(txtreadout_clip, true, false, 1);
		credits_sound = AddAudio(credits_clip, false, false, 1);
		install_sound = AddAudio(install_clip, false, false, 1);
		uninstall_sound = AddAudio(uninstall_clip, false, false, 1);
		// The pop-up slide starts at the bottom edge of the screen, one full screen height down.
		pop_up_box_slide = Screen.height;
		// Static fields keep their values across level loads, so clearing this here starts each
		// scene with no transition pending.
		gomode = string.Empty;
	}

	/// <summary>
	/// The drawing order matters here. The HUD or menu comes first, then windows and the pop-up.
	/// Tooltips are read only after the controls that set them have been drawn. The fade overlay
	/// goes last so it covers everything.
	/// </summary>
	public virtual void OnGUI()
	{
		screen_width = Screen.width;
		// The station level always shows the menu. Elsewhere the HUD is drawn only while
		// PLAYER_alive is set and PLAYER_ship is a live object.
		if (Application.loadedLevelName == "station") stationMenu(); else if (GLOBAL_VARS.PLAYER_alive && GLOBAL_VARS.PLAYER_ship) shipHud();
		windows();
		// The PU_ lists act as a queue of parallel entries, and only the newest one is shown. With
		// three queued titles, last is 2. With none it is -1, and no pop-up is drawn.
		int last = GLOBAL_VARS.PU_pop_up_box_title.length - 1;
		if (last >= 0) popUpBox((string)GLOBAL_VARS.PU_pop_up_box_title[last], (string)GLOBAL_VARS.PU_pop_up_box_desc[last], Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.PU_pop_up_box_sprite[last]));
		if (!string.IsNullOrEmpty(GUI.tooltip))
		{
			// Tooltips have the form "kind:index". For example, "cargo:3" gives tip[0] = "cargo"
			// and tip[1] = "3". Tooltips with no colon, such as "List PIRATE", leave the whole
			// string in tip[0] and match neither branch.
			string[] tip = GUI.tooltip.Split(':');
			if (tip[0] == "module") shipHudModuleToolTip(tip[1]);
			if (tip[0] == "cargo") shipHudCargoToolTip(tip[1]);
		}
		// Drawn in every level, docked or in space.
		if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 75, 100, 24), "Fullscreen")) toggleFullscreen();
		levelChange();
	}

	/// <summary>Fades to black, then loads the level that gomode names.</summary>
	public virtual void levelChange()
	{
		// Nothing is drawn and fade_alpha stays put until something sets gomode.
		if (string.IsNullOrEmpty(gomode)) return;
		// The overlay darkens a little more on each call. After ten calls, for instance, it is at
		// 0.5.
		fade_alpha += 0.05f;
		GUI.color = new Color(1, 1, 1, fade_alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black_box);
		GUI.color = new Color(1, 1, 1, 1);
		// The level loads only once the overlay is fully opaque, so the switch happens behind a
		// black screen.
		if (fade_alpha < 1) return;
		string level = gomode == "Load Station" ? "station" : "game";
		// Only a warp calls GENERATOR.clearSystem before the "game" level is reloaded; a plain
		// undock reloads without it.
		if (gomode == "Load Warp") GENERATOR.clearSystem();
		// Both values are reset before the load, so the next scene does not begin mid-fade or
		// start a second transition.
		gomode = string.Empty;
		fade_alpha = 0;
		Application.LoadLevel(level);
	}

	/// <summary>The ship's status, target box and lists, module and cargo slots.</summary>
	public virtual void shipHud()
	{
		// Anchors the bottom rows to the screen height. At 768 pixels high, top is 658, so the
		// status lines sit at 618 and 638 and the module buttons start at 658.
		int top = Screen.height - 110;
		// "C0" formats credits as currency with no decimals, using the current culture's symbol.
		GUI.Label(new Rect(10, 10, 300, 20), "<b>" + GLOBAL_VARS.PLAYER_name + "</b>  " + GLOBAL_VARS.PLAYER_credits.ToString("C0") + "  Level " + GLOBAL_VARS.PLAYER_level);
		GUI.Label(new Rect(10, 30, 300, 20), "System " + GLOBAL_VARS.PLAYER_map_id + ": " + GLOBAL_VARS.PLAYER_map_name + (GLOBAL_VARS.GAME_player_in_deadspace ? " (Deadspace)" : ""));
		GUI.Label(new Rect(10, top - 40, 600, 20), "Fuel " + (int)GLOBAL_VARS.SHIP_fuel + "/" + (int)GLOBAL_VARS.SHIP_fuel_max + "  Energy " + (int)GLOBAL_VARS.SHIP_energy + "/" + (int)GLOBAL_VARS.SHIP_energy_max + "  Shield " + (int)GLOBAL_VARS.SHIP_shield + "/" + (int)GLOBAL_VARS.SHIP_shield_max + "  Hull " + (int)GLOBAL_VARS.SHIP_hull + "/" + (int)GLOBAL_VARS.SHIP_hull_max);
		GUI.Label(new Rect(10, top - 20, 600, 20), "Cargo " + roundDecimal(GLOBAL_VARS.SHIP_cargo_space_used) + "/" + GLOBAL_VARS.SHIP_cargo_space_max + "  Speed " + roundDecimal(GLOBAL_VARS.SHIP_speed) + "/" + GLOBAL_VARS.SHIP_speed_max + "  " + GLOBAL_VARS.SHIP_status);
		if (GLOBAL_VARS.MO_TARGET) GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 40, 200, 20), GLOBAL_VARS.MO_TARGET_name);

		// The target box; stations in range get the dock button under it.
		if (GLOBAL_VARS.TARGET)
		{
			GUI.Label(new Rect(Screen.width - 210, 10, 200, 40), "Target: " + GLOBAL_VARS.TARGET_name + " (" + GLOBAL_VARS.TARGET_type + ")\nDistance " + (int)GLOBAL_VARS.SHIP_target_distance);
			// The && short-circuits, so GUI.Button is called only for a station within lock range.
			// Otherwise no Dock button exists at all.
			if (GLOBAL_VARS.TARGET_type == "Station" && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range && GUI.Button(new Rect(Screen.width - 210, 50, 100, 24), "Dock"))
			{
				GLOBAL_VARS.PLAYER_ship.GetComponent<SCRIPT_ship>().dock();
			}
			if (GLOBAL_VARS.TARGET_type == "Crate" && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range && GUI.Button(new Rect(Screen.width - 210, 50, 100, 24), "Open Crate"))
			{
				// Only raises the crate's CRATE_open flag; the opening itself happens in
				// SCRIPT_crate.
				GLOBAL_VARS.TARGET.GetComponent<SCRIPT_crate>().CRATE_open = true;
			}
		}
		int row = 0;
		// Five buttons sit 40 pixels apart, each labelled with the first letter kept and the rest
		// lowercased, so "PIRATE" shows as "Pirate". Their "List ..." tooltips have no colon and
		// are ignored by OnGUI's tooltip routing.
		foreach (string list in new string[] { "PIRATE", "ASTEROID", "NPC", "CRATE", "WARPGATE" })
		{
			if (GUI.Button(new Rect(Screen.width - 210 + row++ * 40, 80, 38, 24), new GUIContent(list.Substring(0, 1) + list.Substring(1).ToLower(), "List " + list)))
			{
				GLOBAL_VARS.targetAll(list, string.Empty);
			}
		}
		// Entries that no longer cast to a live GameObject are skipped but keep their row
		// position, so the list can show gaps. Each row shows the first comma-separated part of
		// the stored name, plus the distance truncated to an integer.
		for (int i = 0; i < GLOBAL_VARS.ALL_TARGETS.length; i++)
		{
			GameObject listed = GLOBAL_VARS.ALL_TARGETS[i] as GameObject;
			if (listed && GUI.Button(new Rect(Screen.width - 210, 110 + i * 22, 200, 20), ((string)GLOBAL_VARS.ALL_TARGETS_name[i]).Split(',')[0] + " " + (int)Vector3.Distance(listed.transform.position, GLOBAL_VARS.PLAYER_ship.transform.position)))
			{
				// Sends the target the same OnMouseDown message Unity sends when the object is
				// clicked in the world.
				listed.SendMessage("OnMouseDown");
			}
		}

		// Active modules switch on and off; the cargo slots show what is carried.
		row = 0;
		// Only installed modules of class "Active" get a slot. row counts just those, so the slots
		// pack to the left with no gaps.
		for (int i = 0; i < GLOBAL_VARS.MODULE_name.length; i++)
		{
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[i], "Active") || !Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[i])) continue;
			bool on = Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_state[i]);
			// The ON/OFF label reads the state before this pass's click, so a toggle shows up on
			// the next GUI event.
			GUI.Label(new Rect(10 + row * 55, top + 52, 55, 20), GLOBAL_VARS.MODULE_name[i] + (on ? " ON" : " OFF"));
			// The tooltip carries the list index i, not the slot position. The module tooltip
			// therefore finds the right module even though skipped modules leave the two out of
			// step.
			if (GUI.Button(new Rect(10 + row++ * 55, top, 50, 50), new GUIContent(sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[i])], "module:" + i)))
			{
				GLOBAL_VARS.MODULE_state[i] = !on;
				if (GLOBAL_MUSIC.sound_fx_state) mouse_click_sound.Play();
			}
		}
		for (int i = 0; i < GLOBAL_VARS.CARGO_name.length; i++)
		{
			// Slots fill right to left, eight per row, with each further row 52 pixels higher. For
			// i = 10, the slot is in column 2, at x = width - 164, and one row up, at y = top -
			// 52.
			if (GUI.Button(new Rect(Screen.width - 60 - i % 8 * 52, top - (i / 8) * 52, 50, 50), new GUIContent(sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[i])], "cargo:" + i)))
			{
				useCargo(i);
			}
		}
		if (GUI.Button(new Rect(10, 50, 60, 24), "Ship"))
		{
			GLOBAL_VARS.WINDOW_ship = !GLOBAL_VARS.WINDOW_ship;
		}
		if (GLOBAL_VARS.PLAYER_tutorial) GUI.Label(new Rect(10, 80, 300, 80), GLOBAL_VARS.PLAYER_plot_objective);
		if (!string.IsNullOrEmpty(GLOBAL_VARS.PLAYER_warp_chain)) warpList();
	}

	/// <summary>A cargo slot clicked: drones deploy on a right click (or the left-click option).</summary>
	public virtual void useCargo(int id)
	{
		// Looks for a database entry of class "Utility" whose name matches the cargo name. The
		// loop has no break, so if names repeat, the last match wins.
		string name = (string)GLOBAL_VARS.CARGO_name[id];
		int item = -1;
		for (int i = 0; i < GLOBAL_VARS.DB_MODULE_name.length; i++)
		{
			if ((string)GLOBAL_VARS.DB_MODULE_name[i] == name && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_class[i], "Utility")) item = i;
		}
		// Cargo with no Utility entry, such as ore or goods, does nothing when clicked.
		if (item < 0) return;
		// Ammo is loaded into the installed weapons that fire it: missiles into launchers, the rest into projectile weapons.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[item], "Ammo"))
		{
			// The weapon type is chosen by name only: any name containing "Missile" goes to
			// launchers.
			string weapon = name.Contains("Missile") ? "Missile Launcher" : "Projectile Weapon";
			for (int i = 0; i < GLOBAL_VARS.MODULE_name.length; i++)
			{
				// Every module of that type gets the database index of the ammo, whether or not it
				// is installed. Loading returns before reduceCargo, so the ammo stack stays in
				// cargo.
				if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[i], weapon)) GLOBAL_VARS.MODULE_ammo[i] = item;
			}
			GLOBAL_VARS.SHIP_status = name + " loaded.";
			return;
		}
		// The database strength is the amount each charge, cell or repair drone restores.
		float strength = System.Convert.ToSingle(GLOBAL_VARS.DB_MODULE_strength[item]);
		SCRIPT_ship ship = GLOBAL_VARS.PLAYER_ship.GetComponent<SCRIPT_ship>();
		// "Repair Drone" also ends in "Drone", so it is excluded here and handled below as a hull
		// repair.
		if (name.EndsWith("Drone") && !name.EndsWith("Repair Drone"))
		{
			// Needs the right mouse button (button 1) or the GAME_rightclick_key option. Without
			// one of those, or if deployDrone refuses, the method returns before any cargo is
			// used.
			bool rightClick = Event.current.button == 1 || GLOBAL_VARS.GAME_rightclick_key;
			if (!rightClick || !ship.deployDrone(name)) return;
		}
		else if (name == "Nuke Pod") ship.release(ship.nuke);
		else if (name == "Cloak Field Generator") { ship.release(ship.cloak); GLOBAL_VARS.SHIP_cloaked = true; GLOBAL_VARS.SHIP_status = "The cloak field is up."; }
		else if (name.EndsWith("Battery Charge")) GLOBAL_VARS.SHIP_energy = Mathf.Min(GLOBAL_VARS.SHIP_energy_max, GLOBAL_VARS.SHIP_energy + strength);
		else if (name.EndsWith("Fuel Cell")) GLOBAL_VARS.SHIP_fuel = Mathf.Min(GLOBAL_VARS.SHIP_fuel_max, GLOBAL_VARS.SHIP_fuel + strength);
		else if (name.EndsWith("Shield Charge")) GLOBAL_VARS.SHIP_shield = Mathf.Min(GLOBAL_VARS.SHIP_shield_max, GLOBAL_VARS.SHIP_shield + strength);
		else if (name.EndsWith("Repair Drone")) GLOBAL_VARS.SHIP_hull = Mathf.Min(GLOBAL_VARS.SHIP_hull_max, GLOBAL_VARS.SHIP_hull + strength);
		else return;
		// Only the branches that did something reach this point. Each consumes exactly one unit of
		// the utility and then recomputes the ship's stats.
		if (GLOBAL_MUSIC.sound_fx_state) mouse_click_sound.Play();
		GLOBAL_VARS.reduceCargo(item, "Utility", 1);
		GLOBAL_VARS.updateShipStats();
	}

	/// <summary>The station's menu: a button a window, and undock.</summary>
	public virtual void stationMenu()
	{
		GUI.Label(new Rect(10, 10, 400, 20), "<b>" + GLOBAL_VARS.SHIP_docked_with_name + "</b>  " + GLOBAL_VARS.PLAYER_credits.ToString("C0"));
		GUI.Label(new Rect(10, 30, 600, 20), GLOBAL_VARS.SHIP_status);
		// A button's index picks its window flag in the if chain below, so the order of this array
		// must match that chain.
		string[] names = { "Refinery", "Market", "Shipyard", "Garage", "News", "Library", "Lounge", "Hangar", "Jobs", "Laboratory", "Ship" };
		for (int i = 0; i < names.Length; i++)
		{
			if (GUI.Button(new Rect(10 + i * 80, Screen.height - 40, 78, 30), names[i]))
			{
				if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
				// Closing everything first leaves at most one station window open at a time.
				closeWindows();
				if (i == 0) GLOBAL_VARS.WINDOW_refinery = true;
				if (i == 1) GLOBAL_VARS.WINDOW_shop = true;
				if (i == 2) GLOBAL_VARS.WINDOW_shipyard = true;
				if (i == 3) GLOBAL_VARS.WINDOW_garage = true;
				if (i == 4) GLOBAL_VARS.WINDOW_news = true;
				if (i == 5) GLOBAL_VARS.WINDOW_library = true;
				if (i == 6) GLOBAL_VARS.WINDOW_lounge = true;
				if (i == 7) GLOBAL_VARS.WINDOW_hangar = true;
				if (i == 8) GLOBAL_VARS.WINDOW_jobs = true;
				if (i == 9) GLOBAL_VARS.WINDOW_laboratory = true;
				if (i == 10) GLOBAL_VARS.WINDOW_ship = true;
			}
		}
		// The Undock button is hidden while a transition is pending, so it cannot start a second
		// fade.
		if (string.IsNullOrEmpty(gomode) && GUI.Button(new Rect(Screen.width - 110, 10, 100, 30), "Undock"))
		{
			if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
			closeWindows();
			// Clearing SHIP_docked straight away stops windows from drawing station windows during
			// the fade. "Load Space" makes levelChange load the "game" level.
			GLOBAL_VARS.SHIP_docked = false;
			gomode = "Load Space";
		}
	}

	public virtual void closeWindows()
	{
		// Clears the eleven window flags the menu can set. WINDOW_station_overview is not among
		// them.
		GLOBAL_VARS.WINDOW_refinery = GLOBAL_VARS.WINDOW_shop = GLOBAL_VARS.WINDOW_shipyard = GLOBAL_VARS.WINDOW_garage = GLOBAL_VARS.WINDOW_news = GLOBAL_VARS.WINDOW_library = false;
		GLOBAL_VARS.WINDOW_lounge = GLOBAL_VARS.WINDOW_hangar = GLOBAL_VARS.WINDOW_jobs = GLOBAL_VARS.WINDOW_laboratory = GLOBAL_VARS.WINDOW_ship = false;
	}

	/// <summary>Each open window, drawn by its function in a 900 x 512 frame at the screen's centre.</summary>
	public virtual void windows()
	{
		// Centres a 900 by 512 frame; on a 1280 by 720 screen it starts at x 190, y 104. Every
		// window gets its own ID, which GUI.Window needs to tell them apart.
		Rect frame = new Rect(Screen.width / 2 - 450, Screen.height / 2 - 256, 900, 512);
		if (GLOBAL_VARS.WINDOW_ship) GUI.Window(1, frame, shipWindow, "");
		// The ship window can open anywhere, but station windows are drawn only while docked, even
		// if their flags are still set.
		if (GLOBAL_VARS.SHIP_docked)
		{
			if (GLOBAL_VARS.WINDOW_refinery) GUI.Window(2, frame, refineryWindow, "");
			if (GLOBAL_VARS.WINDOW_shop) GUI.Window(3, frame, shopWindow, "");
			if (GLOBAL_VARS.WINDOW_shipyard) GUI.Window(4, frame, shipyardWindow, "");
			if (GLOBAL_VARS.WINDOW_garage) GUI.Window(5, frame, garageWindow, "");
			if (GLOBAL_VARS.WINDOW_news) GUI.Window(6, frame, newsWindow, "");
			if (GLOBAL_VARS.WINDOW_library) GUI.Window(7, frame, libraryWindow, "");
			if (GLOBAL_VARS.WINDOW_lounge) GUI.Window(8, frame, loungeWindow, "");
			if (GLOBAL_VARS.WINDOW_hangar) GUI.Window(9, frame, hangarWindow, "");
			if (GLOBAL_VARS.WINDOW_jobs) GUI.Window(10, frame, jobsWindow, "");
			if (GLOBAL_VARS.WINDOW_laboratory) GUI.Window(11, frame, laboratoryWindow, "");
		}
		if (GLOBAL_VARS.WINDOW_station_overview)
		{
			// The overview is a plain label showing the text in WINDOW_shop_array_data, not a
			// GUI.Window, and it has its own close button.
			GUI.Label(new Rect(Screen.width / 2 - 300, 60, 600, 400), GLOBAL_VARS.WINDOW_shop_array_data);
			if (GUI.Button(new Rect(Screen.width / 2 + 300, 60, 25, 24), close_btn)) GLOBAL_VARS.WINDOW_station_overview = false;
		}
	}

	/**************************************************
	SHIP WINDOW
	**************************************************/

	public virtual void shipWindow( int windowID )
	{
		int i;
			
		// Opening the window with neither mode chosen defaults to the stats view.
		if (!cargo_mode && !config_mode)
		{
			config_mode = true;
		}
		Color guiColor = GUI.color;
		guiColor.a = GUI_alpha;
		GUI.color = guiColor;

		Rect info;
		string item_tag = "";
		bool update_list = false;
		// The styles are rebuilt on every call, which means once per GUI event. Changing them here
		// affects only this window.
		GUIStyle infoText = new GUIStyle(GUI.skin.label);
		infoText.fontSize = 14;


		GUIStyle tinyText = new GUIStyle(GUI.skin.label);
		tinyText.fontSize = 12;

		GUIStyle tinyText3 = new GUIStyle(GUI.skin.label);
		tinyText3.fontSize = 12;

		GUIStyle midText = new GUIStyle(GUI.skin.label);
		midText.alignment = TextAnchor.MiddleCenter;

		// Stay -1 unless a docked station's record has the expected four fields.
		int hangar_space = -1;
		int hangar_ship_1 = -1;
		int hangar_ship_2 = -1;
		int hangar_ship_3 = -1;
	
		int cargo_limit = 0;
	
		/**************************************************
		CLOSE BUTTON
		**************************************************/
		if(GUI.Button(new Rect(855,10,32,32), close_btn))
		{
			if(GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			
			// The window is drawn only while WINDOW_ship is set, so a click here closes it.
			if(GLOBAL_VARS.WINDOW_ship)
			{
				GLOBAL_VARS.WINDOW_ship = false;
			}
			
			else
			{
				GLOBAL_VARS.WINDOW_ship = true;
			}
		}
	
		/**************************************************
		BACKGROUND & INFO SECTION
		**************************************************/
		
		GUI.DrawTexture(new Rect(10,40,299,464),mo_module_box);
		// The ship's sprite index comes from the ship database row for SHIP_id.
		GUI.DrawTexture(new Rect(23,74,100,100),sprites[System.Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[GLOBAL_VARS.SHIP_id])]);
		
		
		GUI.Label(new Rect(30,50,250,45),"<color='#00FFFFff'><size='16'>" + GLOBAL_VARS.DB_SHIP_name[GLOBAL_VARS.SHIP_id] + "</size></color>", infoText);
		
		GUI.Label(new Rect(140,80,170,40),"<size='12'><color='#999999ff'>Base Slots: </color>" + GLOBAL_VARS.SHIP_s_slot + " / " + GLOBAL_VARS.SHIP_slot + " / " + GLOBAL_VARS.SHIP_m_slot + "</size>", infoText);
		GUI.Label(new Rect(140,100,170,40),"<size='12'><color='#999999ff'>Turn Speed: </color>" + GLOBAL_VARS.SHIP_turn_speed + "</size>", infoText);


		
		/***********************************************
		SUMMARY INFO
		***********************************************/
		GUI.Label(new Rect(40,168,250,40),"<size='12'>Ship Overview</size>", infoText);
		GUI.DrawTexture(new Rect(33,195,150,139),ship_icons);
	
		GUI.Label(new Rect(80,198,55,45),"<color='#999999ff'>Drones:</color>\n" + GLOBAL_VARS.SHIP_drone_count + " / " + GLOBAL_VARS.SHIP_drone_add, tinyText3);
		
		GUI.Label(new Rect(80,233,250,40),"<color='#999999ff'>Slots:</color>\n" + GLOBAL_VARS.SHIP_s_slot + " / " + GLOBAL_VARS.SHIP_slot + " / " + GLOBAL_VARS.SHIP_m_slot, tinyText3);
		GUI.Label(new Rect(80,268,250,40),"<color='#999999ff'>Hull:</color>\n" + GLOBAL_VARS.SHIP_hull_max, tinyText3);
		GUI.Label(new Rect(80,303,250,40),"<color='#999999ff'>Shield:</color>\n" + GLOBAL_VARS.SHIP_shield_max, tinyText3);
	
		GUI.Label(new Rect(190,198,270,60),"<color='#999999ff'>Speed:</color>\n" + GLOBAL_VARS.SHIP_speed_max, tinyText3);
		GUI.Label(new Rect(190,233,270,60),"<color='#999999ff'>Targeting:</color>\n" + GLOBAL_VARS.SHIP_lock_range, tinyText3);	
		GUI.Label(new Rect(190,268,270,60),"<color='#999999ff'>Energy:</color>\n" + GLOBAL_VARS.SHIP_energy_max, tinyText3);	
		GUI.Label(new Rect(190,303,270,60),"<color='#999999ff'>Cargo:</color>\n" + GLOBAL_VARS.SHIP_cargo_space_max, tinyText3);
		
		/***********************************************
		BONUS
		***********************************************/
		string[] b1;
		// The bonus field holds "stat:percent" pairs separated by commas. For example, "3:10,5:5"
		// draws "+10% " followed by DB_SHIP_bonus_stat[3], then "+5% " followed by
		// DB_SHIP_bonus_stat[5] on a row 17 pixels lower.
		b1 = ((string)GLOBAL_VARS.DB_SHIP_bonus[GLOBAL_VARS.SHIP_id]).Split(","[0]);
		string[] b2 = null;
		for(i = 0; i < b1.Length; i++)
		{
			b2 = b1[i].Split(":"[0]);
			GUI.Label(new Rect(40,338 + (i * 17),270,60),"<size='11'><color='#00FFFFff'> +" + b2[1] + "% " + GLOBAL_VARS.DB_SHIP_bonus_stat[UnityBuiltins.parseInt( b2[0])] + "</color></size>");
		}

		// Restores full opacity after the GUI_alpha panel so the buttons are always opaque.
		GUI.color = new Color(1,1,1,1);

		if(GUI.Button(new Rect(60,430,100,40),"Cargo"))
		{
			if(GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			
			// Switching view drops any half-finished eject or unload selection, so it cannot carry
			// over into the other mode.
			cargo_mode = true;
			config_mode = false;
			eject_item_id = -1;
			hangar_move_item_id = -1;
		}
		
		if(GUI.Button(new Rect(160,430,100,40),"Stats"))
		{
			if(GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			
			cargo_mode = false;
			config_mode = true;
			// The stats view recomputes the ship's figures before showing them.
			GLOBAL_VARS.updateShipStats();
			eject_item_id = -1;
			hangar_move_item_id = -1;
		}
			
		GUI.color = new Color(1,1,1,1);
		/**********************************************
		CARGO MODE
		**********************************************/
		if(cargo_mode)
		{
			config_mode = false;
			GUI.Label(new Rect(330,50,470,25),"Cargo Bay Overview", infoText);
			
			// The content height is 55 pixels per cargo row, so the scroll range grows with the
			// cargo list.
			scrollpositionA = GUI.BeginScrollView(new Rect(320,79,564,400),scrollpositionA,new Rect(0,0,400,GLOBAL_VARS.CARGO_name.length * 55));
			for(int n = 0; n < GLOBAL_VARS.CARGO_name.length; n++)
			{
				// Rows far outside the 400-pixel viewport are skipped. With the scroll at 1000,
				// rows 11 to 25 are drawn: row 10 starts at 550 (1000 >= 950), and row 26 starts
				// at 1430 (>= 1400).
				if(!(scrollpositionA.y + 400 <= n * 55) && !(scrollpositionA.y >= n * 55 + 400))
				{
					GUI.DrawTexture(new Rect(10,n * 55,520,55),market_item_box);
					GUI.DrawTexture(new Rect(10,n * 55,50,50),sprites[System.Convert.ToInt32(GLOBAL_VARS.CARGO_sprite[n])]);
					GUI.Label(new Rect(70,n * 55 - 2,544,25),"<color='#00FFFFff'>" + GLOBAL_VARS.CARGO_name[n] + "</color>", infoText);
					GUI.Label(new Rect(70,n * 55 + 13,414,25),"<color='#FFFFFFff'>Type: " + GLOBAL_VARS.CARGO_type[n] + "</color>", tinyText);
					// The line shows the quantity, the unit price and the stack value. The stack
					// value uses integer price times integer quantity, so a price of 25 and a
					// quantity of 4 shows 25 / 100.
					GUI.Label(new Rect(70,n * 55 + 26,544,25),"<size='13'><color='white'>" + roundDecimal(System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n])) + "</color><color='#66FF99ff'>  " + string.Format("{0:C0}", GLOBAL_VARS.CARGO_price[n]) + " / " + (UnityBuiltins.parseInt(System.Convert.ToSingle(GLOBAL_VARS.CARGO_price[n])) * UnityBuiltins.parseInt(System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]))).ToString("C0") + "</color></size>");
					
					if(GLOBAL_VARS.SHIP_docked)
					{
						string[] station_record;
						// The docked station's record is read as "hangar space, ship, ship, ship".
						// Any other field count sets hangar_space to -1, which hides the Unload
						// button through the hangar_space > 0 check.
						station_record = ((string)GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id]).Split(","[0]);
						if(station_record.Length == 4)
						{
							hangar_space = UnityBuiltins.parseInt(station_record[0]);
							hangar_ship_1 = UnityBuiltins.parseInt(station_record[1]);
							hangar_ship_2 = UnityBuiltins.parseInt(station_record[2]);
							hangar_ship_3 = UnityBuiltins.parseInt(station_record[3]);
						}
						
						else
						{
							hangar_space = -1;
							hangar_ship_1 = -1;
							hangar_ship_2 = -1;
							hangar_ship_3 = -1;
						}
						
						// Free hangar space is the capacity minus the quantity of every hangar row
						// stored at this station. A capacity of 500 with 120 and 80 stored leaves
						// 300.
						cargo_limit = hangar_space;
						for(i = 0; i < GLOBAL_VARS.HCARGO_name.length; i++)
						{
							if(System.Convert.ToInt32(GLOBAL_VARS.HCARGO_station[i]) == GLOBAL_VARS.SHIP_docked_with_id)
							{
								cargo_limit -= UnityBuiltins.parseInt(System.Convert.ToSingle(GLOBAL_VARS.HCARGO_qty[i]));
							}
						}
						
						string btn_label = "Unload";
						int move_max = UnityBuiltins.parseInt(System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]));
						
						// The slider cannot exceed the free hangar space, even when the stack is
						// larger.
						if (move_max > cargo_limit)
						{
							move_max = cargo_limit;
						}
	
						if(hangar_move_item_id == n)
						{
							GUI.Label(new Rect(354,n * 55 + 10,100,40),"<size='12'>" + hangar_move_qty + "</size>");
							hangar_move_qty = (int)GUI.HorizontalSlider(new Rect(314,n * 55 + 29,100,40),(float)hangar_move_qty,0,System.Convert.ToSingle(move_max));
							btn_label = "Confirm";
						}
						
						if( (hangar_space > 0) && GUI.Button(new Rect(424,n * 55 + 4,100,40),"<color='#66FF99ff'>" + btn_label + "</color>") )
						{
							if(GLOBAL_MUSIC.sound_fx_state)
							{
								beep_click_sound.Play();
							}
						
							// The first click only selects the row and sets the slider to the full
							// stack, capped at the free space. The second click confirms.
							if(-1 == hangar_move_item_id)
							{
								hangar_move_item_id = n;
								hangar_move_qty = System.Convert.ToInt32(GLOBAL_VARS.CARGO_qty[n]);
								
								if(hangar_move_qty > cargo_limit)
								{
									hangar_move_qty = cargo_limit;
								}
							}
							
							
							else
							{
								// update_list makes this row skip its tooltip button on this pass,
								// because the cargo lists may have just changed under index n.
								update_list = true;
								// A quantity of zero, or a click on another row, just cancels the
								// selection, with nothing moved.
								if(hangar_move_qty > 0 && hangar_move_item_id == n)
								{
									GLOBAL_VARS.moveCargoToHangar(n, hangar_move_qty);
								}
								hangar_move_item_id = -1;
							}
						}
					}
					
					else
					{
						string eject_label = "Eject";
						int eject_max = UnityBuiltins.parseInt(System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]));
						
						// The slider runs from 0 to the whole stack, and only the chosen row shows
						// it.
						if(eject_item_id == n)
						{
							GUI.Label(new Rect(354,n * 55 + 10,100,40),"<size='12'>" + eject_qty + "</size>");
							eject_qty = (int)GUI.HorizontalSlider(new Rect(314,n * 55 + 29,100,40),(float)eject_qty,0,System.Convert.ToSingle(eject_max));
							eject_label = "Confirm";
						}
					
						// eject
						if(GUI.Button(new Rect(424,n * 55 + 4,100,40),"<color='#66FF99ff'>" + eject_label + "</color>"))
						{
							// The first click selects the row with the full stack preset. A second
							// click on the same row with a quantity above zero ejects it.
							if(-1 == eject_item_id)
							{
								eject_item_id = n;
								eject_qty = System.Convert.ToInt32(GLOBAL_VARS.CARGO_qty[n]);
							
							}
							
							else if(eject_qty > 0 && eject_item_id == n)
							{
								update_list = true;
							
								if(GLOBAL_MUSIC.sound_fx_state)
								{
									beep_click_sound.Play();
								}
							
								// A partial eject reduces the stack and the space used. A stack of
								// 10 with 4 ejected leaves 6, and space used drops by 4.
								if(eject_qty < System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]))
								{
									GLOBAL_VARS.SHIP_cargo_space_used -= eject_qty;
									GLOBAL_VARS.SHIP_cargo_space_free = GLOBAL_VARS.SHIP_cargo_space_max - GLOBAL_VARS.SHIP_cargo_space_used;
									GLOBAL_VARS.CARGO_qty[n] = System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]) - eject_qty;
									
									eject_item_id = -1;
								}
							
								else
								{
									// Ejecting the whole stack removes the row from all seven
									// CARGO_ lists at the same index, which keeps the parallel
									// lists aligned.
									GLOBAL_VARS.SHIP_cargo_space_used = GLOBAL_VARS.SHIP_cargo_space_used - System.Convert.ToSingle(GLOBAL_VARS.CARGO_qty[n]);
									GLOBAL_VARS.SHIP_cargo_space_free = GLOBAL_VARS.SHIP_cargo_space_max - GLOBAL_VARS.SHIP_cargo_space_used;
									GLOBAL_VARS.CARGO_class.RemoveAt(n);
									GLOBAL_VARS.CARGO_name.RemoveAt(n);
									GLOBAL_VARS.CARGO_type.RemoveAt(n);
									GLOBAL_VARS.CARGO_price.RemoveAt(n);
									GLOBAL_VARS.CARGO_qty.RemoveAt(n);
									GLOBAL_VARS.CARGO_desc.RemoveAt(n);
									GLOBAL_VARS.CARGO_sprite.RemoveAt(n);
								
									eject_item_id = -1;
								}
							}
							
							else
							{
								// A zero quantity, or a click on another row's button while a row
								// is chosen, only clears the selection; it does not select the new
								// row.
								eject_item_id = -1;
							}
						}
					}
				
					if(update_list == false)
					{
						// Cargo items are matched by name against the module database, or against
						// the asteroid database for the Asteroid class. The resulting tooltip tag
						// is the database index, with an ".asteroid" suffix for asteroids.
						// item_tag stays empty if no name matches.
						item_tag = string.Empty;
						if(!"Asteroid".Equals(GLOBAL_VARS.CARGO_class[n]))
						{
							for(i = 0; i < GLOBAL_VARS.DB_MODULE_name.length; i++)
							{
								if(object.Equals(GLOBAL_VARS.DB_MODULE_name[i], GLOBAL_VARS.CARGO_name[n]))
								{
									item_tag = i.ToString();
									break;
								}
							}
						
							// The button is fully transparent and its click result is ignored. It
							// exists only so that hovering over the row sets GUI.tooltip to
							// item_tag.
							GUI.color = new Color(1, 1, 1, 0.0f);
							GUI.Button(new Rect(10,n * 55,520,55),new GUIContent(string.Empty, item_tag));
							GUI.color = new Color(1, 1, 1, 1);
						}
					
						else
						{
							for(i = 0; i < GLOBAL_VARS.DB_ASTEROID_name.length; i++)
							{
								if(object.Equals(GLOBAL_VARS.DB_ASTEROID_name[i], GLOBAL_VARS.CARGO_name[n]))
								{
									item_tag = i.ToString() + ".asteroid";
									break;
								}
							}
						
							GUI.color = new Color(1, 1, 1, 0.0f);
							GUI.Button(new Rect(10,n * 55,520,55),new GUIContent(string.Empty, item_tag));
							GUI.color = new Color(1, 1, 1, 1);
						}
					}
				
					else
					{
						update_list = false;
					}
				}
			}
			GUI.EndScrollView();
			
			// Read after EndScrollView, so it picks up the tag of whichever row the mouse is over.
			if((!string.IsNullOrEmpty(GUI.tooltip)))
			{
				databaseToolTip(GUI.tooltip);
			}
		}

		/***********************************************
		STAT MODE
		***********************************************/
		if(config_mode)
		{
			cargo_mode = false;
			int n;
			GUI.Label(new Rect(330,50,470,25),"Ship Module Configuration", infoText);
			
			// empty box
			GUI.Box(new Rect(330,85,100,100),"");
			GUI.Box(new Rect(435,85,100,100),"");
			GUI.Box(new Rect(540,85,100,100),"");
			GUI.Box(new Rect(645,85,100,100),"");
			GUI.Box(new Rect(750,85,100,100),"");
			
			// Current values are shown as whole numbers above their maximums.
			GUI.Label(new Rect(330,85,100,100),"<color='#999999ff'><size='12'>Shield:\n</size></color><size='25'><color='#00FF00ff'>"    + UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_shield) + "</color>\n</size><size='12'>" + GLOBAL_VARS.SHIP_shield_max + " max</size>", midText);
			GUI.Label(new Rect(435,85,100,100),"<color='#999999ff'><size='12'>Hull:\n</size></color><size='25'><color='#00FFFFff'>" + UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_hull) + "</color>\n</size><size='12'>"     + GLOBAL_VARS.SHIP_hull_max + " max</size>", midText);
			GUI.Label(new Rect(540,85,100,100),"<color='#999999ff'><size='12'>Energy:\n</size></color><size='25'><color='yellow'>" + UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_energy) + "</color>\n</size><size='12'>" + GLOBAL_VARS.SHIP_energy_max + " max</size>", midText);
			GUI.Label(new Rect(645,85,100,100),"<color='#999999ff'><size='12'>Fuel:\n</size></color><size='25'><color='orange'>" + UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_fuel) + "</color>\n</size><size='12'>" + GLOBAL_VARS.SHIP_fuel_max + " max</size>", midText);
			GUI.Label(new Rect(750,85,100,100),"<color='#999999ff'><size='12'> Cargo:\n</size></color><size='25'><color='#999999ff'>" + UnityBuiltins.parseInt(GLOBAL_VARS.SHIP_cargo_space_used) + "</color>\n</size><size='12'>" + GLOBAL_VARS.SHIP_cargo_space_max + " max</size>", midText);
			
			// The content has a fixed height of 720 shown in a 280-pixel viewport. It shares
			// scrollpositionA with the cargo list.
			scrollpositionA = GUI.BeginScrollView(new Rect(330,210,554,280),scrollpositionA,new Rect(0,0,400,720));

			GUI.DrawTexture(new Rect(0,0,500,700),ship_config_bg);
			
			/***********************************************
			DETAIL THE CURRENT MODULE INSTALLED
			***********************************************/
			
			
			// engine module installed or none
			if(GLOBAL_VARS.SHIP_engine_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_engine_module_id]);
				
			}
			else
			{
				n = 105;
			}
			// Sections are laid out in two columns, at x 90 and x 335, about 110 pixels apart.
			// Each shows the ship's current total, its base value from the DB_SHIP_base lists, and
			// the buff percentages.
			GUI.Label(new Rect(90,1,150,30),"<color='#00FFFFff'><size='14'>Engines</size></color>");
			GUI.Label(new Rect(90,20,220,80),"<size='13'>Max Speed: "         + GLOBAL_VARS.SHIP_speed_max       + " \nAcceleration: "                                + GLOBAL_VARS.SHIP_acceleration + "\nBase Speed: " + GLOBAL_VARS.DB_SHIP_base_speed[GLOBAL_VARS.SHIP_id]                     + "\nSpeed Bonus +"       + GLOBAL_VARS.SHIP_buff_speed       + "%</size>");
	
			// cargo module installed or none
			if(GLOBAL_VARS.SHIP_cargo_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_cargo_module_id]);
			}
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(90,110,150,30),"<color='#00FFFFff'><size='14'>Cargo Bay</size></color>");
			GUI.Label(new Rect(90,130,220,80),"<size='13'>Total Capacity: "     + GLOBAL_VARS.SHIP_cargo_space_max + " \nUsed: "                           + GLOBAL_VARS.SHIP_cargo_space_used + "\nBase Cargo: " + GLOBAL_VARS.DB_SHIP_base_cargo[GLOBAL_VARS.SHIP_id]                 + "\nCargo Bonus +"       + GLOBAL_VARS.SHIP_buff_cargo       + "%</size>");
		
			// fuel module installed or none
			if(GLOBAL_VARS.SHIP_fuel_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_fuel_module_id]);
			}
			
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(90,220,150,30),"<color='#00FFFFff'><size='14'>Fuel Cell</size></color>");
			GUI.Label(new Rect(90,240,220,80),"<size='13'>Total Tank Size: " + GLOBAL_VARS.SHIP_fuel_max + " \nBurn Rate: \n" + GLOBAL_VARS.SHIP_fuel_burn     + "\nBonus: +" + GLOBAL_VARS.SHIP_buff_fuel_burn     + "%</size>");
		
			// targeting module installed or none
			if(GLOBAL_VARS.SHIP_targeting_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_targeting_module_id]);
			}
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(90,330,150,30),"<color='#00FFFFff'><size='14'>Targeting Systems</size></color>");
			// Weapon range bonuses are listed here in the order laser, projectile, missile, taken
			// from the three SHIP_buff range fields.
			GUI.Label(new Rect(90,350,220,80),"<size='13'>Lock Range: "                                                  + GLOBAL_VARS.SHIP_lock_range      + "\nBase Range: " + GLOBAL_VARS.DB_SHIP_base_targeting[GLOBAL_VARS.SHIP_id]                + "\nWeapon Range: " + "\nL+"  + GLOBAL_VARS.SHIP_buff_laser_range + "% P+" + GLOBAL_VARS.SHIP_buff_projectile_range + "% M+" + GLOBAL_VARS.SHIP_buff_missile_range      + "%</size>");
		
			// shield module installed or none
			if(GLOBAL_VARS.SHIP_shield_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_shield_module_id]);
			}
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(335,1,150,30),"<color='#00FFFFff'><size='14'>Shield Systems</size></color>");
			GUI.Label(new Rect(335,20,220,80),"<size='13'>Max Shield: "      + GLOBAL_VARS.SHIP_shield_max      + "\nBase Shield: " + GLOBAL_VARS.DB_SHIP_base_shield[GLOBAL_VARS.SHIP_id]               + "\nRegeneration: +" + GLOBAL_VARS.SHIP_buff_shield_recharger + "%\nShield Bonus: +"    + GLOBAL_VARS.SHIP_buff_shield_max    + "%</size>");
		
			// hull module installed or none
			if(GLOBAL_VARS.SHIP_hull_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_hull_module_id]);
			}
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(335,110,150,30),"<color='#00FFFFff'><size='14'>Armour Hull</size></color>");
			GUI.Label(new Rect(335,130,220,80),"<size='13'>Max Hull: "        + GLOBAL_VARS.SHIP_hull_max        + "\nBase Hull: "   + GLOBAL_VARS.DB_SHIP_base_hull[GLOBAL_VARS.SHIP_id]                  + "\nHull Repair: " + GLOBAL_VARS.SHIP_buff_hull_repair + "%\nHull Bonus: +"      + GLOBAL_VARS.SHIP_buff_hull        + "%</size>");
		
			// energy module installed or none
			if(GLOBAL_VARS.SHIP_energy_module_id > 0)
			{
				n = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_energy_module_id]);
			}
			else
			{
				n = 105;
			}
			GUI.Label(new Rect(335,220,150,30),"<color='#00FFFFff'><size='14'>Energy Core</size></color>");
			GUI.Label(new Rect(335,240,220,80),"<size='13'>Max Energy: "     + GLOBAL_VARS.SHIP_energy_max      + " \nRecharge Rate: " + GLOBAL_VARS.SHIP_energy_recharge_rate + "\nBase Energy: " + GLOBAL_VARS.DB_SHIP_base_energy[GLOBAL_VARS.SHIP_id]                + "\nBonus: +"             + GLOBAL_VARS.SHIP_buff_energy_modules + "%</size>");
			
			// drone info
			GUI.Label(new Rect(335,330,150,30),"<color='#00FFFFff'><size='14'>Drones</size></color>");
			// SHIP_drone_add is shown as the drone limit, the same value the summary panel shows
			// after the drone count.
			GUI.Label(new Rect(335,350,220,80),"<size='13'>Max Drones: " + GLOBAL_VARS.SHIP_drone_add + " \nRange: +" + GLOBAL_VARS.SHIP_buff_drone_range + "%\nDamage +" + GLOBAL_VARS.SHIP_buff_drone_damage + "%\nEnergy +" + GLOBAL_VARS.SHIP_buff_drone_energy + "%</size>");
			
			// weapon info
			GUI.Label(new Rect(90,440,150,30),"<color='#00FFFFff'><size='14'>Laser Weapons</size></color>");
			GUI.Label(new Rect(90,460,220,80),"<size='13'>Range: +"    + GLOBAL_VARS.SHIP_buff_laser_range    + "%\nDamage +"    + GLOBAL_VARS.SHIP_buff_laser_dmg    + "%\nEnergy Use -" + GLOBAL_VARS.SHIP_buff_laser_energy + "%\nResistance +" + GLOBAL_VARS.SHIP_buff_anti_laser + "</size>");
			
			GUI.Label(new Rect(335,440,150,30),"<color='#00FFFFff'><size='14'>Projectile Weapons</size></color>");
			GUI.Label(new Rect(335,460,220,80),"<size='13'>Range: +"   + GLOBAL_VARS.SHIP_buff_projectile_range + "%\nDamage +"    + GLOBAL_VARS.SHIP_buff_projectile_dmg    + "%\nResistance +" + GLOBAL_VARS.SHIP_buff_anti_ammo + "</size>");
			
			GUI.Label(new Rect(90,550,150,30),"<color='#00FFFFff'><size='14'>Missile Weapons</size></color>");
			GUI.Label(new Rect(90,570,220,80),"<size='13'>Range: +"    + GLOBAL_VARS.SHIP_buff_missile_range                                + "%\nDamage +"    + GLOBAL_VARS.SHIP_buff_missile_dmg                      + "%\nResistance +" + GLOBAL_VARS.SHIP_buff_anti_missile   + "</size>");
			
			GUI.EndScrollView();
		}
	}
}
