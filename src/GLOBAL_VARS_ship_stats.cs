/*
 * Rebuilds every SHIP_ stat from scratch for the hull picked by SHIP_id, so it gives the same
 * result no matter how often it is called. It first resets names, ids and buffs to defaults and
 * loads the hull's base values from the DB_SHIP_ tables. It then walks the parallel MODULE_ arrays
 * and adds installed modules, adds skill levels parsed from PLAYER_skills, and adds the hull's own
 * bonus pairs. Only after all these sums does it apply the percentage buffs, floors and cargo
 * totals. All state lives in static GLOBAL_VARS fields, and values are handled through the
 * Boo/UnityScript runtime helpers because the tables hold loosely typed objects.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_VARS : MonoBehaviour
{
	// Updates the ship using the component/cargo list/skills
	public static void updateShipStats()
	{
		// Reset buff variables
		SHIP_engine_module = "Default Ship Thrust";
		// The default name and id 0 stay in place when the module loop finds no installed module
		// of this type. The same holds for every other module kind below.
		SHIP_engine_module_id = 0;
		// SHIP_id indexes every DB_SHIP_ table read here, so it must be a valid index into each of
		// them. UnboxSingle expects the stored entry to be numeric.
		SHIP_speed_max = RuntimeServices.UnboxSingle(DB_SHIP_base_speed[SHIP_id]);
		// Fuel burn starts at 0.001, and each installed engine's special value is added to it
		// before the fuel-burn buff is applied.
		SHIP_fuel_burn = 0.001f;
		SHIP_cargo_module = "Default Cargo bay";
		SHIP_cargo_module_id = 0;
		SHIP_cargo_space_max = RuntimeServices.UnboxSingle(DB_SHIP_base_cargo[SHIP_id]);
		// Brakes lag starts at zero and only grows from cargo module specials. It is later divided
		// by 100 and taken off the base acceleration of 0.05.
		SHIP_cargo_brakes_lag = 0;
		SHIP_fuel_module = "Default Fuel Tank";
		SHIP_fuel_module_id = 0;
		// Unlike most maxima, the fuel base is a fixed 100 and not read from a hull table, and no
		// percentage buff is applied to it below.
		SHIP_fuel_max = 100;
		// Turn lag is divided by 100 before it is taken from turn speed, so this default alone
		// removes 0.0001.
		SHIP_fuel_turn_lag = 0.01f;
		SHIP_turn_speed = 1;
		SHIP_targeting_module = "Default Targeter";
		SHIP_targeting_module_id = 0;
		// The base lock range is later raised by fuel-free targeting modules and then scaled by
		// SHIP_buff_target_range.
		SHIP_lock_range = RuntimeServices.UnboxSingle(DB_SHIP_base_targeting[SHIP_id]);
		SHIP_shield_module = "Default Shield";
		SHIP_shield_module_id = 0;
		SHIP_shield_max = RuntimeServices.UnboxSingle(DB_SHIP_base_shield[SHIP_id]);
		SHIP_hull_module = "Default Hull";
		SHIP_hull_module_id = 0;
		SHIP_hull_max = RuntimeServices.UnboxSingle(DB_SHIP_base_hull[SHIP_id]);
		SHIP_energy_module = "Default Core";
		SHIP_energy_module_id = 0;
		SHIP_energy_max = RuntimeServices.UnboxSingle(DB_SHIP_base_energy[SHIP_id]);
		// The base recharge rate of 0.005 has energy module specials added to it, and the energy
		// recharge buff then scales the sum.
		SHIP_energy_recharge_rate = 0.005f;
		// This is set to zero only so that it never keeps a stale value. It is recomputed from the
		// hull's drone value near the end.
		SHIP_drone_add = 0;
		var shipNameValue = DB_SHIP_name[SHIP_id];
		// The as-cast handles entries that are already strings. Any other object is converted by
		// RuntimeServices.Coerce.
		SHIP_name = (shipNameValue as String) ?? ((String)RuntimeServices.Coerce(shipNameValue, typeof(String)));
		var shipDescValue = DB_SHIP_desc[SHIP_id];
		SHIP_desc = (shipDescValue as String) ?? ((String)RuntimeServices.Coerce(shipDescValue, typeof(String)));
		SHIP_price = RuntimeServices.UnboxSingle(DB_SHIP_price[SHIP_id]);
		// The slot counts come from the hull here, and modulators with special 22 or 23 may raise
		// them after the loop.
		SHIP_slot = RuntimeServices.UnboxInt32(DB_SHIP_slot[SHIP_id]);
		SHIP_s_slot = RuntimeServices.UnboxInt32(DB_SHIP_s_slot[SHIP_id]);
		SHIP_m_slot = RuntimeServices.UnboxInt32(DB_SHIP_m_slot[SHIP_id]);
		// This replaces the turn speed of 1 set above with the hull's own value, so the earlier
		// default never survives.
		SHIP_turn_speed = RuntimeServices.UnboxSingle(DB_SHIP_turn_speed[SHIP_id]);
		// Brakes come only from the hull table. Nothing in this method adjusts them afterwards.
		SHIP_brakes = RuntimeServices.UnboxSingle(DB_SHIP_brakes[SHIP_id]);
		SHIP_prefab_id = RuntimeServices.UnboxInt32(DB_SHIP_prefab_id[SHIP_id]);
		// Every buff is zeroed because all the code below adds to these fields. Without the reset,
		// each call would stack on the last one.
		SHIP_buff_speed = 0;
		SHIP_buff_hull = 0;
		SHIP_buff_fuel_burn = 0;
		SHIP_buff_energy_recharge = 0;
		SHIP_buff_energy_modules = 0;
		SHIP_buff_cargo = 0;
		SHIP_buff_mining = 0;
		SHIP_buff_mining_laser_rate = 0;
		SHIP_buff_mining_laser_energy = 0;
		SHIP_buff_laser_rate = 0;
		SHIP_buff_laser_energy = 0;
		SHIP_buff_laser_dmg = 0;
		SHIP_buff_laser_range = 0;
		SHIP_buff_projectile_rate = 0;
		SHIP_buff_projectile_energy = 0;
		SHIP_buff_projectile_dmg = 0;
		SHIP_buff_projectile_range = 0;
		SHIP_buff_missile_rate = 0;
		SHIP_buff_missile_energy = 0;
		SHIP_buff_missile_dmg = 0;
		SHIP_buff_missile_range = 0;
		SHIP_buff_accelerate = 0;
		SHIP_buff_drone_count = 0;
		SHIP_buff_shield_recharger = 0;
		SHIP_buff_shield_max = 0;
		SHIP_buff_anti_missile = 0;
		SHIP_buff_anti_ammo = 0;
		SHIP_buff_anti_laser = 0;
		// Extra slots gather in locals and are added to SHIP_slot and SHIP_s_slot only after the
		// loop. That keeps the under-7 checks based on the hull's base slots.
		int extraSlots = 0;
		int extraSSlots = 0;
		// Asteroid value, the drone buffs, hull repair, turn speed, afterburner fuel burn, target
		// range and warp drive are fed only by skills or hull bonuses, never by modulators.
		SHIP_buff_asteroid_value = 0;
		SHIP_buff_drone_range = 0;
		SHIP_buff_drone_energy = 0;
		SHIP_buff_drone_damage = 0;
		SHIP_buff_hull_repair = 0;
		SHIP_buff_turn_speed = 0;
		SHIP_buff_AB_fuel_burn = 0;
		SHIP_buff_target_range = 0;
		SHIP_buff_warp_drive = 0;
		// Update the variables from the installed modules pn the ship.
		int x = 0;
		// y counts installed modules whose class is "Active", whatever their type, so a module can
		// count here and in x or z as well.
		int y = 0;
		// z counts installed modulators whatever their special value, including ones whose value
		// matches no buff.
		int z = 0;
		// Modules are matched by type and installed flag alone. If two modules of one type are
		// installed, their strengths are summed, while the name and id shown are those of the last
		// one in the list.
		for (int ii = 0; ii < MODULE_name.length; ii++) {
			// Counters
			if (RuntimeServices.EqualityOperator(MODULE_class[ii], "Active") && RuntimeServices.ToBool(MODULE_installed[ii])) y++;
			// Each module kind has its own independent if, not an else-if chain. A module is still
			// handled once, because its type matches only one string.
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Engine") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_engine_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				// The id must unbox to an int, unlike the name, which is coerced to a string.
				SHIP_engine_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				// MODULE_strength and MODULE_special are stored loosely and parsed as floats here.
				// The value is added to the base, so the base hull stat is never replaced.
				SHIP_speed_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_speed_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// The engine's special adds to fuel burn. For example, 0.001 plus a special of
				// "0.002" gives 0.003 before the fuel-burn buff.
				SHIP_fuel_burn = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_fuel_burn, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_special[ii]
				}, typeof(MonoBehaviour))));
				// The x counter counts only the standard part types (engine, cargo, fuel, target,
				// shield, hull, energy) and feeds SHIP_s_count.
				x++;
			}
			// Cargo modules raise capacity through their strength and add brakes lag through their
			// special.
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Cargo") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_cargo_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_cargo_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				// For example, a hull base of 50 plus a strength of "20" gives 70, and the cargo
				// buff then scales that sum.
				SHIP_cargo_space_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_cargo_space_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// Lag accumulates across cargo modules. A total lag of 2 later gives an
				// acceleration of 0.05 - 0.02 = 0.03.
				SHIP_cargo_brakes_lag = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_cargo_brakes_lag, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_special[ii]
				}, typeof(MonoBehaviour))));
				x++;
			}
			// The type string here is "Fuel Tank", with a space, and it must match exactly.
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Fuel Tank") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_fuel_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_fuel_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				// For example, 100 plus a strength of 50 gives a fuel maximum of 150, which no
				// buff changes later.
				SHIP_fuel_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_fuel_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// The special adds to turn lag, so a larger tank special lowers turn speed.
				SHIP_fuel_turn_lag = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_fuel_turn_lag, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_special[ii]
				}, typeof(MonoBehaviour))));
				x++;
			}
			// Targeting, shield and hull modules use only MODULE_strength. Their MODULE_special is
			// ignored.
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Target") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_targeting_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_targeting_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				SHIP_lock_range = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_lock_range, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// x rises once per installed standard part, so two engines count as two.
				x++;
			}
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Shield") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_shield_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_shield_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				SHIP_shield_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_shield_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// The summed shield maximum is scaled later by SHIP_buff_shield_max, which
				// modulators, skills and hull bonuses all feed.
				x++;
			}
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Hull") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_hull_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_hull_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				SHIP_hull_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_hull_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				x++;
			}
			// Energy modules raise both the energy maximum, through strength, and the recharge
			// rate, through special.
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Energy") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				var moduleName = MODULE_name[ii];
				SHIP_energy_module = (moduleName as String) ?? ((String)RuntimeServices.Coerce(moduleName, typeof(String)));
				SHIP_energy_module_id = RuntimeServices.UnboxInt32(MODULE_id[ii]);
				SHIP_energy_max = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_energy_max, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_strength[ii]
				}, typeof(MonoBehaviour))));
				// For example, 0.005 plus a special of "0.01" gives 0.015, and a 20 recharge buff
				// later makes it 0.018.
				SHIP_energy_recharge_rate = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_energy_recharge_rate, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat", new object[] {
					MODULE_special[ii]
				}, typeof(MonoBehaviour))));
				x++;
			}
			// Modulator Bonuss ---
			if (RuntimeServices.EqualityOperator(MODULE_type[ii], "Modulator") && RuntimeServices.ToBool(MODULE_installed[ii])) {
				// MODULE_special picks which buff a modulator feeds. It is compared with the
				// numbers 1 to 23, and values outside that range add nothing. The results are
				// stored as ints, so fractional strengths are dropped here, except for the shield
				// recharger, which stays a float.
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 1)) SHIP_buff_speed = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_speed, MODULE_strength[ii]));
				// The special values do not follow the order in which the buffs are declared. 8
				// feeds laser damage, 9 laser range and 10 laser energy, and no value feeds laser
				// rate or the mining laser buffs.
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 2)) SHIP_buff_hull = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_hull, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 3)) SHIP_buff_fuel_burn = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_fuel_burn, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 4)) SHIP_buff_energy_recharge = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_energy_recharge, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 5)) SHIP_buff_energy_modules = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_energy_modules, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 6)) SHIP_buff_cargo = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_cargo, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 7)) SHIP_buff_mining = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_mining, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 8)) SHIP_buff_laser_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_laser_dmg, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 9)) SHIP_buff_laser_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_laser_range, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 10)) SHIP_buff_laser_energy = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_laser_energy, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 11)) SHIP_buff_projectile_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_projectile_dmg, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 12)) SHIP_buff_projectile_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_projectile_range, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 13)) SHIP_buff_missile_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_missile_dmg, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 14)) SHIP_buff_missile_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_missile_range, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 15)) SHIP_buff_accelerate = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_accelerate, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 16)) SHIP_buff_drone_count = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_drone_count, MODULE_strength[ii]));
				// Shield recharger uses UnboxSingle, so a strength such as 1.5 is kept whole here.
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 17)) SHIP_buff_shield_recharger = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_shield_recharger, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 18)) SHIP_buff_shield_max = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_shield_max, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 19)) SHIP_buff_anti_missile = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_missile, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 20)) SHIP_buff_anti_ammo = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_ammo, MODULE_strength[ii]));
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 21)) SHIP_buff_anti_laser = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_laser, MODULE_strength[ii]));
				// Extra slots are added only while the running total is under 7. The test happens
				// before the add, so the total can pass 7: with 6 base slots and a strength of 3,
				// the result is 9.
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 22))
					if (extraSSlots + SHIP_s_slot < 7) {
						// The under-7 test reads the running total, so a second modulator is
						// refused once the first one has lifted the total to 7 or more.
						extraSSlots = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", extraSSlots, MODULE_strength[ii]));
					}
				// Special 22 adds to the s slots and special 23 adds to the regular slots. Both
				// use the same under-7 rule.
				if (RuntimeServices.EqualityOperator(MODULE_special[ii], 23))
					if (extraSlots + SHIP_slot < 7) {
						// For example, with 5 base slots, a first strength of 1 is added (5 < 7),
						// and a second strength of 1 is added too (6 < 7), giving 7.
						extraSlots = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", extraSlots, MODULE_strength[ii]));
					}
				// The z counter counts installed modulators and feeds SHIP_m_count.
				z++;
			}
		}
		// Skill Bonuss ---
		string[] skillBag = PLAYER_skills.Split("-"[0]);
		// Each skill adds its level times the matching DB_SKILL_bonus entry to a buff. For
		// example, level 3 with a bonus of 5 adds 15 to the laser damage buff. The skill index and
		// the buff it feeds follow no simple order, so keep this mapping in sync with
		// DB_SKILL_bonus.
		SHIP_buff_laser_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_laser_dmg, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[0]), DB_SKILL_bonus[0])));
		// PLAYER_skills must hold at least 25 dash-separated levels, and DB_SKILL_bonus must have
		// at least 25 entries. A shorter skill string throws an index error partway through these
		// lines.
		SHIP_buff_fuel_burn = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_fuel_burn, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[1]), DB_SKILL_bonus[1])));
		SHIP_buff_projectile_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_projectile_range, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[2]), DB_SKILL_bonus[2])));
		SHIP_buff_speed = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_speed, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[3]), DB_SKILL_bonus[3])));
		SHIP_buff_cargo = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_cargo, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[4]), DB_SKILL_bonus[4])));
		// This is the only skill result kept as a float, matching the modulator path for the same
		// buff.
		SHIP_buff_shield_recharger = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_shield_recharger, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[5]), DB_SKILL_bonus[5])));
		SHIP_buff_hull = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_hull, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[6]), DB_SKILL_bonus[6])));
		SHIP_buff_asteroid_value = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_asteroid_value, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[7]), DB_SKILL_bonus[7])));
		SHIP_buff_drone_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_drone_range, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[8]), DB_SKILL_bonus[8])));
		SHIP_buff_projectile_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_projectile_dmg, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[9]), DB_SKILL_bonus[9])));
		// This buff scales acceleration only after the cargo lag floor has been applied.
		SHIP_buff_accelerate = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_accelerate, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[10]), DB_SKILL_bonus[10])));
		SHIP_buff_shield_max = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_shield_max, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[11]), DB_SKILL_bonus[11])));
		SHIP_buff_hull_repair = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_hull_repair, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[12]), DB_SKILL_bonus[12])));
		SHIP_buff_mining = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_mining, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[13]), DB_SKILL_bonus[13])));
		SHIP_buff_missile_range = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_missile_range, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[14]), DB_SKILL_bonus[14])));
		SHIP_buff_anti_laser = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_laser, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[15]), DB_SKILL_bonus[15])));
		// The energy recharge buff can be fed from three sources: modulator special 4, this skill
		// and hull bonus id 18.
		SHIP_buff_energy_recharge = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_energy_recharge, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[16]), DB_SKILL_bonus[16])));
		SHIP_buff_drone_damage = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_drone_damage, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[17]), DB_SKILL_bonus[17])));
		SHIP_buff_drone_energy = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_drone_energy, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[18]), DB_SKILL_bonus[18])));
		SHIP_buff_anti_ammo = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_ammo, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[19]), DB_SKILL_bonus[19])));
		SHIP_buff_anti_missile = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_anti_missile, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[20]), DB_SKILL_bonus[20])));
		// The afterburner fuel burn buff is summed here and by hull bonus id 22, but no stat in
		// this method uses it.
		SHIP_buff_AB_fuel_burn = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_AB_fuel_burn, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[21]), DB_SKILL_bonus[21])));
		SHIP_buff_energy_modules = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_energy_modules, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[22]), DB_SKILL_bonus[22])));
		SHIP_buff_missile_dmg = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_missile_dmg, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[23]), DB_SKILL_bonus[23])));
		// The turn speed buff comes only from this skill and is applied after the turn speed
		// floor.
		SHIP_buff_turn_speed = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", SHIP_buff_turn_speed, RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityBuiltins.parseInt(skillBag[24]), DB_SKILL_bonus[24])));
		// Ship Bonus ---
		var shipBonusValue = UnityRuntimeServices.Invoke(DB_SHIP_bonus[SHIP_id], "Split", new object[] {
			","[0]
		}, typeof(MonoBehaviour));
		// DB_SHIP_bonus holds comma-separated "id:value" pairs, for example "4:10,21:5". Ids that
		// match none of the cases below are ignored. An entry whose id matches but that has no ':'
		// throws when reading its value.
		String[] shipBag = (shipBonusValue as String[]) ?? ((String[])RuntimeServices.Coerce(shipBonusValue, typeof(String[])));
		// moduleBag is overwritten for each pair. Only its first two elements are read.
		String[] moduleBag = null;
		for (var ii = 0; ii < shipBag.Length; ii++) {
			moduleBag = shipBag[ii].Split(":"[0]);
			// Ids are compared as exact strings, so a pair written as " 21:5", with a space after
			// the comma, matches nothing and is skipped.
			if (moduleBag[0] == "1") SHIP_buff_mining_laser_rate += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "2") SHIP_buff_mining_laser_energy += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "3") SHIP_buff_mining += UnityBuiltins.parseInt(moduleBag[1]);
			// The laser, projectile and missile rate and energy buffs are only stored in this
			// method. None of them changes a stat here.
			if (moduleBag[0] == "4") SHIP_buff_laser_rate += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "5") SHIP_buff_laser_energy += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "6") SHIP_buff_laser_dmg += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "7") SHIP_buff_projectile_rate += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "8") SHIP_buff_projectile_energy += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "9") SHIP_buff_projectile_dmg += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "10") SHIP_buff_missile_rate += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "11") SHIP_buff_missile_energy += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "12") SHIP_buff_missile_dmg += UnityBuiltins.parseInt(moduleBag[1]);
			// Hull bonus id 13 is the only source of the target range buff, which later scales the
			// lock range.
			if (moduleBag[0] == "13") SHIP_buff_target_range += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "14") SHIP_buff_shield_max += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "15") SHIP_buff_shield_recharger += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "16") SHIP_buff_hull += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "17") SHIP_buff_hull_repair += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "18") SHIP_buff_energy_recharge += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "19") SHIP_buff_energy_modules += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "20") SHIP_buff_cargo += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "21") SHIP_buff_speed += UnityBuiltins.parseInt(moduleBag[1]);
			// Bonus id 22 adds to fuel burn. Like the other sources, it reduces burn when applied
			// below.
			if (moduleBag[0] == "22") SHIP_buff_fuel_burn += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "23") SHIP_buff_anti_laser += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "24") SHIP_buff_anti_ammo += UnityBuiltins.parseInt(moduleBag[1]);
			if (moduleBag[0] == "25") SHIP_buff_anti_missile += UnityBuiltins.parseInt(moduleBag[1]);
			// Warp drive is summed here but is not applied to any stat in this method.
			if (moduleBag[0] == "26") SHIP_buff_warp_drive += UnityBuiltins.parseInt(moduleBag[1]);
		}
		// Slot totals are set only after the loop, so every modulator's extra slots are counted.
		SHIP_s_count = x;
		// This is the count of installed Active-class modules gathered in the loop.
		SHIP_a_count = y;
		// This is the count of installed modulators gathered in the loop.
		SHIP_m_count = z;
		// For example, a hull with 4 slots and modulator extras totalling 2 ends with 6.
		SHIP_slot += extraSlots;
		SHIP_s_slot += extraSSlots;
		// Percentage buffs are applied only after all module, skill and hull-bonus additions, so
		// each percentage scales base plus module. For example, a hull of 100 plus a 50 module
		// with a 10 buff gives 150 + 15 = 165. Moving these lines above the loop would change
		// every result.
		SHIP_shield_max += SHIP_shield_max * (SHIP_buff_shield_max * 0.01f);
		// The hull buff percentage is applied to the summed hull maximum. This buff can come from
		// modulators, skills and hull bonuses.
		SHIP_hull_max += SHIP_hull_max * (SHIP_buff_hull * 0.01f);
		// The fuel burn buff lowers burn instead of raising it. A 20 buff turns 0.001 into 0.0008,
		// and a buff of 100 or more brings burn to zero or below.
		SHIP_fuel_burn -= SHIP_fuel_burn * (SHIP_buff_fuel_burn * 0.01f);
		// The recharge percentage scales the base rate plus the energy module specials.
		SHIP_energy_recharge_rate += SHIP_energy_recharge_rate * (SHIP_buff_energy_recharge * 0.01f);
		// The drone count is the hull's drone value plus the modulator buff. It is not a
		// percentage like the stats around it.
		SHIP_drone_add = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Addition", DB_SHIP_drones[SHIP_id], SHIP_buff_drone_count));
		// For example, a summed lock range of 200 with a 10 target range buff becomes 220.
		SHIP_lock_range += SHIP_lock_range * (SHIP_buff_target_range * 0.01f);
		// The speed percentage scales the hull base plus all engine strengths. For example, 10
		// with a 50 buff gives 15.
		SHIP_speed_max += SHIP_speed_max * (SHIP_buff_speed * 0.01f);
		// The cargo maximum is scaled here, before free space is derived from it below.
		SHIP_cargo_space_max += SHIP_cargo_space_max * (SHIP_buff_cargo * 0.01f);
		// The energy maximum is scaled by the energy modules buff, which comes from modulator
		// special 5, a skill and hull bonus id 19.
		SHIP_energy_max += SHIP_energy_max * (SHIP_buff_energy_modules * 0.01f);
		// Acceleration Lag Strait from Cargo
		SHIP_acceleration = 0.05f - SHIP_cargo_brakes_lag / 100;
		// The floor keeps acceleration positive. A lag of 5 would give 0, which becomes 0.01.
		if (SHIP_acceleration < 0.01f) SHIP_acceleration = 0.01f;
		// The acceleration buff is applied after the floor, so a clamped 0.01 with a 20 buff
		// becomes 0.012.
		SHIP_acceleration += SHIP_acceleration * (SHIP_buff_accelerate * 0.01f);
		// If for some reason there's more Hull then the max
		if (SHIP_hull > SHIP_hull_max) SHIP_hull = SHIP_hull_max;
		// Turning penalty from the fuel tank.
		SHIP_turn_speed -= SHIP_fuel_turn_lag / 100;
		// As with acceleration, the floor comes before the turn-speed buff, so the buff scales the
		// clamped value.
		if (SHIP_turn_speed < 0.01f) SHIP_turn_speed = 0.01f;
		// For example, a clamped 0.01 with a 50 buff becomes 0.015.
		SHIP_turn_speed += SHIP_turn_speed * (SHIP_buff_turn_speed * 0.01f);
		// Update the cargo space used.
		float cargoTotal = 0;
		// Used space is the sum of all cargo quantities, regardless of item kind.
		for (int ii = 0; ii < CARGO_name.length; ii++) cargoTotal = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", cargoTotal, CARGO_qty[ii]));
		if (SHIP_cargo_space_used < 0) SHIP_cargo_space_used = 0;
		// Used space is always rebuilt from the current cargo list, so any earlier value is
		// replaced.
		SHIP_cargo_space_used = cargoTotal;
		// Free space is not clamped, so it goes negative when the carried cargo exceeds a reduced
		// maximum.
		SHIP_cargo_space_free = SHIP_cargo_space_max - cargoTotal;
	}
}
