using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The galaxy generator. Its options (genopt_*) are set by the title's Customize panel and saved
/// with the game; its MAP_ tables hold one entry a system, and the DB_STATION_ tables of
/// GLOBAL_VARS one entry a station. Entering a system spawns its stations, asteroids, planets,
/// warp gates, dust and NPC traffic from those tables.
/// </summary>
[Serializable]
public partial class GENERATOR : MonoBehaviour
{
	//#####  GALAXY: one index a system  ####
	// MAP_stations: "map:station_id:x:y:z" a station; MAP_asteroids: "asteroid_id:rocks:x:y:z" a
	// cluster; MAP_special: "planet:x:y:z" a planet; MAP_warpgate: "gate_id:to_map" a gate;
	// MAP_start and MAP_galaxy_xyz: "x:y:z"; MAP_colors: "r:g:b" or "Default". Lists are joined
	// by ",".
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

	//#####  PREFABS (set in the inspector)  ####
	public GameObject[] ship_prefabs, npc_prefabs, pirate_prefabs, station_prefabs;
	public GameObject asteroid_prefab, planet_prefab, warpgate_prefab, dust_prefab, crate_prefab, lvl_up_prefab, galaxy_star_prefab, hideout_prefab;

	/// <summary>The generator whose prefabs the static makers use; prefabs outlive its level.</summary>
	static GENERATOR generator;

	static string[] name_start = { "Ar", "Bel", "Cor", "Dra", "Ery", "Fal", "Gor", "Hel", "Ix", "Jan", "Kor", "Lum", "Mor", "Nyx", "Or", "Pra", "Qua", "Rho", "Syl", "Tau", "Ul", "Vex", "Wen", "Xan", "Yor", "Zeb" };
	static string[] name_end = { "ax", "ion", "us", "ara", "eth", "ora", "is", "an", "os", "ium", "ea", "ix" };
	static string[] station_kind = { "Station", "Outpost", "Depot", "Exchange", "Hub" };

	public virtual void Awake()
	{
		generator = this;
		// Chat lines 18 to 42 are recipe hints, one a DB_LAB_recipe row (see GLOBAL_VARS.npcChat).
		npc_chat.Clear();
		string[] chatter = { "Fly safe out there, the pirates have been busy lately.", "I hear the far systems pay better for ore.", "Keep your shields up near the warp gates.", "My cargo bay is full of Adamyte and nobody is buying.", "Dock often. Repairs are cheaper than a new hull.", "The officers guard every sector. Take them down and the sector is yours.", "Deadspace is no place for a small ship.", "Mining drones pay for themselves, if you keep them charged.", "Prices change all the time. Buy low, sell high.", "I lost a whole fleet to a pirate hideout once.", "Crates drift everywhere after a fight. Grab them.", "Never warp with an empty fuel tank.", "The job boards pay well for hunters.", "A bigger cargo bay slows you down.", "Have you tried the laboratory? Strange things happen there.", "Heavy drones hit hard but drink energy.", "The market here is a joke.", "Stay out of my way, prisoner." };
		foreach (string line in chatter) npc_chat.Push(line);
		for (int i = 0; i < 25; i++)
		{
			string[] recipe = ((string)GLOBAL_VARS.DB_LAB_recipe[i] ?? "::::::").Split(':');
			npc_chat.Push("A trader whispers a lab recipe: " + recipe[0] + " + " + recipe[2] + " + " + recipe[4] + " gives " + recipe[6]);
		}
		npc_chat.Push("Safe travels.");
		// Shipyard tiers, cheapest first; the last one is the final system's.
		station_shipyard.Clear();
		foreach (string tier in new string[] { "0,1,2", "1,2,3,4", "3,4,5,6,29", "5,6,7,8,10,30", "7,8,9,11,12,13,31", "13,14,17,20,21,24,27,28,32" }) station_shipyard.Push(tier);
	}

	/// <summary>
	/// Starts the game level: a new game or a saved one when no player's ship is left from an
	/// earlier visit (the station level keeps the space objects, a warp clears them).
	/// </summary>
	public virtual void Start()
	{
		GLOBAL_VARS.GAME_paused = false;
		GLOBAL_VARS.SHIP_docked = false;
		if (!GLOBAL_VARS.PLAYER_ship)
		{
			if (TITLE_SCREEN.PLAYER_gamemode == "Load")
			{
				// Slot 4 is the title's import: the pasted save, kept in slot 3 as its label says.
				GLOBAL_VARS.PLAYER_save_slot = TITLE_SCREEN.save_slot == 4 ? 3 : TITLE_SCREEN.save_slot;
				GLOBAL_VARS.loadGame(TITLE_SCREEN.save_slot == 4 ? GLOBAL_VARS.GAME_save_data : PlayerPrefs.GetString("main_data_" + TITLE_SCREEN.save_slot));
			}
			else
			{
				newGame();
				GLOBAL_VARS.SHIP_last_vector = xyz((string)MAP_start[GLOBAL_VARS.PLAYER_map_id]);
				makeShip("", 0, 0, 0);
				enterSystem(GLOBAL_VARS.PLAYER_map_id);
			}
			GLOBAL_VARS.saveGame();
		}
		else if (GLOBAL_VARS.PLAYER_warpgate_to != GLOBAL_VARS.PLAYER_map_id)
		{
			// A warp: the ship comes out at the new system's gate back to the old one.
			int from = GLOBAL_VARS.PLAYER_map_id;
			enterSystem(GLOBAL_VARS.PLAYER_warpgate_to);
			foreach (GameObject gate in GameObject.FindGameObjectsWithTag("WARPGATE"))
			{
				if (gate.GetComponent<SCRIPT_warpgate>().WARPGATE_map_id == from) GLOBAL_VARS.PLAYER_ship.transform.position = gate.transform.position * 0.95f;
			}
			GLOBAL_VARS.SHIP_set_speed = 0;
			GLOBAL_VARS.SHIP_speed = 0;
			GLOBAL_VARS.PU_pop_up_box_title.Push("Welcome to " + GLOBAL_VARS.PLAYER_map_name);
			GLOBAL_VARS.PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Your ship has warped into system " + GLOBAL_VARS.PLAYER_map_id + ", " + GLOBAL_VARS.PLAYER_map_name + ".</size></color>");
			GLOBAL_VARS.PU_pop_up_box_sprite.Push(104);
		}
	}

	/// <summary>Removes the current system's objects (a warp leaves them behind); the ship and its drones stay.</summary>
	public static void clearSystem()
	{
		GLOBAL_VARS.wipeTagged("ASTEROID", "PLANET", "STATION", "WARPGATE", "NPC", "PIRATE", "CRATE", "DUST", "MAP");
		GLOBAL_VARS.GAME_boss_on_map = false;
	}

	/// <summary>The title's hand-over and a new galaxy: player, start ship and modules, stats.</summary>
	public static void newGame()
	{
		GLOBAL_VARS.PLAYER_name = TITLE_SCREEN.player_name;
		GLOBAL_VARS.PLAYER_face = TITLE_SCREEN.pilot_face;
		GLOBAL_VARS.GAME_difficulty = (int)TITLE_SCREEN.difficulty_rating;
		GLOBAL_VARS.PLAYER_credits = genopt_game_start_credits;
		GLOBAL_VARS.PLAYER_save_slot = 0;
		for (int slot = 3; slot >= 1; slot--)
		{
			if (string.IsNullOrEmpty(PlayerPrefs.GetString("main_data_" + slot))) GLOBAL_VARS.PLAYER_save_slot = slot;
		}
		GLOBAL_VARS.PLAYER_alive = true;
		GLOBAL_VARS.PLAYER_tutorial = true;
		GLOBAL_VARS.PLAYER_plot = 1;
		GLOBAL_VARS.PLAYER_plot_if = 0;
		GLOBAL_VARS.PLAYER_plot_objective = "";
		GLOBAL_VARS.PLAYER_level = 1;
		GLOBAL_VARS.PLAYER_xp = 0;
		GLOBAL_VARS.PLAYER_last_level = 0;
		GLOBAL_VARS.PLAYER_next_level = 100;
		GLOBAL_VARS.PLAYER_skill_points = 0;
		// The library rebuilds the skill list from 40 levels; the stats read the first 25.
		GLOBAL_VARS.PLAYER_skills = String.Join("-", System.Linq.Enumerable.Repeat("0", 40));
		GLOBAL_VARS.PLAYER_recipes = String.Join("-", System.Linq.Enumerable.Repeat("0", 25));
		GLOBAL_VARS.STATS_achievements = String.Join("-", System.Linq.Enumerable.Repeat("0", 26));
		GLOBAL_VARS.PLAYER_warp_chain = string.Empty;
		GLOBAL_VARS.GAME_time = 0;
		GLOBAL_VARS.GAME_notifications_on = true;
		GLOBAL_VARS.GAME_notifications_size = 1;
		GLOBAL_VARS.TARGET_name = "None";
		GLOBAL_VARS.TARGET_type = "None";
		GLOBAL_VARS.SHIP_status = "";
		GLOBAL_VARS.SHIP_autorange = true;
		foreach (UnityScript.Lang.Array table in new UnityScript.Lang.Array[] { GLOBAL_VARS.CARGO_class, GLOBAL_VARS.CARGO_name, GLOBAL_VARS.CARGO_type, GLOBAL_VARS.CARGO_price, GLOBAL_VARS.CARGO_qty, GLOBAL_VARS.CARGO_desc, GLOBAL_VARS.CARGO_sprite, GLOBAL_VARS.JOB_name, GLOBAL_VARS.JOB_type, GLOBAL_VARS.JOB_price, GLOBAL_VARS.JOB_sprite, GLOBAL_VARS.JOB_desc, GLOBAL_VARS.JOB_value_0, GLOBAL_VARS.JOB_value_1, GLOBAL_VARS.JOB_value_2, GLOBAL_VARS.JOB_value_3, GLOBAL_VARS.NEWS_title, GLOBAL_VARS.NEWS_desc, GLOBAL_VARS.HCARGO_name })
		{
			table.Clear();
		}
		GLOBAL_VARS.SHIP_id = genopt_game_start_ship;
		// The start ship comes with the basic mining laser fitted.
		GLOBAL_VARS.MODULE_name.Clear();
		addModule(1, true);
		GLOBAL_VARS.updateShipStats();
		GLOBAL_VARS.SHIP_fuel = GLOBAL_VARS.SHIP_fuel_max;
		GLOBAL_VARS.SHIP_energy = GLOBAL_VARS.SHIP_energy_max;
		GLOBAL_VARS.SHIP_shield = GLOBAL_VARS.SHIP_shield_max;
		GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max;
		makeGalaxy();
		GLOBAL_VARS.PLAYER_map_id = 0;
	}

	/// <summary>Adds a module row for a DB module id to the ship's tables.</summary>
	public static void addModule(int id, bool installed)
	{
		if (GLOBAL_VARS.MODULE_name.length == 0)
		{
			foreach (UnityScript.Lang.Array table in new UnityScript.Lang.Array[] { GLOBAL_VARS.MODULE_type, GLOBAL_VARS.MODULE_class, GLOBAL_VARS.MODULE_sprite, GLOBAL_VARS.MODULE_installed, GLOBAL_VARS.MODULE_energy_use, GLOBAL_VARS.MODULE_strength, GLOBAL_VARS.MODULE_special, GLOBAL_VARS.MODULE_price, GLOBAL_VARS.MODULE_desc, GLOBAL_VARS.MODULE_id, GLOBAL_VARS.MODULE_ammo, GLOBAL_VARS.MODULE_state, GLOBAL_VARS.MODULE_charge, GLOBAL_VARS.MODULE_last_stat, GLOBAL_VARS.MODULE_prefab_is_live })
			{
				table.Clear();
			}
		}
		GLOBAL_VARS.MODULE_type.Push(GLOBAL_VARS.DB_MODULE_type[id]);
		GLOBAL_VARS.MODULE_class.Push(GLOBAL_VARS.DB_MODULE_class[id]);
		GLOBAL_VARS.MODULE_name.Push(GLOBAL_VARS.DB_MODULE_name[id]);
		GLOBAL_VARS.MODULE_sprite.Push(GLOBAL_VARS.DB_MODULE_sprite[id]);
		GLOBAL_VARS.MODULE_installed.Push(installed);
		GLOBAL_VARS.MODULE_energy_use.Push(GLOBAL_VARS.DB_MODULE_energy_use[id]);
		GLOBAL_VARS.MODULE_strength.Push(GLOBAL_VARS.DB_MODULE_strength[id]);
		GLOBAL_VARS.MODULE_special.Push(GLOBAL_VARS.DB_MODULE_special[id]);
		GLOBAL_VARS.MODULE_price.Push(GLOBAL_VARS.DB_MODULE_price[id]);
		GLOBAL_VARS.MODULE_desc.Push(GLOBAL_VARS.DB_MODULE_desc[id]);
		GLOBAL_VARS.MODULE_id.Push(id);
		GLOBAL_VARS.MODULE_ammo.Push(0);
		GLOBAL_VARS.MODULE_state.Push(false);
		GLOBAL_VARS.MODULE_charge.Push(0f);
		GLOBAL_VARS.MODULE_last_stat.Push(0f);
		GLOBAL_VARS.MODULE_prefab_is_live.Push(false);
	}

	static string xyz(Vector3 v) { return (int)v.x + ":" + (int)v.y + ":" + (int)v.z; }
	static Vector3 xyz(string s)
	{
		string[] p = s.Split(':');
		return new Vector3(float.Parse(p[p.Length - 3]), float.Parse(p[p.Length - 2]), float.Parse(p[p.Length - 1]));
	}
	static Vector3 randomSpot(float range) { return new Vector3(UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range, range), UnityEngine.Random.Range(-range / 4, range / 4)); }
	static string randomName() { return name_start[UnityEngine.Random.Range(0, name_start.Length)] + name_end[UnityEngine.Random.Range(0, name_end.Length)]; }

	/// <summary>The pirate level of a system: its share of all systems scaled to 14, rounded up.</summary>
	public static int systemLevel(int map_id) { return Mathf.CeilToInt((float)map_id / number_of_systems * 14f); }

	/// <summary>Builds the MAP_ tables, the stations and the gates of number_of_systems systems.</summary>
	public static void makeGalaxy()
	{
		foreach (UnityScript.Lang.Array table in new UnityScript.Lang.Array[] { MAP_id, MAP_name, MAP_stations, MAP_asteroids, MAP_pirates, MAP_special, MAP_warpgate, MAP_start, MAP_colors, MAP_galaxy_xyz, GLOBAL_VARS.DB_STATION_name, GLOBAL_VARS.DB_STATION_price_modifier, GLOBAL_VARS.DB_STATION_market, GLOBAL_VARS.DB_STATION_shipyard, GLOBAL_VARS.DB_STATION_prefab_id, GLOBAL_VARS.DB_STATION_sprite, GLOBAL_VARS.DB_STATION_desc })
		{
			table.Clear();
		}
		int prefabs = generator && generator.station_prefabs != null && generator.station_prefabs.Length > 0 ? generator.station_prefabs.Length : 1;
		for (int i = 0; i < number_of_systems; i++)
		{
			string name = randomName();
			for (int k = 0; k < MAP_name.length; k++) if ((string)MAP_name[k] == name) name = randomName() + " " + (i + 1);
			MAP_id.Push(i);
			MAP_name.Push(name);
			Vector3 galaxy = genopt_map_design == "Spiral"
				? new Vector3(Mathf.Cos(i * 0.7f) * (3000 + i * 1200), Mathf.Sin(i * 0.7f) * (3000 + i * 1200), UnityEngine.Random.Range(-500, 500))
				: randomSpot(2000 * Mathf.Sqrt(number_of_systems));
			MAP_galaxy_xyz.Push(xyz(galaxy));
			MAP_colors.Push(genopt_map_color == "Random" ? UnityEngine.Random.Range(0, 100) + ":" + UnityEngine.Random.Range(0, 100) + ":" + UnityEngine.Random.Range(0, 100) : "Default");
			MAP_start.Push(xyz(randomSpot(150)));
			MAP_pirates.Push(systemLevel(i));

			// Stations, each with its own row in the DB_STATION_ tables.
			string stations = string.Empty;
			int count = UnityEngine.Random.Range(1, number_of_stations_per_map + 1);
			for (int s = 0; s < count; s++)
			{
				int id = GLOBAL_VARS.DB_STATION_name.length;
				GLOBAL_VARS.DB_STATION_name.Push(name + " " + station_kind[s % station_kind.Length] + (s >= station_kind.Length ? " " + s : ""));
				GLOBAL_VARS.DB_STATION_price_modifier.Push(Mathf.Round((1 + UnityEngine.Random.Range(-genopt_stations_prices, genopt_stations_prices) * 0.05f) * 100) / 100);
				GLOBAL_VARS.DB_STATION_market.Push(makeMarket());
				int tier = Mathf.Min(4, i * 5 / number_of_systems + UnityEngine.Random.Range(0, genopt_stations_ships));
				GLOBAL_VARS.DB_STATION_shipyard.Push(station_shipyard[tier]);
				GLOBAL_VARS.DB_STATION_prefab_id.Push(UnityEngine.Random.Range(0, prefabs));
				GLOBAL_VARS.DB_STATION_sprite.Push(101);
				// Hangar space, then the three stored ships; -1 is none.
				GLOBAL_VARS.DB_STATION_desc.Push("-1,-1,-1,-1");
				stations += (s > 0 ? "," : "") + i + ":" + id + ":" + xyz(randomSpot(250));
			}
			MAP_stations.Push(stations);

			// Asteroid clusters: richer ore in later systems and with more rarity.
			string clusters = string.Empty;
			int cluster_count = UnityEngine.Random.Range(2, 4 + genopt_rocks_count);
			for (int c = 0; c < cluster_count; c++)
			{
				int ore = Mathf.Min(GLOBAL_VARS.DB_ASTEROID_name.length - 1, UnityEngine.Random.Range(0, 1 + i * 7 / number_of_systems + genopt_rocks_rarity));
				clusters += (c > 0 ? "," : "") + ore + ":" + UnityEngine.Random.Range(2, 3 + genopt_rocks_count * 2) + ":" + xyz(randomSpot(300));
			}
			MAP_asteroids.Push(clusters);

			string planets = string.Empty;
			int planet_count = UnityEngine.Random.Range(1, 4);
			for (int p = 0; p < planet_count; p++)
			{
				planets += (p > 0 ? "," : "") + "planet:" + xyz(randomSpot(400));
			}
			MAP_special.Push(planets);
			MAP_warpgate.Push(string.Empty);
		}

		// Gates: every system to the next ("Linear"), plus some links across ("Mixed").
		int gate_id = 0;
		for (int i = 0; i + 1 < number_of_systems; i++)
		{
			linkSystems(i, i + 1, ref gate_id);
			if (genopt_map_gates == "Mixed" && i + 2 < number_of_systems && UnityEngine.Random.Range(0, 3) == 0)
			{
				linkSystems(i, UnityEngine.Random.Range(i + 2, number_of_systems), ref gate_id);
			}
		}
	}

	static void linkSystems(int a, int b, ref int gate_id)
	{
		MAP_warpgate[a] = (string)MAP_warpgate[a] + ((string)MAP_warpgate[a] == string.Empty ? "" : ",") + gate_id++ + ":" + b;
		MAP_warpgate[b] = (string)MAP_warpgate[b] + ((string)MAP_warpgate[b] == string.Empty ? "" : ",") + gate_id++ + ":" + a;
	}

	/// <summary>A station's market: a comma list of DB module ids, longer with genopt_stations_shop.</summary>
	static string makeMarket()
	{
		string market = string.Empty;
		int items = UnityEngine.Random.Range(6, 6 + genopt_stations_shop * 8);
		for (int m = 1; m < GLOBAL_VARS.DB_MODULE_name.length && items > 0; m++)
		{
			if (UnityEngine.Random.Range(0, GLOBAL_VARS.DB_MODULE_name.length) < items * 2 && !((string)GLOBAL_VARS.DB_MODULE_name[m]).StartsWith("PROTOTYPE"))
			{
				market += (market == string.Empty ? "" : ",") + m;
				items--;
			}
		}
		return market;
	}

	/// <summary>Spawns a system's objects and makes it the player's: stations, rocks, planets, gates, dust, NPCs, the map.</summary>
	public static void enterSystem(int map_id)
	{
		GLOBAL_VARS.PLAYER_map_id = map_id;
		GLOBAL_VARS.PLAYER_warpgate_to = map_id;
		GLOBAL_VARS.PLAYER_map_name = (string)MAP_name[map_id];
		foreach (string entry in ((string)MAP_stations[map_id]).Split(','))
		{
			int id = int.Parse(entry.Split(':')[1]);
			GameObject station = spawn(generator.station_prefabs[UnityScript.Lang.UnityBuiltins.parseInt(GLOBAL_VARS.DB_STATION_prefab_id[id]) % generator.station_prefabs.Length], xyz(entry));
			station.name = (string)GLOBAL_VARS.DB_STATION_name[id];
			SCRIPT_planet body = station.GetComponent<SCRIPT_planet>();
			body.PLANET_name = station.name;
			body.PLANET_type = "Station";
		}
		foreach (string entry in ((string)MAP_asteroids[map_id]).Split(','))
		{
			string[] cluster = entry.Split(':');
			makeAsteroids(int.Parse(cluster[1]), int.Parse(cluster[0]), xyz(entry), 60);
		}
		foreach (string entry in ((string)MAP_special[map_id]).Split(','))
		{
			if (entry != string.Empty) spawn(generator.planet_prefab, xyz(entry)).GetComponent<SCRIPT_planet>().PLANET_name = randomName();
		}
		foreach (string entry in ((string)MAP_warpgate[map_id]).Split(','))
		{
			if (entry == string.Empty) continue;
			string[] gate = entry.Split(':');
			int to = int.Parse(gate[1]);
			// A gate stands at the system's edge, in the direction of the system it leads to.
			Vector3 way = xyz((string)MAP_galaxy_xyz[to]) - xyz((string)MAP_galaxy_xyz[map_id]);
			SCRIPT_warpgate script = spawn(generator.warpgate_prefab, way.normalized * 500).GetComponent<SCRIPT_warpgate>();
			script.WARPGATE_id = int.Parse(gate[0]);
			script.WARPGATE_map_id = to;
			script.WARPGATE_sprite = 104;
			script.WARPGATE_name = "Warp Gate to " + MAP_name[to];
			script.gameObject.name = script.WARPGATE_name;
		}
		for (int d = UnityEngine.Random.Range(2, 5); d > 0; d--)
		{
			spawn(generator.dust_prefab, randomSpot(400));
		}
		// The galaxy map: a star a system, placed relative to this one.
		Vector3 here = xyz((string)MAP_galaxy_xyz[map_id]);
		for (int i = 0; i < MAP_name.length; i++)
		{
			SCRIPT_galaxy_map star = spawn(generator.galaxy_star_prefab, xyz((string)MAP_galaxy_xyz[i]) - here).GetComponent<SCRIPT_galaxy_map>();
			star.MAP_id = i;
			star.MAP_name = (string)MAP_name[i];
			star.gameObject.name = "Star " + i + " " + MAP_name[i];
		}
		makeNpc(UnityEngine.Random.Range(1, 3));
		GLOBAL_VARS.SHIP_status = "Entered " + GLOBAL_VARS.PLAYER_map_name;
	}

	static GameObject spawn(GameObject prefab, Vector3 position)
	{
		return (GameObject)Instantiate(prefab, position, Quaternion.identity);
	}

	/// <summary>The player's ship of SHIP_id (as updateShipStats set SHIP_prefab_id) at SHIP_last_vector.</summary>
	public static void makeShip(string ship_name, int x, int y, int z)
	{
		GameObject ship = spawn(generator.ship_prefabs[GLOBAL_VARS.SHIP_prefab_id % generator.ship_prefabs.Length], GLOBAL_VARS.SHIP_last_vector);
		ship.name = ship_name == string.Empty ? (string)GLOBAL_VARS.DB_SHIP_name[GLOBAL_VARS.SHIP_id] : ship_name;
		GLOBAL_VARS.PLAYER_ship = ship;
		GLOBAL_VARS.PLAYER_alive = true;
	}

	/// <summary>A cluster of rocks of one ore around a point.</summary>
	public static void makeAsteroids(int count, int asteroid_id, Vector3 position, int spread)
	{
		for (int r = 0; r < count; r++)
		{
			SCRIPT_asteroid rock = spawn(generator.asteroid_prefab, position + randomSpot(spread)).GetComponent<SCRIPT_asteroid>();
			rock.ASTEROID_id = asteroid_id;
			rock.ASTEROID_rally = position;
			rock.gameObject.name = GLOBAL_VARS.DB_ASTEROID_name[asteroid_id] + " Asteroid";
		}
	}

	/// <summary>NPC traffic coming in at a random gate (or near the sun when the system has none).</summary>
	public static void makeNpc(int count)
	{
		GameObject[] gates = GameObject.FindGameObjectsWithTag("WARPGATE");
		for (int n = 0; n < count; n++)
		{
			int id = UnityEngine.Random.Range(0, GLOBAL_VARS.DB_SHIP_npc_name.length);
			Vector3 at = gates.Length > 0 ? gates[UnityEngine.Random.Range(0, gates.Length)].transform.position : randomSpot(300);
			SCRIPT_npc_ship npc = spawn(generator.npc_prefabs[UnityScript.Lang.UnityBuiltins.parseInt(GLOBAL_VARS.DB_SHIP_npc_prefab_id[id]) % generator.npc_prefabs.Length], at + randomSpot(20)).GetComponent<SCRIPT_npc_ship>();
			npc.SHIP_id = id;
			npc.SHIP_name = (string)GLOBAL_VARS.DB_SHIP_npc_name[id];
			npc.SHIP_chat = true;
			npc.gameObject.name = npc.SHIP_name;
		}
	}

	/// <summary>A squad of pirates around a point, of about the given level.</summary>
	public static void makePirate(int count, int level, Vector3 position)
	{
		for (int n = 0; n < count; n++)
		{
			int id = Mathf.Max(0, Mathf.Min(GLOBAL_VARS.DB_SHIP_pirate_name.length - 1, level - UnityEngine.Random.Range(0, 3)));
			pirate(id, position + randomSpot(30)).gameObject.name = (string)GLOBAL_VARS.DB_SHIP_pirate_name[id];
		}
	}

	static SCRIPT_pirate_ship pirate(int id, Vector3 position)
	{
		// A negative id is a hideout (SCRIPT_den marks it).
		GameObject ship = id < 0 ? spawn(generator.hideout_prefab, position) : spawn(generator.pirate_prefabs[UnityScript.Lang.UnityBuiltins.parseInt(GLOBAL_VARS.DB_SHIP_pirate_prefab_id[Mathf.Min(id, GLOBAL_VARS.DB_SHIP_pirate_name.length - 1)]) % generator.pirate_prefabs.Length], position);
		SCRIPT_pirate_ship script = ship.GetComponent<SCRIPT_pirate_ship>();
		script.SHIP_id = id;
		return script;
	}

	/// <summary>An officer (or a named commander) of a level, coming in a moment after its escorts.</summary>
	public static IEnumerator makeBoss(string name, int level, Vector3 position)
	{
		yield return new WaitForSeconds(1);
		int id = Mathf.Max(0, Mathf.Min(GLOBAL_VARS.DB_SHIP_pirate_name.length - 1, level));
		SCRIPT_pirate_ship boss = pirate(id, position);
		boss.SHIP_isboss = true;
		boss.SHIP_name = name == string.Empty ? GLOBAL_VARS.DB_SHIP_pirate_name[id] + " Officer" : name;
		boss.gameObject.name = boss.SHIP_name;
	}

	/// <summary>Special objects: 2 a crate, 11 a pirate hideout, 14 the level-up effect.</summary>
	public static void makeSpecial(int map_id, int type, Vector3 position)
	{
		if (type == 2) spawn(generator.crate_prefab, position);
		if (type == 11) pirate(-1, position).gameObject.name = "Pirate Hideout";
		if (type == 14) spawn(generator.lvl_up_prefab, position);
	}

	/// <summary>A price tick: every station's modifier drifts, more with genopt_stations_prices, between 0.5 and 1.5.</summary>
	public static void adjustPrices()
	{
		for (int id = 0; id < GLOBAL_VARS.DB_STATION_price_modifier.length; id++)
		{
			float price = Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[id]) + UnityEngine.Random.Range(-0.02f, 0.02f) * genopt_stations_prices;
			GLOBAL_VARS.DB_STATION_price_modifier[id] = Mathf.Round(Mathf.Clamp(price, 0.5f, 1.5f) * 100) / 100;
		}
	}

	/// <summary>A crate's rare find: a prototype module, added to the ship's modules uninstalled.</summary>
	public static void getRareModule(int map_id)
	{
		UnityScript.Lang.Array rare = new UnityScript.Lang.Array();
		for (int id = 0; id < GLOBAL_VARS.DB_MODULE_name.length; id++)
		{
			if (((string)GLOBAL_VARS.DB_MODULE_name[id]).StartsWith("PROTOTYPE")) rare.Push(id);
		}
		int found = (int)rare[UnityEngine.Random.Range(0, rare.length)];
		addModule(found, false);
		GLOBAL_VARS.SHIP_status = "Crate: " + GLOBAL_VARS.DB_MODULE_name[found] + " recovered.";
		GLOBAL_VARS.PU_pop_up_box_title.Push("Rare Module Recovered!");
		GLOBAL_VARS.PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>The Crate contains a " + GLOBAL_VARS.DB_MODULE_name[found] + ". Install it at any station garage.</size></color>");
		GLOBAL_VARS.PU_pop_up_box_sprite.Push(GLOBAL_VARS.DB_MODULE_sprite[found]);
	}

	/// <summary>
	/// A job on a station's board: mine ore, deliver a trade good, or hunt pirates. JOB_value_0 is
	/// the item (asteroid, module or pirate id), _1 its name, _2 the quantity, _3 the station.
	/// </summary>
	public static void makeJob()
	{
		if (GLOBAL_VARS.DB_STATION_name.length == 0) return;
		int kind = UnityEngine.Random.Range(0, GLOBAL_VARS.DB_JOB_name.length);
		string type = (string)GLOBAL_VARS.DB_JOB_type[kind];
		string station = (string)GLOBAL_VARS.DB_STATION_name[UnityEngine.Random.Range(0, GLOBAL_VARS.DB_STATION_name.length)];
		int item, qty;
		string name;
		float worth;
		if (type == "Mine")
		{
			item = UnityEngine.Random.Range(0, Mathf.Min(GLOBAL_VARS.DB_ASTEROID_name.length, 2 + GLOBAL_VARS.PLAYER_map_id));
			name = (string)GLOBAL_VARS.DB_ASTEROID_name[item];
			qty = UnityEngine.Random.Range(10, 60);
			worth = Convert.ToSingle(GLOBAL_VARS.DB_ASTEROID_price[item]);
		}
		else if (type == "Trade")
		{
			UnityScript.Lang.Array goods = new UnityScript.Lang.Array();
			for (int id = 0; id < GLOBAL_VARS.DB_MODULE_type.length; id++)
			{
				if ((string)GLOBAL_VARS.DB_MODULE_type[id] == "Trade Good") goods.Push(id);
			}
			item = (int)goods[UnityEngine.Random.Range(0, goods.length)];
			name = (string)GLOBAL_VARS.DB_MODULE_name[item];
			qty = UnityEngine.Random.Range(5, 30);
			worth = Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[item]);
		}
		else
		{
			item = Mathf.Min(GLOBAL_VARS.DB_SHIP_pirate_name.length - 1, systemLevel(GLOBAL_VARS.PLAYER_map_id));
			name = (string)GLOBAL_VARS.DB_SHIP_pirate_name[item];
			qty = UnityEngine.Random.Range(1, 6);
			worth = 100 + item * 50;
		}
		GLOBAL_VARS.JOB_name.Push(GLOBAL_VARS.DB_JOB_name[kind] + " - " + station);
		GLOBAL_VARS.JOB_type.Push(type);
		GLOBAL_VARS.JOB_price.Push(Mathf.Round(qty * worth * Convert.ToSingle(GLOBAL_VARS.DB_JOB_price[kind]) * genopt_jobpay_modifier));
		GLOBAL_VARS.JOB_sprite.Push(GLOBAL_VARS.DB_JOB_sprite[kind]);
		GLOBAL_VARS.JOB_desc.Push(((string)GLOBAL_VARS.DB_JOB_desc[kind]).Replace("NUMBER", qty.ToString()).Replace("ASTEROID", name).Replace("ITEM", name).Replace("SHIP", name).Replace("STATION", station));
		GLOBAL_VARS.JOB_value_0.Push(item);
		GLOBAL_VARS.JOB_value_1.Push(name);
		GLOBAL_VARS.JOB_value_2.Push(qty);
		GLOBAL_VARS.JOB_value_3.Push(station);
	}

	/// <summary>A news item for the stations' news window; the last 20 are kept.</summary>
	public static void makeNews(string title, string desc)
	{
		GLOBAL_VARS.NEWS_title.Push(title);
		GLOBAL_VARS.NEWS_desc.Push(desc);
		if (GLOBAL_VARS.NEWS_title.length > 20)
		{
			GLOBAL_VARS.NEWS_title.RemoveAt(0);
			GLOBAL_VARS.NEWS_desc.RemoveAt(0);
		}
	}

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
}
