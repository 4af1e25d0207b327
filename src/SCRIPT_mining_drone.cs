/*
 * Flies a mining drone with the same energy, wobble, patrol and docking loop as the heavy drone.
 * It stays within 30 units of the ship, may fly 5 faster than the ship, and sets laser_on only for
 * an ASTEROID target in range. While mining it loses 15% of its speed each frame, and a nuke field
 * sets its lifetime to 3 instead of subtracting from it.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_mining_drone : MonoBehaviour
{
	public float speed;

	public float speed_max;

	public GameObject target;

	public float lifetime;

	public float lifetime_max;

	public bool dock_recharge_mode;

	public float drone_energy_drain;

	public GameObject homeship;

	public float wobble;

	public float turning_xaxis;

	public float turning_yaxis;

	public float turn_speed;

	public float patrol_distance;

	public float patrol_range;

	public bool laser_on;

	public float waypoint_x;

	public float waypoint_y;

	public float waypoint_z;

	public Quaternion waypoint_rotation;

	public GameObject small_explosion_2;

	public virtual void Awake()
	{
		// Persists across scene loads so the drone moves with the player between the "game" and
		// "station" levels.
		UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void Start()
	{
		lifetime_max = 3000f;
		lifetime = lifetime_max;
		drone_energy_drain = 0.02f;
		speed_max = GLOBAL_VARS.SHIP_speed_max;
		homeship = GLOBAL_VARS.PLAYER_ship;
		turn_speed = 1.4f * GENERATOR.genopt_ship_speed_modifier;
		patrol_range = 30f;
		// A percentage buff: SHIP_buff_drone_energy 10 gives 3000 + 300 = 3300, above the 3000 cap
		// that docking refills to.
		lifetime += lifetime * (GLOBAL_VARS.SHIP_buff_drone_energy * 0.01f);
	}

	public virtual void Update()
	{
		if (GLOBAL_VARS.TARGET)
		{
			target = GLOBAL_VARS.TARGET;
		}
		if (GLOBAL_VARS.PLAYER_alive && Application.loadedLevelName == "game" && !GLOBAL_VARS.GAME_paused)
		{
			speed_max = GLOBAL_VARS.SHIP_speed + 5f;
			// Each frame costs speed × 0.01 lifetime, e.g. 0.08 at speed 8.
			lifetime -= speed * 0.01f;
			if (lifetime < 250f)
			{
				speed_max = GLOBAL_VARS.SHIP_speed / 2f;
				GLOBAL_VARS.SHIP_drone_energy_low = true;
				// Stays set until a full recharge at the ship clears it.
				dock_recharge_mode = true;
			}
			if (lifetime < 0f)
			{
				GLOBAL_VARS.SHIP_status = "One of your drones is out of energy, and has expired.";
				GLOBAL_VARS.STATS_drones_lost++;
				UnityEngine.Object.Destroy(gameObject);
			}
			// With ship speed 5 the cap is 10; speed 9.9 goes to 10.1 and back to 9.9 in one
			// frame, so it hovers just below the cap.
			if (speed < speed_max)
			{
				speed += 0.2f;
			}
			if (speed > speed_max)
			{
				speed -= 0.2f;
			}
			patrol_distance = Vector3.Distance(transform.position, homeship.transform.position);
			// Brakes harder when the ship is nearly still, no target is held and the drone is
			// within 60 units of home; the floor of 2 below still applies.
			if (GLOBAL_VARS.SHIP_speed < 2f && !target && patrol_distance < patrol_range * 2f)
			{
				speed -= 0.4f;
			}
			if (speed < 2f)
			{
				speed = 2f;
			}
			rigidbody.velocity = transform.forward * (speed * GENERATOR.genopt_ship_speed_modifier);
			wobble = UnityEngine.Random.Range(0f, 100f);
			// New turn rates come up on 0.5% of frames, drawn from ±turn_speed/2 and clamped to
			// ±0.5 degrees.
			if (wobble <= 0.5f)
			{
				turning_xaxis = UnityEngine.Random.Range(turn_speed / 2f * -1f, turn_speed / 2f);
				turning_yaxis = UnityEngine.Random.Range(turn_speed / 2f * -1f, turn_speed / 2f);
			}
			if (turning_xaxis < -0.5f)
			{
				turning_xaxis = -0.5f;
			}
			if (turning_yaxis < -0.5f)
			{
				turning_yaxis = -0.5f;
			}
			if (turning_xaxis > 0.5f)
			{
				turning_xaxis = 0.5f;
			}
			if (turning_yaxis > 0.5f)
			{
				turning_yaxis = 0.5f;
			}
			// Each rate shrinks by 0.001 degrees a frame toward zero, so a full 0.5 turn lasts
			// about 500 frames.
			if (turning_xaxis < 0f)
			{
				turning_xaxis += 0.001f;
			}
			if (turning_xaxis > 0f)
			{
				turning_xaxis -= 0.001f;
			}
			if (turning_yaxis < 0f)
			{
				turning_yaxis += 0.001f;
			}
			if (turning_yaxis > 0f)
			{
				turning_yaxis -= 0.001f;
			}
			transform.Rotate(0f, turning_xaxis, 0f);
			transform.Rotate(turning_yaxis, 0f, 0f);
			patrol_distance = Vector3.Distance(transform.position, homeship.transform.position);
			// Beyond 30 units and not docking, the drone turns a little each frame toward a
			// freshly drawn point within ±30 of the ship.
			if (patrol_distance > patrol_range && !dock_recharge_mode)
			{
				waypoint_x = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + homeship.transform.position.x;
				waypoint_y = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + homeship.transform.position.y;
				waypoint_z = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + homeship.transform.position.z;
				waypoint_rotation = Quaternion.LookRotation(new Vector3(waypoint_x, waypoint_y, waypoint_z) - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, waypoint_rotation, Time.deltaTime * turn_speed);
			}
			if (dock_recharge_mode)
			{
				// Within 1 unit it snaps onto the ship and, while ship energy exceeds 0.02, trades
				// 0.02 energy per frame for 50 lifetime per second; refilling from 250 takes 55
				// seconds.
				if (patrol_distance < 1f)
				{
					transform.position = homeship.transform.position;
					if (GLOBAL_VARS.SHIP_energy > drone_energy_drain)
					{
						GLOBAL_VARS.SHIP_energy -= drone_energy_drain;
						lifetime += 50f * Time.deltaTime;
						if (lifetime > lifetime_max)
						{
							lifetime = lifetime_max;
							dock_recharge_mode = false;
						}
					}
				}
				else
				{
					Quaternion home_rotation = Quaternion.LookRotation(homeship.transform.position - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, home_rotation, Time.deltaTime * turn_speed);
				}
			}
			if (target && !dock_recharge_mode)
			{
				if (target.tag == "ASTEROID")
				{
					float drone_distance = Vector3.Distance(transform.position, target.transform.position);
					// Lock range 80 with buff 25 gives 160 + 20 = 180.
					float mining_range = GLOBAL_VARS.SHIP_lock_range * 2f + GLOBAL_VARS.SHIP_lock_range * (GLOBAL_VARS.SHIP_buff_drone_range * 0.01f);
					if (drone_distance < mining_range)
					{
						patrol_distance = Vector3.Distance(transform.position, target.transform.position);
						if (patrol_distance > patrol_range)
						{
							waypoint_x = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + target.transform.position.x;
							waypoint_y = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + target.transform.position.y;
							waypoint_z = UnityEngine.Random.Range(patrol_range * -1f, patrol_range) + target.transform.position.z;
							waypoint_rotation = Quaternion.LookRotation(new Vector3(waypoint_x, waypoint_y, waypoint_z) - transform.position);
							transform.rotation = Quaternion.Slerp(transform.rotation, waypoint_rotation, Time.deltaTime * turn_speed);
						}
						laser_on = true;
						lifetime -= 0.2f;
						// From 2 the speed drops to 1.7; next frame adds 0.2 and the floor
						// restores 2, so a mining drone cruises at the floor speed.
						speed *= 0.85f;
					}
					else
					{
						laser_on = false;
					}
				}
			}
			else
			{
				laser_on = false;
			}
		}
		else if (GLOBAL_VARS.PLAYER_alive && Application.loadedLevelName == "station")
		{
			transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
		}
		else
		{
			// Paused, dead or in another level: the drone is held still and its lifetime is
			// unchanged.
			rigidbody.velocity = new Vector3(0f, 0f, 0f);
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "EMP")
		{
			lifetime -= 0.5f;
		}
		if (other.gameObject.tag == "MAGWEB")
		{
			speed = 0.5f;
		}
		if (other.gameObject.tag == "NUKE")
		{
			// Each physics step inside a nuke resets lifetime to 3, so the next Update sends the
			// drone home; at speed 2 it has about 150 frames before expiring.
			lifetime = 3f;
		}
	}

	public virtual void Main()
	{
	}
}
