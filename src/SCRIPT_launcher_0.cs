/*
 * Runs one missile launcher module for the player's ship. The module index selects entries in
 * GLOBAL_VARS arrays: the state entry switches the launcher on, the ammo entry picks a missile
 * type whose range and damage bonuses come from the DB_MODULE tables, and the charge entry shows
 * the timer. Each LateUpdate it follows the ship and builds charge while on. It aims at a pirate
 * or NPC target and launches once charged, if energy suffices and the target is in range.
 * Switching the module off destroys the launcher object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SCRIPT_launcher_0 : MonoBehaviour
{
	public Vector3 gun_position;

	public Vector3 target_position;

	public bool gun_on;

	public Vector3 projectile_gun_position;

	public Vector3 gun_target_position;

	public float gun_timer;

	public float gun_fire_time;

	public float gun_speed_control;

	public int module;

	public GameObject missile_0;

	public float rate_of_fire;

	public float damage;

	public float num_missiles;

	public float energy_use;

	public int missile_id;

	public float missile_damage_bonus;

	public float missile_range_bonus;

	public virtual void Start()
	{
		gun_timer = 0f;
		gun_fire_time = 0.3f;
		gun_speed_control = 0.015f;
		damage = 25f;
		// rate_of_fire and energy_use are not set here, so these percentage buffs scale whatever
		// they already hold: rate 3 with buff 10 becomes 2.7.
		rate_of_fire -= rate_of_fire * (GLOBAL_VARS.SHIP_buff_missile_rate * 0.01f);
		energy_use -= energy_use * (GLOBAL_VARS.SHIP_buff_missile_energy * 0.01f);
		damage += damage * (GLOBAL_VARS.SHIP_buff_missile_dmg * 0.01f);
	}

	public virtual void LateUpdate()
	{
		if (GLOBAL_VARS.PLAYER_ship)
		{
			transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
			// module and the ammo id must be valid indexes, since these arrays are indexed and
			// unboxed directly.
			gun_on = RuntimeServices.UnboxBoolean(GLOBAL_VARS.MODULE_state[module]);
			missile_id = RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_ammo[module]);
			missile_range_bonus = RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_MODULE_special[missile_id]);
			missile_damage_bonus = RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_MODULE_strength[missile_id]);
			if (!GLOBAL_VARS.GAME_paused)
			{
				if (gun_on)
				{
					// Adds the average of frame time and 0.015; at 60 fps that is about 0.0158 a
					// frame, so rate_of_fire 3 takes about 190 frames.
					gun_timer += (Time.deltaTime + gun_speed_control) / 2f;
					GLOBAL_VARS.MODULE_charge[module] = gun_timer;
				}
				else
				{
					// This destroys the launcher, which is removed at frame end; the rest of this
					// LateUpdate still runs.
					wipeLauncher();
				}
				if (GLOBAL_VARS.PLAYER_alive && GLOBAL_VARS.TARGET && (GLOBAL_VARS.TARGET_type == "Pirate" || GLOBAL_VARS.TARGET_type == "NPC"))
				{
					projectile_gun_position = GLOBAL_VARS.PLAYER_ship.transform.position;
					gun_target_position = GLOBAL_VARS.TARGET.transform.position;
					transform.LookAt(GLOBAL_VARS.TARGET.transform);
					// The reach is the lock range plus the missile type's special value plus the
					// range buff.
					if (gun_on && gun_timer > rate_of_fire && energy_use <= GLOBAL_VARS.SHIP_energy && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range + missile_range_bonus + GLOBAL_VARS.SHIP_buff_missile_range)
					{
						// The float count is truncated, so 2.9 launches 2.
						launchMissile((int)num_missiles, missile_id);
					}
				}
			}
		}
	}

	public virtual void launchMissile(int num_missiles, int missile_type_id)
	{
		GameObject current_target = GLOBAL_VARS.TARGET;
		if (current_target)
		{
			SCRIPT_ship player_ship = (SCRIPT_ship)GLOBAL_VARS.PLAYER_ship.GetComponent(typeof(SCRIPT_ship));
			// The timer resets before the cargo check, so a launcher with no ammo still waits a
			// full charge before trying again.
			gun_timer = 0f;
			for (int i = 0; i < num_missiles; i++)
			{
				if (GLOBAL_VARS.hasCargo(missile_type_id) > 0)
				{
					GLOBAL_VARS.reduceCargo(missile_type_id, "Module", 1);
					if (current_target.tag == "PIRATE")
					{
						SCRIPT_pirate_ship pirate_ship = (SCRIPT_pirate_ship)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_pirate_ship));
						GLOBAL_VARS.SHIP_status = "The " + GLOBAL_VARS.MODULE_name[module] + " launches missiles at " + pirate_ship.SHIP_name;
					}
					if (current_target.tag == "NPC")
					{
						SCRIPT_npc_ship npc_ship = (SCRIPT_npc_ship)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_npc_ship));
						GLOBAL_VARS.SHIP_status = "The " + GLOBAL_VARS.MODULE_name[module] + " launches missiles at " + npc_ship.SHIP_name;
					}
					// Each missile spawns 0.5 to 3 units off the launcher on every axis, always in
					// the positive direction.
					GameObject missile = (GameObject)UnityEngine.Object.Instantiate(missile_0, new Vector3(transform.position.x + UnityEngine.Random.Range(0.5f, 3f), transform.position.y + UnityEngine.Random.Range(0.5f, 3f), transform.position.z + UnityEngine.Random.Range(0.5f, 3f)), Quaternion.identity);
					SCRIPT_missile_0 missile_script = (SCRIPT_missile_0)missile.GetComponent(typeof(SCRIPT_missile_0));
					missile_script.damage = damage + missile_damage_bonus;
					missile_script.target = GLOBAL_VARS.TARGET;
					missile_script.player_module_id = module;
					GLOBAL_VARS.STATS_Total_missiles_fired++;
				}
				else if (GLOBAL_MUSIC.sound_fx_state)
				{
					player_ship.noammo_sound.Play();
				}
			}
		}
	}

	public virtual void wipeLauncher()
	{
		gun_timer = 0f;
		GLOBAL_VARS.MODULE_charge[module] = gun_timer;
		GLOBAL_VARS.MODULE_prefab_is_live[module] = false;
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
