/*
 * Turns the game's global state into one text record and back again. saveGame packs the player and
 * ship fields, drone counts, the module, cargo, station, map and hangar tables, the stats and the
 * generator options into nine sections joined by "^". It stores the record under a PlayerPrefs key
 * chosen by the save slot and keeps a copy in GAME_save_data. loadGame splits that record by
 * section index and field position and refills the parallel tables through readRecords. It then
 * resets transient flags and rebuilds the ship and the current system. The two sides agree on the
 * layout by position alone, so a field added on one side must go at the same index on the other.
 */
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_VARS : MonoBehaviour
{
	public static void saveGame()
	{
		// PLAYER_ship must exist when saving, because its current transform supplies the three
		// coordinates that go into player field 4 as "x:y:z".
		float posX = PLAYER_ship.transform.position.x;
		float posY = PLAYER_ship.transform.position.y;
		float posZ = PLAYER_ship.transform.position.z;
		int autogunDrones = 0;
		int heavyDrones = 0;
		int miningDrones = 0;
		int supportDrones = 0;
		// FindGameObjectsWithTag returns only active objects. Unity names instances made by
		// Instantiate "<prefab>(Clone)", so each drone is matched by its exact instance name, and
		// a drone with any other name is not counted.
		GameObject[] drones = GameObject.FindGameObjectsWithTag("DRONE");
		foreach (GameObject drone in drones)
		{
			if (drone.name == "autogun_drone(Clone)")
			{
				autogunDrones++;
			}
			else if (drone.name == "heavy_drone(Clone)")
			{
				heavyDrones++;
			}
			else if (drone.name == "mining_drone(Clone)")
			{
				miningDrones++;
			}
			else if (drone.name == "support_drone(Clone)")
			{
				supportDrones++;
			}
		}

		// Each table row becomes one record of "~"-separated fields ending in "|". No field may
		// itself contain "~", "|" or "^", or the loader's splits would shift every later field.
		string stationData = string.Empty;
		for (int i = 0; i < DB_STATION_name.length; i++)
		{
			stationData += DB_STATION_name[i] + "~" + DB_STATION_price_modifier[i] + "~" + DB_STATION_market[i] + "~" + DB_STATION_shipyard[i] + "~" + DB_STATION_prefab_id[i] + "~" + DB_STATION_sprite[i] + "~" + DB_STATION_desc[i] + "|";
		}

		string mapData = string.Empty;
		for (int i = 0; i < GENERATOR.MAP_name.length; i++)
		{
			mapData += GENERATOR.MAP_id[i] + "~" + GENERATOR.MAP_name[i] + "~" + GENERATOR.MAP_stations[i] + "~" + GENERATOR.MAP_asteroids[i] + "~" + GENERATOR.MAP_pirates[i] + "~" + GENERATOR.MAP_special[i] + "~" + GENERATOR.MAP_warpgate[i] + "~" + GENERATOR.MAP_start[i] + "~" + GENERATOR.MAP_colors[i] + "~" + GENERATOR.MAP_galaxy_xyz[i] + "|";
		}

		string playerData = string.Empty;
		// Player section field indices: 0 time, 1 name, 2 credits, 3 ship id, 4 position, 5 to 8
		// fuel/energy/shield/hull, 9 map id, 18 to 20 autogun/heavy/mining drones, 23 support
		// drones, 24 to 30 level through recipes, 33 notification size. Booleans are written with
		// ToString as "True" or "False". The trailing "~ ~ ..." adds placeholder fields that the
		// loader does not read.
		playerData += GAME_time + "~" + PLAYER_name + "~" + PLAYER_credits + "~" + SHIP_id + "~"
			+ posX + ":" + posY + ":" + posZ + "~"
			+ SHIP_fuel + "~" + SHIP_energy + "~" + SHIP_shield + "~" + SHIP_hull + "~"
			+ PLAYER_map_id + "~" + PLAYER_plot + "~" + PLAYER_plot_if + "~" + PLAYER_plot_objective + "~"
			+ PLAYER_tutorial + "~" + GAME_auto_refuel + "~" + GAME_auto_repair + "~"
			+ GLOBAL_MUSIC.sound_fx_state + "~" + GLOBAL_MUSIC.music_state + "~"
			+ autogunDrones + "~" + heavyDrones + "~" + miningDrones + "~"
			+ PLAYER_face + "~" + GAME_difficulty + "~" + supportDrones + "~"
			+ PLAYER_level + "~" + PLAYER_xp + "~" + PLAYER_last_level + "~" + PLAYER_next_level + "~"
			+ PLAYER_skill_points + "~" + PLAYER_skills + "~" + PLAYER_recipes + "~"
			+ GAME_crate_auto_collect + "~" + GAME_notifications_on + "~" + GAME_notifications_size
			+ "~ ~ ~ ~ ~ ~ ~ ~";

		string moduleData = string.Empty;
		for (int i = 0; i < MODULE_name.length; i++)
		{
			// Fields 4 and 6 are always written as "False" and field 12 as "0.0". loadGame maps
			// those positions to null tables, so they are skipped on load and a module record
			// always has 15 fields.
			moduleData += MODULE_type[i] + "~" + MODULE_class[i] + "~" + MODULE_name[i] + "~" + MODULE_sprite[i] + "~False~" + MODULE_installed[i] + "~";
			moduleData += "False~" + MODULE_energy_use[i] + "~" + MODULE_strength[i] + "~" + MODULE_special[i] + "~" + MODULE_price[i] + "~" + MODULE_desc[i] + "~0.0~" + MODULE_id[i] + "~" + MODULE_ammo[i] + "|";
		}

		string cargoData = string.Empty;
		for (int i = 0; i < CARGO_name.length; i++)
		{
			cargoData += CARGO_class[i] + "~" + CARGO_name[i] + "~" + CARGO_type[i] + "~" + CARGO_price[i] + "~" + CARGO_qty[i] + "~" + CARGO_desc[i] + "~" + CARGO_sprite[i] + "|";
		}

		string hangarCargoData = string.Empty;
		for (int i = 0; i < HCARGO_name.length; i++)
		{
			hangarCargoData += HCARGO_class[i] + "~" + HCARGO_name[i] + "~" + HCARGO_type[i] + "~" + HCARGO_price[i] + "~" + HCARGO_qty[i] + "~" + HCARGO_desc[i] + "~" + HCARGO_sprite[i] + "~" + HCARGO_station[i] + "|";
		}

		string hangarModuleData = string.Empty;
		for (int i = 0; i < HMODULE_name.length; i++)
		{
			// Hangar modules use the same 15-field layout as installed modules, with the owning
			// station appended as field 15.
			hangarModuleData += HMODULE_type[i] + "~" + HMODULE_class[i] + "~" + HMODULE_name[i] + "~" + HMODULE_sprite[i] + "~False~" + HMODULE_installed[i] + "~";
			hangarModuleData += "False~" + HMODULE_energy_use[i] + "~" + HMODULE_strength[i] + "~" + HMODULE_special[i] + "~" + HMODULE_price[i] + "~" + HMODULE_desc[i] + "~0.0~" + HMODULE_id[i] + "~" + HMODULE_ammo[i] + "~" + HMODULE_station[i] + "|";
		}

		// Stats form a single record whose fields are separated by "|" rather than "~". loadGame
		// reads indices 0 to 22 in this order, and the trailing " |" fields are placeholders.
		string statsData = STATS_Total_rocks_mined + "|" + STATS_Total_badges + "|" + STATS_Total_credits_earned + "|" + STATS_Highscore + "|" + STATS_Highest_boss_commander_destroyed + "|" + STATS_Total_pirates_killed + "|" + STATS_achievements;
		statsData += "|" + STATS_Total_missiles_fired + "|" + STATS_Total_laser_shots + "|" + STATS_Total_projectile_shots + "|" + STATS_Total_mining_shots + "|" + STATS_Total_commanders_destroyed + "|" + STATS_Total_jobs_completed;
		statsData += "|" + STATS_Total_dens_destroyed + "|" + STATS_Highest_den_destroyed + "|" + STATS_npcs_killed + "|" + STATS_npcs_helped + "|" + STATS_npcs_recruited + "|" + STATS_drones_lost + "|" + STATS_deaths + "|" + STATS_crates_recovered;
		statsData += "|" + STATS_tours_completed + "|" + STATS_ship_kill_dogtags + "| | | | | | | | | | | | | | | | | ";

		// Generator options are also separated by "|", with no trailing separator. The 25 values
		// map to indices 0 to 24 in loadGame.
		string generatorData = string.Empty;
		generatorData += GENERATOR.number_of_systems + "|";
		generatorData += GENERATOR.number_of_stations_per_map + "|";
		generatorData += GENERATOR.genopt_pirate_spawn_rate + "|";
		generatorData += GENERATOR.genopt_pirate_count + "|";
		generatorData += GENERATOR.genopt_pirate_strength + "|";
		generatorData += GENERATOR.genopt_pirate_speed + "|";
		generatorData += GENERATOR.genopt_pirate_respawn + "|";
		generatorData += GENERATOR.genopt_rocks_count + "|";
		generatorData += GENERATOR.genopt_rocks_size + "|";
		generatorData += GENERATOR.genopt_rocks_rarity + "|";
		generatorData += GENERATOR.genopt_stations_prices + "|";
		generatorData += GENERATOR.genopt_stations_ships + "|";
		generatorData += GENERATOR.genopt_stations_shop + "|";
		generatorData += GENERATOR.genopt_map_design + "|";
		generatorData += GENERATOR.genopt_map_gates + "|";
		generatorData += GENERATOR.genopt_map_color + "|";
		generatorData += GENERATOR.genopt_game_win + "|";
		generatorData += GENERATOR.genopt_game_win_a + "|";
		generatorData += GENERATOR.genopt_game_win_b + "|";
		generatorData += GENERATOR.genopt_game_price_speed + "|";
		generatorData += GENERATOR.genopt_game_job_speed + "|";
		generatorData += GENERATOR.genopt_jobpay_modifier + "|";
		generatorData += GENERATOR.genopt_officer_bonus + "|";
		generatorData += GENERATOR.genopt_ship_speed_modifier + "|";
		generatorData += GENERATOR.genopt_recharge_energy_speed_modifier;

		// The section order here fixes the indices that loadGame uses: 0 player, 1 modules, 2
		// cargo, 3 stations, 4 map, 5 stats, 6 generator, 7 hangar cargo, 8 hangar modules.
		string saveData = playerData + "^" + moduleData + "^" + cargoData + "^" + stationData + "^" + mapData + "^" + statsData + "^" + generatorData + "^" + hangarCargoData + "^" + hangarModuleData;
		// Only slots 1 to 3 write a key. With any other slot value nothing is stored, yet Save,
		// the status text and GAME_save_data below still run.
		if (PLAYER_save_slot == 1)
		{
			PlayerPrefs.SetString("main_data_1", saveData);
		}
		if (PLAYER_save_slot == 2)
		{
			PlayerPrefs.SetString("main_data_2", saveData);
		}
		if (PLAYER_save_slot == 3)
		{
			PlayerPrefs.SetString("main_data_3", saveData);
		}
		// PlayerPrefs.Save writes the pending keys to disk now, instead of waiting for the
		// application to quit.
		PlayerPrefs.Save();
		SHIP_status = "Game Saved";
		GAME_save_data = saveData;
	}

	/// <summary>
	/// The inverse of saveGame: reads a save record back (its nine "^" sections in saveGame's
	/// order and fields) into GLOBAL_VARS and GENERATOR, then spawns the saved system with the
	/// ship at its saved position and its drones out.
	/// </summary>
	public static void loadGame(string saveData)
	{
		// A record with fewer than nine "^" sections makes a later section index throw
		// IndexOutOfRangeException.
		string[] section = saveData.Split('^');
		string[] p = section[0].Split('~');
		GAME_time = UnityBuiltins.parseFloat(p[0]);
		PLAYER_name = p[1];
		PLAYER_credits = UnityBuiltins.parseFloat(p[2]);
		SHIP_id = UnityBuiltins.parseInt(p[3]);
		// The position is a single "~" field holding "x:y:z", so it is split again on ':'.
		string[] pos = p[4].Split(':');
		SHIP_last_vector = new Vector3(UnityBuiltins.parseFloat(pos[0]), UnityBuiltins.parseFloat(pos[1]), UnityBuiltins.parseFloat(pos[2]));
		SHIP_fuel = UnityBuiltins.parseFloat(p[5]);
		SHIP_energy = UnityBuiltins.parseFloat(p[6]);
		SHIP_shield = UnityBuiltins.parseFloat(p[7]);
		SHIP_hull = UnityBuiltins.parseFloat(p[8]);
		PLAYER_map_id = UnityBuiltins.parseInt(p[9]);
		PLAYER_plot = UnityBuiltins.parseInt(p[10]);
		PLAYER_plot_if = UnityBuiltins.parseInt(p[11]);
		PLAYER_plot_objective = p[12];
		// Only the exact text "True" gives true. Any other text, including a placeholder " ",
		// gives false.
		PLAYER_tutorial = p[13] == "True";
		GAME_auto_refuel = p[14] == "True";
		GAME_auto_repair = p[15] == "True";
		GLOBAL_MUSIC.sound_fx_state = p[16] == "True";
		GLOBAL_MUSIC.music_state = p[17] == "True";
		// The three counts are indexed 0 autogun, 1 heavy, 2 mining. This order must match the
		// kinds array built before the drones are released.
		int[] drones = { UnityBuiltins.parseInt(p[18]), UnityBuiltins.parseInt(p[19]), UnityBuiltins.parseInt(p[20]) };
		PLAYER_face = UnityBuiltins.parseInt(p[21]);
		GAME_difficulty = UnityBuiltins.parseInt(p[22]);
		PLAYER_level = UnityBuiltins.parseInt(p[24]);
		PLAYER_xp = UnityBuiltins.parseInt(p[25]);
		PLAYER_last_level = UnityBuiltins.parseInt(p[26]);
		PLAYER_next_level = UnityBuiltins.parseInt(p[27]);
		PLAYER_skill_points = UnityBuiltins.parseInt(p[28]);
		PLAYER_skills = p[29];
		PLAYER_recipes = p[30];
		GAME_crate_auto_collect = p[31] == "True";
		GAME_notifications_on = p[32] == "True";
		GAME_notifications_size = UnityBuiltins.parseInt(p[33]);

		// The nulls line up with the constant "False" and "0.0" fields that saveGame writes at
		// positions 4, 6 and 12. The table list must follow the record's field order exactly.
		Array[] modules = { MODULE_type, MODULE_class, MODULE_name, MODULE_sprite, null, MODULE_installed, null, MODULE_energy_use, MODULE_strength, MODULE_special, MODULE_price, MODULE_desc, null, MODULE_id, MODULE_ammo };
		readRecords(section[1], modules);
		// These per-module tables are not saved. They are rebuilt with one entry per loaded module
		// so that every module table keeps the same length as MODULE_name. State and
		// prefab_is_live get a boxed false, charge and last_stat get 0f. The == tests compare
		// table references.
		foreach (Array table in new Array[] { MODULE_state, MODULE_charge, MODULE_last_stat, MODULE_prefab_is_live })
		{
			table.Clear();
			for (int i = 0; i < MODULE_name.length; i++) table.Push(table == MODULE_state || table == MODULE_prefab_is_live ? (object)false : 0f);
		}
		readRecords(section[2], new Array[] { CARGO_class, CARGO_name, CARGO_type, CARGO_price, CARGO_qty, CARGO_desc, CARGO_sprite });
		readRecords(section[3], new Array[] { DB_STATION_name, DB_STATION_price_modifier, DB_STATION_market, DB_STATION_shipyard, DB_STATION_prefab_id, DB_STATION_sprite, DB_STATION_desc });
		readRecords(section[4], new Array[] { GENERATOR.MAP_id, GENERATOR.MAP_name, GENERATOR.MAP_stations, GENERATOR.MAP_asteroids, GENERATOR.MAP_pirates, GENERATOR.MAP_special, GENERATOR.MAP_warpgate, GENERATOR.MAP_start, GENERATOR.MAP_colors, GENERATOR.MAP_galaxy_xyz });

		// Stats fields are "|"-separated, so this split yields one value per stat, plus the
		// placeholders that are ignored.
		string[] st = section[5].Split('|');
		STATS_Total_rocks_mined = UnityBuiltins.parseInt(st[0]);
		STATS_Total_badges = UnityBuiltins.parseInt(st[1]);
		STATS_Total_credits_earned = UnityBuiltins.parseInt(st[2]);
		STATS_Highscore = UnityBuiltins.parseInt(st[3]);
		STATS_Highest_boss_commander_destroyed = UnityBuiltins.parseInt(st[4]);
		STATS_Total_pirates_killed = UnityBuiltins.parseInt(st[5]);
		STATS_achievements = st[6];
		STATS_Total_missiles_fired = UnityBuiltins.parseInt(st[7]);
		STATS_Total_laser_shots = UnityBuiltins.parseInt(st[8]);
		STATS_Total_projectile_shots = UnityBuiltins.parseInt(st[9]);
		STATS_Total_mining_shots = UnityBuiltins.parseInt(st[10]);
		STATS_Total_commanders_destroyed = UnityBuiltins.parseInt(st[11]);
		STATS_Total_jobs_completed = UnityBuiltins.parseInt(st[12]);
		STATS_Total_dens_destroyed = UnityBuiltins.parseInt(st[13]);
		STATS_Highest_den_destroyed = UnityBuiltins.parseInt(st[14]);
		STATS_npcs_killed = UnityBuiltins.parseInt(st[15]);
		STATS_npcs_helped = UnityBuiltins.parseInt(st[16]);
		STATS_npcs_recruited = UnityBuiltins.parseInt(st[17]);
		STATS_drones_lost = UnityBuiltins.parseInt(st[18]);
		STATS_deaths = UnityBuiltins.parseInt(st[19]);
		STATS_crates_recovered = UnityBuiltins.parseInt(st[20]);
		STATS_tours_completed = UnityBuiltins.parseInt(st[21]);
		STATS_ship_kill_dogtags = UnityBuiltins.parseInt(st[22]);

		// Indices 13 to 16 and 18 stay as text, while the others are parsed as int or float,
		// matching the type each option was written with.
		string[] g = section[6].Split('|');
		GENERATOR.number_of_systems = UnityBuiltins.parseInt(g[0]);
		GENERATOR.number_of_stations_per_map = UnityBuiltins.parseInt(g[1]);
		GENERATOR.genopt_pirate_spawn_rate = UnityBuiltins.parseInt(g[2]);
		GENERATOR.genopt_pirate_count = UnityBuiltins.parseInt(g[3]);
		GENERATOR.genopt_pirate_strength = UnityBuiltins.parseInt(g[4]);
		GENERATOR.genopt_pirate_speed = UnityBuiltins.parseInt(g[5]);
		GENERATOR.genopt_pirate_respawn = UnityBuiltins.parseInt(g[6]);
		GENERATOR.genopt_rocks_count = UnityBuiltins.parseInt(g[7]);
		GENERATOR.genopt_rocks_size = UnityBuiltins.parseInt(g[8]);
		GENERATOR.genopt_rocks_rarity = UnityBuiltins.parseInt(g[9]);
		GENERATOR.genopt_stations_prices = UnityBuiltins.parseInt(g[10]);
		GENERATOR.genopt_stations_ships = UnityBuiltins.parseInt(g[11]);
		GENERATOR.genopt_stations_shop = UnityBuiltins.parseInt(g[12]);
		GENERATOR.genopt_map_design = g[13];
		GENERATOR.genopt_map_gates = g[14];
		GENERATOR.genopt_map_color = g[15];
		GENERATOR.genopt_game_win = g[16];
		GENERATOR.genopt_game_win_a = UnityBuiltins.parseInt(g[17]);
		GENERATOR.genopt_game_win_b = g[18];
		GENERATOR.genopt_game_price_speed = UnityBuiltins.parseInt(g[19]);
		GENERATOR.genopt_game_job_speed = UnityBuiltins.parseInt(g[20]);
		GENERATOR.genopt_jobpay_modifier = UnityBuiltins.parseFloat(g[21]);
		GENERATOR.genopt_officer_bonus = UnityBuiltins.parseInt(g[22]);
		GENERATOR.genopt_ship_speed_modifier = UnityBuiltins.parseFloat(g[23]);
		GENERATOR.genopt_recharge_energy_speed_modifier = UnityBuiltins.parseFloat(g[24]);

		readRecords(section[7], new Array[] { HCARGO_class, HCARGO_name, HCARGO_type, HCARGO_price, HCARGO_qty, HCARGO_desc, HCARGO_sprite, HCARGO_station });
		readRecords(section[8], new Array[] { HMODULE_type, HMODULE_class, HMODULE_name, HMODULE_sprite, null, HMODULE_installed, null, HMODULE_energy_use, HMODULE_strength, HMODULE_special, HMODULE_price, HMODULE_desc, null, HMODULE_id, HMODULE_ammo, HMODULE_station });

		// Transient flight state is reset before the ship is built: alive, undocked, no warp chain
		// and no target.
		PLAYER_alive = true;
		SHIP_docked = false;
		PLAYER_warp_chain = string.Empty;
		TARGET_name = "None";
		TARGET_type = "None";
		updateShipStats();
		// PLAYER_ship is read only after makeShip and enterSystem run, so the drones are released
		// from whichever ship object exists after those calls.
		GENERATOR.makeShip("", 0, 0, 0);
		GENERATOR.enterSystem(PLAYER_map_id);
		SCRIPT_ship ship = PLAYER_ship.GetComponent<SCRIPT_ship>();
		GameObject[] kinds = { ship.autogun_drone, ship.heavy_drone, ship.mining_drone };
		for (int k = 0; k < kinds.Length; k++)
		{
			// Each kind is released as many times as its saved count. For example, counts {2, 0,
			// 1} release two autogun drones and one mining drone.
			for (int n = 0; n < drones[k]; n++) ship.release(kinds[k]);
		}
	}

	/// <summary>
	/// Fills parallel tables from "|"-ended records of "~" fields, a table a field (null skips a
	/// field). Numbers come back as numbers, "True" and "False" as bools.
	/// </summary>
	static void readRecords(string records, Array[] tables)
	{
		// Non-null tables are cleared first, so each section replaces a table's contents instead
		// of appending to it. An empty section therefore leaves those tables empty.
		foreach (Array table in tables) if (table != null) table.Clear();
		foreach (string record in records.Split('|'))
		{
			// The "|" that ends each record leaves an empty final piece after the split, for
			// example "a~b|".Split gives ["a~b", ""]. This check skips that piece.
			if (record == string.Empty) continue;
			string[] field = record.Split('~');
			// Field i goes to table i, so a record with fewer fields than tables throws
			// IndexOutOfRangeException, and extra fields are ignored.
			for (int i = 0; i < tables.Length; i++)
			{
				if (tables[i] == null) continue;
				float number;
				object value = field[i];
				// A field that parses under the invariant culture and contains no "," or ":"
				// becomes a number: with a "." it stays a float, otherwise it is cast to int. For
				// example, "0.5" gives 0.5f and "250" gives 250, while "1:2" stays a string. A
				// whole float written as "3" comes back as the int 3.
				if (field[i] == "True" || field[i] == "False") value = field[i] == "True";
				else if (float.TryParse(field[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) && !field[i].Contains(",") && !field[i].Contains(":")) value = field[i].Contains(".") ? (object)number : (int)number;
				tables[i].Push(value);
			}
		}
	}
}
