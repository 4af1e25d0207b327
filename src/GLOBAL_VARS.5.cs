using UnityEngine;

public partial class GLOBAL_VARS : MonoBehaviour
{
	public static void saveGame()
	{
		float posX = PLAYER_ship.transform.position.x;
		float posY = PLAYER_ship.transform.position.y;
		float posZ = PLAYER_ship.transform.position.z;
		int autogunDrones = 0;
		int heavyDrones = 0;
		int miningDrones = 0;
		int supportDrones = 0;
		// Drones are counted by their Unity clone name, so a renamed prefab or an instance not
		// named "(Clone)" is dropped from the save without notice.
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

		string stationData = string.Empty;
		for (int i = 0; i < DB_STATION_name.length; i++)
		{
			// Every record ends with "|", so a filled list ends in "|" and an empty one is an
			// empty string.
			stationData += DB_STATION_name[i] + "~" + DB_STATION_price_modifier[i] + "~" + DB_STATION_market[i] + "~" + DB_STATION_shipyard[i] + "~" + DB_STATION_prefab_id[i] + "~" + DB_STATION_sprite[i] + "~" + DB_STATION_desc[i] + "|";
		}

		string mapData = string.Empty;
		for (int i = 0; i < GENERATOR.MAP_name.length; i++)
		{
			mapData += GENERATOR.MAP_id[i] + "~" + GENERATOR.MAP_name[i] + "~" + GENERATOR.MAP_stations[i] + "~" + GENERATOR.MAP_asteroids[i] + "~" + GENERATOR.MAP_pirates[i] + "~" + GENERATOR.MAP_special[i] + "~" + GENERATOR.MAP_warpgate[i] + "~" + GENERATOR.MAP_start[i] + "~" + GENERATOR.MAP_colors[i] + "~" + GENERATOR.MAP_galaxy_xyz[i] + "|";
		}

		string playerData = string.Empty;
		// Fields are "~"-separated by position, and the ship position is one field split by ":". A
		// text field holding "~", "|", "^" or ":" would shift every later field on load.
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
			// Module records keep constant "False" and "0.0" fields, so positions stay fixed
			// across the installed and hangar layouts.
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
			hangarModuleData += HMODULE_type[i] + "~" + HMODULE_class[i] + "~" + HMODULE_name[i] + "~" + HMODULE_sprite[i] + "~False~" + HMODULE_installed[i] + "~";
			// Hangar modules match the installed-module layout plus a trailing station field, so
			// one record parser can cover both if it reads the extra field.
			hangarModuleData += "False~" + HMODULE_energy_use[i] + "~" + HMODULE_strength[i] + "~" + HMODULE_special[i] + "~" + HMODULE_price[i] + "~" + HMODULE_desc[i] + "~0.0~" + HMODULE_id[i] + "~" + HMODULE_ammo[i] + "~" + HMODULE_station[i] + "|";
		}

		// Stats use "|" as their field separator, unlike "~" elsewhere, because this section is
		// one record and not a list.
		string statsData = STATS_Total_rocks_mined + "|" + STATS_Total_badges + "|" + STATS_Total_credits_earned + "|" + STATS_Highscore + "|" + STATS_Highest_boss_commander_destroyed + "|" + STATS_Total_pirates_killed + "|" + STATS_achievements;
		statsData += "|" + STATS_Total_missiles_fired + "|" + STATS_Total_laser_shots + "|" + STATS_Total_projectile_shots + "|" + STATS_Total_mining_shots + "|" + STATS_Total_commanders_destroyed + "|" + STATS_Total_jobs_completed;
		statsData += "|" + STATS_Total_dens_destroyed + "|" + STATS_Highest_den_destroyed + "|" + STATS_npcs_killed + "|" + STATS_npcs_helped + "|" + STATS_npcs_recruited + "|" + STATS_drones_lost + "|" + STATS_deaths + "|" + STATS_crates_recovered;
		// The blank "|" fields keep the stats count fixed so later counters can fill them in.
		statsData += "|" + STATS_tours_completed + "|" + STATS_ship_kill_dogtags + "| | | | | | | | | | | | | | | | | ";

		string generatorData = string.Empty;
		// Generator options are positional and have no trailing "|".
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

		// Section order is the load contract: player, installed modules, cargo, stations, map,
		// stats, generator options, hangar cargo, hangar modules, joined by "^". A reader that
		// splits on "^" depends on this order, so a new section belongs at the end.
		string saveData = playerData + "^" + moduleData + "^" + cargoData + "^" + stationData + "^" + mapData + "^" + statsData + "^" + generatorData + "^" + hangarCargoData + "^" + hangarModuleData;
		// Only slots 1 to 3 are written. For any other slot, PlayerPrefs.Save still runs, the
		// status still reads "Game Saved", and GAME_save_data still holds the text, but no key is
		// written.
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
		// This flushes PlayerPrefs to disk now, not at application quit, so a crash after saving
		// keeps the data.
		PlayerPrefs.Save();
		SHIP_status = "Game Saved";
		GAME_save_data = saveData;
	}
}
