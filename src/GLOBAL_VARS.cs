/*
 * Holds the game's shared state as public static fields on a MonoBehaviour: camera position, game
 * flags and timers, lifetime statistics, the current targets, player and ship values, module stats
 * and buffs, window flags, and groups of table arrays. No methods are declared here, so other code
 * reads and writes every value directly through the class name. Because the fields are static,
 * every instance of the component sees the same values and no instance is needed to reach them.
 * Scalars start at their C# defaults until something assigns them, and each table array is created
 * empty when the type is first used. Static fields are not tied to any scene object, so they keep
 * their values across scene loads while the game runs.
 */
using UnityEngine;
using System;

[Serializable]
public partial class GLOBAL_VARS : MonoBehaviour
{
	/// <summary>
	/// Vector3 is a struct, so reading this field gives a copy; changing that copy's x, y or z does
	/// not change the stored position until the whole value is assigned back.
	/// </summary>
	public static Vector3 CAM_position;
	
	//#####  GAME   ####################
	public static float GAME_time;
	/// <summary>
	/// Plain counters with no bounds checks here; they start at 0 and hold whatever the last writer
	/// stored, including a negative value.
	/// </summary>
	public static int GAME_pirates_on_map;
	public static int GAME_npc_on_map;
	public static bool GAME_boss_on_map;
	public static bool GAME_auto_refuel;
	public static bool GAME_auto_repair;
	/// <summary>
	/// Setting this bool has no side effects, so it does not stop time or physics by itself; code
	/// that must halt while paused has to test it.
	/// </summary>
	public static bool GAME_paused;
	public static int GAME_difficulty;
	public static bool GAME_rightclick_key;
	public static bool GAME_invert_controls;
	/// <summary>
	/// The position and the flag below are separate fields: the position keeps its last value after
	/// the flag turns false, and reads Vector3.zero before it is ever set.
	/// </summary>
	public static Vector3 GAME_last_deadspace_xyz;
	public static bool GAME_player_in_deadspace;

	//#####  STATS  ####################
	public static int STATS_Total_rocks_mined;
	/// <summary>
	/// Every STATS counter here is an int, so it tops out at 2,147,483,647; in C#'s default
	/// unchecked context, adding 1 past that wraps to -2,147,483,648.
	/// </summary>
	public static int STATS_Total_pirates_killed;
	public static int STATS_Total_credits_earned;
	public static int STATS_Highscore;
	public static int STATS_Highest_boss_commander_destroyed;
	public static int STATS_Total_badges;
	public static int STATS_Total_missiles_fired;
	public static int STATS_Total_laser_shots;
	public static int STATS_Total_projectile_shots;
	public static int STATS_Total_mining_shots;
	public static int STATS_Total_commanders_destroyed;
	public static int STATS_Total_jobs_completed;
	public static int STATS_Total_dens_destroyed;
	public static int STATS_Highest_den_destroyed;
	public static int STATS_npcs_killed;
	public static int STATS_npcs_helped;
	public static int STATS_npcs_recruited;
	public static int STATS_drones_lost;
	public static int STATS_deaths;
	public static int STATS_crates_recovered;
	public static int STATS_tours_completed;
	public static bool TMP_carrier_purchased;
	
	//#####  TARGET  ###################
	public static GameObject TARGET;
	/// <summary>
	/// The id, sprite, GUI position and orbit speed are stored beside TARGET, not derived from it,
	/// so each has to be rewritten whenever TARGET changes.
	/// </summary>
	public static int TARGET_id;
	public static int TARGET_sprite;
	public static Vector3 TARGET_gui_position;
	public static float TARGET_orbit_speed;
	public static bool TARGET_auto_target;
	
	/// <summary>
	/// Unity overloads == for GameObject, so a destroyed object left in this field compares equal
	/// to null even though the C# reference is still set; MO_TARGET == null therefore catches both
	/// cases.
	/// </summary>
	public static GameObject MO_TARGET;
	public static string MO_TARGET_name;
	public static string MO_TARGET_type;
	public static Vector3 MO_TARGET_gui_position;
	public static float MO_TARGET_orbit_speed;
	
	//#####  PLAYER  ###################
	public static string PLAYER_name;
	/// <summary>
	/// Starts null until assigned; reaching a transform or component through it before then throws
	/// a NullReferenceException.
	/// </summary>
	public static GameObject PLAYER_ship;
	public static bool PLAYER_pilot_mode;
	public static bool PLAYER_alive;
	public static bool PLAYER_peace;
	public static int PLAYER_map_id;
	public static string PLAYER_map_name;
	public static int PLAYER_warpgate_to;	
	/// <summary>
	/// The destination id above and this position are independent fields, and both keep their last
	/// values after a warp unless something clears them.
	/// </summary>
	public static Vector3 PLAYER_warpgate_dxyz;
	public static bool PLAYER_tutorial;
	public static int PLAYER_plot_if;
	public static int PLAYER_save_slot;
	public static int PLAYER_face;
	public static bool PLAYER_autowarp_on;
	/// <summary>
	/// Credits are a float here, while STATS_Total_credits_earned is an int, so adding one into the
	/// other needs an explicit cast, which truncates toward zero: 12.9 credits counted as (int)
	/// adds 12.
	/// </summary>
	public static float PLAYER_credits;
	
	//#####  SHIP  ####################
	public static int SHIP_id;
	public static string SHIP_name;
	public static string SHIP_desc;
	public static float SHIP_price;
	public static int SHIP_slot;
	public static int SHIP_s_slot;
	public static int SHIP_m_slot;
	public static int SHIP_s_count;
	public static int SHIP_a_count;
	public static int SHIP_m_count;
	public static float SHIP_turn_speed;
	public static int SHIP_prefab_id;
	public static Vector3 SHIP_last_vector;//direction ship is facing

	//###########   MODULES   #############
	//engines
	public static int SHIP_engine_module_id;
	public static string SHIP_engine_module;
	public static float SHIP_set_speed;
	/// <summary>
	/// Set speed, current speed and maximum speed are three independent floats; nothing in this
	/// class keeps SHIP_speed within SHIP_speed_max.
	/// </summary>
	public static float SHIP_speed;
	public static float SHIP_speed_max;
	public static float SHIP_acceleration;
	public static float SHIP_brakes;
	public static float SHIP_brakes_lag;
	
	//targeting
	public static string SHIP_targeting_module;
	public static int SHIP_targeting_module_id;
	public static float SHIP_lock_range;
	public static float SHIP_target_distance;
	public static float SHIP_mo_target_distance;
	public static bool SHIP_autorange;
	
	//mining
	public static bool SHIP_mining_laser_sound;
	
	//cargo
	public static string SHIP_cargo_module;
	public static int SHIP_cargo_module_id;
	/// <summary>
	/// Used, free and max cargo space are stored rather than computed: with max 100 and used 40,
	/// free reads 60 only if the writer also stored 60.
	/// </summary>
	public static float SHIP_cargo_space_used;
	public static float SHIP_cargo_space_free;
	public static float SHIP_cargo_space_max;
	public static float SHIP_cargo_brakes_lag;
	
	//fuel
	public static string SHIP_fuel_module;
	public static int SHIP_fuel_module_id;
	public static float SHIP_fuel_burn;
	/// <summary>
	/// Fuel and its maximum are separate floats with no clamp here, so a value above SHIP_fuel_max
	/// or below zero is kept as written.
	/// </summary>
	public static float SHIP_fuel;
	public static float SHIP_fuel_max;
	public static float SHIP_fuel_turn_lag;
	
	//hull
	public static string SHIP_hull_module;
	public static int SHIP_hull_module_id;
	/// <summary>
	/// Both hull values start at 0, so a ratio SHIP_hull / SHIP_hull_max taken before either is set
	/// is 0/0, which for floats gives NaN rather than an exception.
	/// </summary>
	public static float SHIP_hull;
	public static float SHIP_hull_max;
	
	//shield
	public static string SHIP_shield_module;
	public static int SHIP_shield_module_id;
	public static float SHIP_shield;
	public static float SHIP_shield_max;

	//energy	
	public static string SHIP_energy_module;
	public static int SHIP_energy_module_id;
	public static float SHIP_energy;
	public static float SHIP_energy_max;
	/// <summary>
	/// Charge, maximum and recharge rate are separate values; nothing here applies the rate to
	/// SHIP_energy.
	/// </summary>
	public static float SHIP_energy_recharge_rate;	
	
	//ship other
	public static string SHIP_status;
	public static int SHIP_status_fade;
	public static bool SHIP_docked;
	/// <summary>
	/// The docked id, name and description are separate from SHIP_docked and keep their last values
	/// after that flag turns false.
	/// </summary>
	public static int SHIP_docked_with_id;
	public static string SHIP_docked_with_name;
	public static string SHIP_docked_with_desc;
	public static int SHIP_drone_count;
	public static int SHIP_drone_add;
	public static bool SHIP_drone_energy_low;
	public static bool SHIP_autodock;
	public static bool SHIP_autowarp;
	public static bool SHIP_cloaked;

	//####### BUFFS #######
	//engine
	public static int SHIP_buff_speed;
	//hull
	public static int SHIP_buff_hull;
	//fuel
	public static int SHIP_buff_fuel_burn;
	//energy
	public static int SHIP_buff_energy_recharge;
	/// <summary>
	/// Buff values in this group are ints, so a fractional bonus cannot be held in them;
	/// SHIP_buff_shield_recharger below is the one float.
	/// </summary>
	public static int SHIP_buff_energy_modules;
	public static int SHIP_buff_cargo;
	//mining
	public static int SHIP_buff_mining;
	public static int SHIP_buff_mining_laser_rate;
	public static int SHIP_buff_mining_laser_energy;
	//laser
	public static int SHIP_buff_laser_rate;
	public static int SHIP_buff_laser_dmg;
	public static int SHIP_buff_laser_range;
	public static int SHIP_buff_laser_energy;
	//projectile
	public static int SHIP_buff_projectile_rate;
	public static int SHIP_buff_projectile_dmg;
	public static int SHIP_buff_projectile_energy;
	public static int SHIP_buff_projectile_range;
	//missile
	public static int SHIP_buff_missile_rate;
	public static int SHIP_buff_missile_dmg;
	public static int SHIP_buff_missile_energy;
	public static int SHIP_buff_missile_range;
	//other
	public static int SHIP_buff_accelerate;
	public static int SHIP_buff_drone_count;
	/// <summary>
	/// The only float buff; in an expression with the int buffs, C# promotes the whole result to
	/// float.
	/// </summary>
	public static float SHIP_buff_shield_recharger;
	public static int SHIP_buff_shield_max;
	public static int SHIP_buff_anti_missile;
	public static int SHIP_buff_anti_ammo;
	public static int SHIP_buff_anti_laser;
	public static int SHIP_buff_asteroid_value;
	public static int SHIP_buff_drone_range;
	public static int SHIP_buff_drone_damage;
	public static int SHIP_buff_drone_energy;
	public static int SHIP_buff_hull_repair;
	public static int SHIP_buff_turn_speed;
	public static int SHIP_buff_AB_fuel_burn;
	public static int SHIP_buff_target_range;
	public static int SHIP_buff_warp_drive;
	
	//####### WINDOWS ########
	public static bool WINDOW_options;
	/// <summary>
	/// Each window has its own bool, so several can be true at the same time; nothing in this class
	/// closes one when another opens.
	/// </summary>
	public static bool WINDOW_cargo;
	public static bool WINDOW_refinery;
	public static bool WINDOW_ship;
	public static bool WINDOW_shop;
	public static bool WINDOW_garage;
	public static bool WINDOW_news;
	public static bool WINDOW_jobs;
	public static bool WINDOW_shipyard;
	public static bool WINDOW_pilot;
	public static bool WINDOW_library;
	public static bool WINDOW_laboratory;
	public static bool WINDOW_lounge;
	public static bool WINDOW_hangar;
	public static bool WINDOW_galaxy_edit;
	/// <summary>
	/// This id is kept apart from the WINDOW_station_overview flag and keeps its last value while
	/// that flag is false.
	/// </summary>
	public static int WINDOW_station_overview_id;
	public static bool WINDOW_station_overview;
	public static bool WINDOW_drone_bay;
	public static bool SHIP_status_toggle;
	
	//#####  TABLES: parallel UnityScript arrays, one index an entry  ####
	public static UnityScript.Lang.Array ALL_TARGETS = new UnityScript.Lang.Array(), ALL_TARGETS_name = new UnityScript.Lang.Array();
	/// <summary>
	/// Rows line up only by position, so adding or removing a row in one array of a group has to be
	/// done at the same index in every array of that group, or later rows pair values from
	/// different entries. Elements are stored as object, and a boxed int must be unboxed as int,
	/// since unboxing it as float throws InvalidCastException.
	/// </summary>
	public static UnityScript.Lang.Array CARGO_class = new UnityScript.Lang.Array(), CARGO_desc = new UnityScript.Lang.Array(), CARGO_name = new UnityScript.Lang.Array(), CARGO_price = new UnityScript.Lang.Array(), CARGO_qty = new UnityScript.Lang.Array(), CARGO_sprite = new UnityScript.Lang.Array(), CARGO_type = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array DB_ASTEROID_desc = new UnityScript.Lang.Array(), DB_ASTEROID_name = new UnityScript.Lang.Array(), DB_ASTEROID_price = new UnityScript.Lang.Array(), DB_ASTEROID_sprite = new UnityScript.Lang.Array(), DB_ASTEROID_texture = new UnityScript.Lang.Array();
	/// <summary>
	/// These five job columns reappear in the JOB group below, which adds four more, value_0 to
	/// value_3.
	/// </summary>
	public static UnityScript.Lang.Array DB_JOB_desc = new UnityScript.Lang.Array(), DB_JOB_name = new UnityScript.Lang.Array(), DB_JOB_price = new UnityScript.Lang.Array(), DB_JOB_sprite = new UnityScript.Lang.Array(), DB_JOB_type = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array DB_LAB_recipe = new UnityScript.Lang.Array();
	/// <summary>
	/// Nine module columns, all of which also appear in the MODULE group below.
	/// </summary>
	public static UnityScript.Lang.Array DB_MODULE_class = new UnityScript.Lang.Array(), DB_MODULE_desc = new UnityScript.Lang.Array(), DB_MODULE_energy_use = new UnityScript.Lang.Array(), DB_MODULE_name = new UnityScript.Lang.Array(), DB_MODULE_price = new UnityScript.Lang.Array(), DB_MODULE_special = new UnityScript.Lang.Array(), DB_MODULE_sprite = new UnityScript.Lang.Array(), DB_MODULE_strength = new UnityScript.Lang.Array(), DB_MODULE_type = new UnityScript.Lang.Array();
	/// <summary>
	/// Twenty columns per ship row, each group row-aligned only with arrays sharing its DB_SHIP_
	/// prefix.
	/// </summary>
	public static UnityScript.Lang.Array DB_SHIP_base_cargo = new UnityScript.Lang.Array(), DB_SHIP_base_energy = new UnityScript.Lang.Array(), DB_SHIP_base_hull = new UnityScript.Lang.Array(), DB_SHIP_base_shield = new UnityScript.Lang.Array(), DB_SHIP_base_speed = new UnityScript.Lang.Array(), DB_SHIP_base_targeting = new UnityScript.Lang.Array(), DB_SHIP_bonus = new UnityScript.Lang.Array(), DB_SHIP_bonus_stat = new UnityScript.Lang.Array(), DB_SHIP_brakes = new UnityScript.Lang.Array(), DB_SHIP_desc = new UnityScript.Lang.Array(), DB_SHIP_drones = new UnityScript.Lang.Array(), DB_SHIP_level = new UnityScript.Lang.Array(), DB_SHIP_m_slot = new UnityScript.Lang.Array(), DB_SHIP_name = new UnityScript.Lang.Array(), DB_SHIP_prefab_id = new UnityScript.Lang.Array(), DB_SHIP_price = new UnityScript.Lang.Array(), DB_SHIP_s_slot = new UnityScript.Lang.Array(), DB_SHIP_slot = new UnityScript.Lang.Array(), DB_SHIP_sprite = new UnityScript.Lang.Array(), DB_SHIP_turn_speed = new UnityScript.Lang.Array();
	/// <summary>
	/// The npc and pirate groups use the same ten column names but are separate arrays, so each
	/// group has its own row count and indices.
	/// </summary>
	public static UnityScript.Lang.Array DB_SHIP_npc_brakes = new UnityScript.Lang.Array(), DB_SHIP_npc_damage = new UnityScript.Lang.Array(), DB_SHIP_npc_desc = new UnityScript.Lang.Array(), DB_SHIP_npc_health = new UnityScript.Lang.Array(), DB_SHIP_npc_missiles = new UnityScript.Lang.Array(), DB_SHIP_npc_name = new UnityScript.Lang.Array(), DB_SHIP_npc_prefab_id = new UnityScript.Lang.Array(), DB_SHIP_npc_range = new UnityScript.Lang.Array(), DB_SHIP_npc_speed = new UnityScript.Lang.Array(), DB_SHIP_npc_sprite = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array DB_SHIP_pirate_brakes = new UnityScript.Lang.Array(), DB_SHIP_pirate_damage = new UnityScript.Lang.Array(), DB_SHIP_pirate_desc = new UnityScript.Lang.Array(), DB_SHIP_pirate_health = new UnityScript.Lang.Array(), DB_SHIP_pirate_missiles = new UnityScript.Lang.Array(), DB_SHIP_pirate_name = new UnityScript.Lang.Array(), DB_SHIP_pirate_prefab_id = new UnityScript.Lang.Array(), DB_SHIP_pirate_range = new UnityScript.Lang.Array(), DB_SHIP_pirate_speed = new UnityScript.Lang.Array(), DB_SHIP_pirate_sprite = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array DB_SKILL_bonus = new UnityScript.Lang.Array(), DB_SKILL_desc = new UnityScript.Lang.Array(), DB_SKILL_lvlreq = new UnityScript.Lang.Array(), DB_SKILL_name = new UnityScript.Lang.Array(), DB_SKILL_sprite = new UnityScript.Lang.Array(), DB_SKILL_type = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array DB_STATION_desc = new UnityScript.Lang.Array(), DB_STATION_market = new UnityScript.Lang.Array(), DB_STATION_name = new UnityScript.Lang.Array(), DB_STATION_prefab_id = new UnityScript.Lang.Array(), DB_STATION_price_modifier = new UnityScript.Lang.Array(), DB_STATION_shipyard = new UnityScript.Lang.Array(), DB_STATION_sprite = new UnityScript.Lang.Array();
	/// <summary>
	/// Holds the same seven columns as CARGO plus a station column.
	/// </summary>
	public static UnityScript.Lang.Array HCARGO_class = new UnityScript.Lang.Array(), HCARGO_desc = new UnityScript.Lang.Array(), HCARGO_name = new UnityScript.Lang.Array(), HCARGO_price = new UnityScript.Lang.Array(), HCARGO_qty = new UnityScript.Lang.Array(), HCARGO_sprite = new UnityScript.Lang.Array(), HCARGO_station = new UnityScript.Lang.Array(), HCARGO_type = new UnityScript.Lang.Array();
	/// <summary>
	/// Shares twelve columns with MODULE; MODULE alone has charge, last_stat, prefab_is_live and
	/// state, and this group alone has station, so copying an entry across has to drop or supply
	/// those.
	/// </summary>
	public static UnityScript.Lang.Array HMODULE_ammo = new UnityScript.Lang.Array(), HMODULE_class = new UnityScript.Lang.Array(), HMODULE_desc = new UnityScript.Lang.Array(), HMODULE_energy_use = new UnityScript.Lang.Array(), HMODULE_id = new UnityScript.Lang.Array(), HMODULE_installed = new UnityScript.Lang.Array(), HMODULE_name = new UnityScript.Lang.Array(), HMODULE_price = new UnityScript.Lang.Array(), HMODULE_special = new UnityScript.Lang.Array(), HMODULE_sprite = new UnityScript.Lang.Array(), HMODULE_station = new UnityScript.Lang.Array(), HMODULE_strength = new UnityScript.Lang.Array(), HMODULE_type = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array JOB_desc = new UnityScript.Lang.Array(), JOB_name = new UnityScript.Lang.Array(), JOB_price = new UnityScript.Lang.Array(), JOB_sprite = new UnityScript.Lang.Array(), JOB_type = new UnityScript.Lang.Array(), JOB_value_0 = new UnityScript.Lang.Array(), JOB_value_1 = new UnityScript.Lang.Array(), JOB_value_2 = new UnityScript.Lang.Array(), JOB_value_3 = new UnityScript.Lang.Array();
	/// <summary>
	/// Sixteen columns: the nine DB_MODULE columns plus ammo, charge, id, installed, last_stat,
	/// prefab_is_live and state.
	/// </summary>
	public static UnityScript.Lang.Array MODULE_ammo = new UnityScript.Lang.Array(), MODULE_charge = new UnityScript.Lang.Array(), MODULE_class = new UnityScript.Lang.Array(), MODULE_desc = new UnityScript.Lang.Array(), MODULE_energy_use = new UnityScript.Lang.Array(), MODULE_id = new UnityScript.Lang.Array(), MODULE_installed = new UnityScript.Lang.Array(), MODULE_last_stat = new UnityScript.Lang.Array(), MODULE_name = new UnityScript.Lang.Array(), MODULE_prefab_is_live = new UnityScript.Lang.Array(), MODULE_price = new UnityScript.Lang.Array(), MODULE_special = new UnityScript.Lang.Array(), MODULE_sprite = new UnityScript.Lang.Array(), MODULE_state = new UnityScript.Lang.Array(), MODULE_strength = new UnityScript.Lang.Array(), MODULE_type = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array NEWS_desc = new UnityScript.Lang.Array(), NEWS_title = new UnityScript.Lang.Array();
	public static UnityScript.Lang.Array PU_pop_up_box_desc = new UnityScript.Lang.Array(), PU_pop_up_box_sprite = new UnityScript.Lang.Array(), PU_pop_up_box_title = new UnityScript.Lang.Array();
	/// <summary>
	/// A single array with no parallel partners, so its entries need no index alignment with other
	/// tables.
	/// </summary>
	public static UnityScript.Lang.Array SHIP_status_log = new UnityScript.Lang.Array();
	
	/// <summary>
	/// Each of these ints starts at 0 until assigned.
	/// </summary>
	public static int PLAYER_level, PLAYER_next_level, PLAYER_last_level, PLAYER_xp, PLAYER_plot, PLAYER_skill_points, STATS_ship_kill_dogtags, GAME_notifications_size;
	/// <summary>
	/// These float timers start at 0.
	/// </summary>
	public static float GAME_deadspace_timer, GAME_job_timer, GAME_pirate_timer, GAME_price_timer;
	/// <summary>
	/// Both flags start false.
	/// </summary>
	public static bool GAME_crate_auto_collect, GAME_notifications_on;
	/// <summary>
	/// These strings start null: concatenating one with + treats it as an empty string, but calling
	/// a member such as Length or Split on it throws a NullReferenceException.
	/// </summary>
	public static string GAME_save_data, PLAYER_plot_objective, PLAYER_recipes, PLAYER_skills, PLAYER_warp_chain, STATS_achievements, TARGET_name, TARGET_type, WINDOW_shop_array_data;
}
