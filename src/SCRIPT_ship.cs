using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The player's ship. It turns toward and flies to GLOBAL_VARS.TARGET (or is flown by hand with
/// WASD or the arrow keys), burns fuel, recharges energy and shields, and keeps one weapon object
/// alive for each installed active module that is switched on.
/// </summary>
[Serializable]
public partial class SCRIPT_ship : MonoBehaviour
{
	public AudioClip noammo_clip, laser_clip, shield_clip;
	public AudioSource noammo_sound, laser_sound, shield_sound;
	public GameObject player_mining_laser_0, player_laser_0, projectile_0, launcher_0;
	public GameObject autogun_drone, heavy_drone, mining_drone, nuke, cloak;
	public float died_at = -1;
	GameObject last_target;

	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
	{
		AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}

	public virtual void Awake()
	{
		noammo_sound = AddAudio(noammo_clip, false, false, 1);
		laser_sound = AddAudio(laser_clip, false, false, 1);
		shield_sound = AddAudio(shield_clip, false, false, 1);
		// The ship is kept while docked at a station; its renderers hide outside "game".
		DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void Update()
	{
		bool inSpace = Application.loadedLevelName == "game";
		foreach (Renderer part in GetComponentsInChildren<Renderer>()) part.enabled = inSpace;
		// A destroyed ship shows the death screen after three seconds.
		if (died_at >= 0 && Time.time - died_at >= 3)
		{
			died_at = -1;
			Application.LoadLevel("grave");
		}
		if (!GLOBAL_VARS.PLAYER_alive || GLOBAL_VARS.GAME_paused || GLOBAL_VARS.SHIP_docked || !inSpace)
		{
			rigidbody.velocity = Vector3.zero;
			return;
		}
		steer();
		// Speed eases toward the set speed and stops on an empty tank.
		if (GLOBAL_VARS.SHIP_set_speed > GLOBAL_VARS.SHIP_speed_max) GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
		if (GLOBAL_VARS.SHIP_set_speed < 0) GLOBAL_VARS.SHIP_set_speed = 0;
		if (GLOBAL_VARS.SHIP_fuel <= 0) { GLOBAL_VARS.SHIP_fuel = 0; GLOBAL_VARS.SHIP_set_speed = 0; }
		if (GLOBAL_VARS.SHIP_speed < GLOBAL_VARS.SHIP_set_speed) GLOBAL_VARS.SHIP_speed = Mathf.Min(GLOBAL_VARS.SHIP_set_speed, GLOBAL_VARS.SHIP_speed + GLOBAL_VARS.SHIP_acceleration);
		if (GLOBAL_VARS.SHIP_speed > GLOBAL_VARS.SHIP_set_speed) GLOBAL_VARS.SHIP_speed = Mathf.Max(GLOBAL_VARS.SHIP_set_speed, GLOBAL_VARS.SHIP_speed - GLOBAL_VARS.SHIP_brakes);
		GLOBAL_VARS.SHIP_fuel -= GLOBAL_VARS.SHIP_fuel_burn * GLOBAL_VARS.SHIP_speed;
		rigidbody.velocity = transform.forward * (GLOBAL_VARS.SHIP_speed * GENERATOR.genopt_ship_speed_modifier);
		// Energy recharges by the core's rate, the shield by the recharger buff, both capped.
		GLOBAL_VARS.SHIP_energy = Mathf.Min(GLOBAL_VARS.SHIP_energy_max, GLOBAL_VARS.SHIP_energy + GLOBAL_VARS.SHIP_energy_recharge_rate * GENERATOR.genopt_recharge_energy_speed_modifier);
		GLOBAL_VARS.SHIP_shield = Mathf.Min(GLOBAL_VARS.SHIP_shield_max, GLOBAL_VARS.SHIP_shield + GLOBAL_VARS.SHIP_buff_shield_recharger * 0.01f);
		GLOBAL_VARS.SHIP_hull = Mathf.Min(GLOBAL_VARS.SHIP_hull_max, GLOBAL_VARS.SHIP_hull + GLOBAL_VARS.SHIP_buff_hull_repair * 0.0001f);
		modules();
		if (GLOBAL_VARS.TARGET && GLOBAL_VARS.TARGET_type == "Station" && GLOBAL_VARS.SHIP_target_distance <= 2) dock();
		if (GLOBAL_VARS.TARGET && GLOBAL_VARS.TARGET_type == "Warp Gate" && GLOBAL_VARS.SHIP_target_distance <= 2 && string.IsNullOrEmpty(GLOBAL_GUI.gomode)) warp();
	}

	/// <summary>Turns toward the target and flies to it, stopping in range; by hand without one.</summary>
	public virtual void steer()
	{
		GameObject target = GLOBAL_VARS.TARGET;
		// A new target is flown to at full speed, with auto-range on again (a loaded game and the
		// galaxy map's deadspace travel leave it off).
		if (target != last_target && target) { GLOBAL_VARS.SHIP_autorange = true; GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max; }
		last_target = target;
		if (target)
		{
			GLOBAL_VARS.SHIP_target_distance = Vector3.Distance(transform.position, target.transform.position);
			Vector3 way = target.transform.position - transform.position;
			// With auto-range off the ship keeps the heading it was given.
			if (way != Vector3.zero && GLOBAL_VARS.SHIP_autorange)
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(way), GLOBAL_VARS.SHIP_turn_speed * Time.deltaTime * 2);
			}
			// With auto-range on, the ship stops once the target is in reach: half the lock range,
			// or right at stations and gates, which are flown into.
			float holdAt = GLOBAL_VARS.TARGET_type == "Station" || GLOBAL_VARS.TARGET_type == "Warp Gate" ? 1 : GLOBAL_VARS.SHIP_lock_range / 2;
			if (GLOBAL_VARS.SHIP_autorange && GLOBAL_VARS.SHIP_target_distance <= holdAt) GLOBAL_VARS.SHIP_set_speed = 0;
		}
		else
		{
			GLOBAL_VARS.SHIP_target_distance = 0;
			float turn = GLOBAL_VARS.SHIP_turn_speed;
			if (Input.GetKey("a") || Input.GetKey("left")) transform.Rotate(0, -turn, 0);
			if (Input.GetKey("d") || Input.GetKey("right")) transform.Rotate(0, turn, 0);
			if (Input.GetKey("w") || Input.GetKey("up")) GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
			if (Input.GetKey("s") || Input.GetKey("down")) GLOBAL_VARS.SHIP_set_speed = 0;
		}
		if (Input.GetKey("space")) GLOBAL_VARS.SHIP_set_speed = 0;
	}

	/// <summary>Creates the weapon object of each installed active module switched on (MODULE_prefab_is_live).</summary>
	public virtual void modules()
	{
		for (int i = 0; i < GLOBAL_VARS.MODULE_name.length; i++)
		{
			if (!Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[i]) || !Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_state[i]) || Boo.Lang.Runtime.RuntimeServices.ToBool(GLOBAL_VARS.MODULE_prefab_is_live[i])) continue;
			string type = GLOBAL_VARS.MODULE_type[i] as string;
			float strength = Convert.ToSingle(GLOBAL_VARS.MODULE_strength[i]), special = Convert.ToSingle(GLOBAL_VARS.MODULE_special[i]), energy = Convert.ToSingle(GLOBAL_VARS.MODULE_energy_use[i]);
			GameObject weapon = null;
			if (type == "Mining Laser")
			{
				weapon = spawn(player_mining_laser_0);
				SCRIPT_player_mining_laser_0 miner = weapon.GetComponent<SCRIPT_player_mining_laser_0>();
				miner.module_id = i; miner.rate_of_fire = special; miner.damage = strength; miner.energy_use = energy;
			}
			else if (type == "Beam Weapon")
			{
				weapon = spawn(player_laser_0);
				SCRIPT_player_laser_0 laser = weapon.GetComponent<SCRIPT_player_laser_0>();
				laser.module = i; laser.rate_of_fire = special; laser.damage = strength; laser.energy_use = energy;
			}
			else if (type == "Projectile Weapon")
			{
				weapon = spawn(projectile_0);
				SCRIPT_projectile_0 gun = weapon.GetComponent<SCRIPT_projectile_0>();
				gun.module = i; gun.rate_of_fire = special; gun.damage = strength; gun.energy_use = energy;
			}
			else if (type == "Missile Launcher")
			{
				weapon = spawn(launcher_0);
				SCRIPT_launcher_0 launcher = weapon.GetComponent<SCRIPT_launcher_0>();
				launcher.module = i; launcher.rate_of_fire = special; launcher.num_missiles = strength; launcher.energy_use = energy;
			}
			if (weapon) GLOBAL_VARS.MODULE_prefab_is_live[i] = true;
		}
	}

	GameObject spawn(GameObject prefab)
	{
		GameObject weapon = (GameObject)Instantiate(prefab, transform.position, transform.rotation);
		DontDestroyOnLoad(weapon);
		return weapon;
	}

	/// <summary>Warps through the targeted gate: the level reloads with the system it leads to.</summary>
	public virtual void warp()
	{
		GLOBAL_VARS.PLAYER_warpgate_to = GLOBAL_VARS.TARGET.GetComponent<SCRIPT_warpgate>().WARPGATE_map_id;
		GLOBAL_VARS.SHIP_set_speed = 0;
		GLOBAL_VARS.SHIP_status = "Warping to " + GENERATOR.MAP_name[GLOBAL_VARS.PLAYER_warpgate_to];
		GLOBAL_GUI.gomode = "Load Warp";
	}

	/// <summary>Docks at the targeted station: the station level loads and the game is saved.</summary>
	public virtual void dock()
	{
		string station = GLOBAL_VARS.TARGET_name;
		for (int id = 0; id < GLOBAL_VARS.DB_STATION_name.length; id++)
		{
			if (station == (string)GLOBAL_VARS.DB_STATION_name[id]) GLOBAL_VARS.SHIP_docked_with_id = id;
		}
		GLOBAL_VARS.SHIP_docked = true;
		GLOBAL_VARS.SHIP_docked_with_name = station;
		GLOBAL_VARS.SHIP_set_speed = 0;
		GLOBAL_VARS.SHIP_speed = 0;
		GLOBAL_VARS.TARGET = null;
		GLOBAL_VARS.TARGET_name = "None";
		GLOBAL_VARS.TARGET_type = "None";
		GLOBAL_GUI.gomode = "Load Station";
		GLOBAL_VARS.saveGame();
	}

	/// <summary>Sends a drone out of the cargo bay while the ship has room for one more (SHIP_drone_add).</summary>
	public virtual bool deployDrone(string name)
	{
		if (GLOBAL_VARS.SHIP_drone_count >= GLOBAL_VARS.SHIP_drone_add)
		{
			GLOBAL_VARS.SHIP_status = "No more drones can be launched from this ship.";
			return false;
		}
		GLOBAL_VARS.SHIP_drone_count++;
		release(name == "Autogun Drone" ? autogun_drone : name == "Heavy Drone" ? heavy_drone : mining_drone);
		GLOBAL_VARS.SHIP_status = "The " + name + " has been launched.";
		return true;
	}

	/// <summary>Drops an object (drone, nuke, cloak) at the ship.</summary>
	public virtual GameObject release(GameObject prefab)
	{
		return (GameObject)Instantiate(prefab, transform.position + transform.forward * 3, transform.rotation);
	}

	/// <summary>
	/// A hit: the shield takes it first and the hull the rest. A hull at zero ends the ship's life
	/// and, after a moment, loads the death screen.
	/// </summary>
	public virtual IEnumerator takeDamage(float damage)
	{
		if (!GLOBAL_VARS.PLAYER_alive || GLOBAL_VARS.SHIP_docked) yield break;
		float onShield = Mathf.Min(GLOBAL_VARS.SHIP_shield, damage);
		GLOBAL_VARS.SHIP_shield -= onShield;
		GLOBAL_VARS.SHIP_hull -= damage - onShield;
		if (onShield > 0 && GLOBAL_MUSIC.sound_fx_state) shield_sound.Play();
		if (GLOBAL_VARS.SHIP_hull > 0) yield break;
		GLOBAL_VARS.SHIP_hull = 0;
		GLOBAL_VARS.PLAYER_alive = false;
		GLOBAL_VARS.STATS_deaths++;
		GLOBAL_VARS.SHIP_status = "Your ship has been destroyed.";
		died_at = Time.time;
	}
}
