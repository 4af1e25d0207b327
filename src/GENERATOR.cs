using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The galaxy generator. Its options (genopt_*) are set by the title's Customize panel and saved
/// with the game; its MAP_ tables hold one entry a system.
/// </summary>
[Serializable]
public partial class GENERATOR : MonoBehaviour
{
	//#####  GALAXY: one index a system  ####
	public static UnityScript.Lang.Array MAP_id = new UnityScript.Lang.Array(), MAP_name = new UnityScript.Lang.Array(), MAP_stations = new UnityScript.Lang.Array(), MAP_asteroids = new UnityScript.Lang.Array(), MAP_pirates = new UnityScript.Lang.Array(), MAP_special = new UnityScript.Lang.Array(), MAP_warpgate = new UnityScript.Lang.Array(), MAP_start = new UnityScript.Lang.Array(), MAP_colors = new UnityScript.Lang.Array(), MAP_galaxy_xyz = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array npc_chat = new UnityScript.Lang.Array(), station_shipyard = new UnityScript.Lang.Array();

	//#####  OPTIONS: the title's Reset values  ####
	public static int number_of_systems = 10;
	public static int number_of_stations_per_map = 3;
	public static int genopt_pirate_spawn_rate = 3;
	public static int genopt_pirate_count = 1;
	public static int genopt_pirate_strength = 1;
	public static int genopt_pirate_speed = 1;
	public static int genopt_pirate_respawn = 0;
	public static int genopt_rocks_count = 2;
	public static int genopt_rocks_size = 2;
	public static int genopt_rocks_rarity = 1;
	public static int genopt_stations_prices = 1;
	public static int genopt_stations_ships = 2;
	public static int genopt_stations_shop = 2;
	public static string genopt_map_design = "Random";
	public static string genopt_map_gates = "Linear";
	public static string genopt_map_color = "Random";
	public static string genopt_game_win = "Destroy";
	public static int genopt_game_win_a = 100;
	public static string genopt_game_win_b = "Credits";
	public static int genopt_game_price_speed = 1;
	public static int genopt_game_job_speed = 1;
	public static int genopt_game_start_credits = 2500;
	public static int genopt_tmp_credits_slider = 5;
	public static int genopt_game_start_ship = 0;
	public static float genopt_jobpay_modifier = 1;
	public static int genopt_officer_bonus = 1000;
	public static float genopt_ship_speed_modifier = 1.5f;
	public static float genopt_recharge_energy_speed_modifier = 1;

	/// <summary>
	/// The percent shown on the title: more systems and stronger, faster, more frequent pirates
	/// raise it; bigger and richer rocks, more stations, better pay, faster recharge, a better start
	/// ship and more start credits lower it. The Reset values give 63.
	/// </summary>
	public static float calcDifficulty()
	{
		float rating = number_of_systems * 2
			+ genopt_pirate_count * 3 + genopt_pirate_strength + genopt_pirate_speed * 3 + (6 - genopt_pirate_spawn_rate) * 3 + genopt_pirate_respawn * 10
			+ (6 - genopt_rocks_size) * 2 + (6 - genopt_rocks_count) * 2 + (6 - genopt_rocks_rarity)
			+ (6 - number_of_stations_per_map) * 2;
		rating = rating / genopt_jobpay_modifier / genopt_recharge_energy_speed_modifier - genopt_game_start_ship * 2 - (genopt_tmp_credits_slider - 5) / 10f;
		return Mathf.Max(1, Mathf.Round(rating));
	}

	public static void adjustPrices() { throw new NotImplementedException(); }
	public static void getRareModule(int map_id) { throw new NotImplementedException(); }
	public static void makeAsteroids(int count, int size, Vector3 position, int map_id) { throw new NotImplementedException(); }
	public static IEnumerator makeBoss(string name, int level, Vector3 position) { throw new NotImplementedException(); }
	public static void makeJob() { throw new NotImplementedException(); }
	public static void makeNews(string title, string desc) { throw new NotImplementedException(); }
	public static void makeNpc(int count) { throw new NotImplementedException(); }
	public static void makePirate(int count, int level, Vector3 position) { throw new NotImplementedException(); }
	public static void makeShip(string name, int id, int a, int b) { throw new NotImplementedException(); }
	public static void makeSpecial(int map_id, int type, Vector3 position) { throw new NotImplementedException(); }
}
