/*
 * Draws and fires the heavy drone's laser. It sits on a child of an object carrying
 * SCRIPT_heavy_drone and copies that drone's laser_on each frame. The LineRenderer is stretched
 * from the parent to GLOBAL_VARS.TARGET, and fireLaser rolls a hit and damage against the target's
 * SCRIPT_pirate_ship. laser_timer rises in fixed per-frame steps and decides both when a shot
 * fires and how long the beam stays visible.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_heavy_drone_laser : MonoBehaviour
{
	public bool laser_on;

	public Vector3 laser_gun_position;

	public Vector3 laser_target_position;

	public LineRenderer laser_line;

	public float rate_of_fire;

	public float laser_timer;

	public float laser_fire_time;

	public float laser_speed_control;

	public virtual void Start()
	{
		// Integer Range excludes the upper bound, so both values are exactly 2.
		laser_timer = UnityEngine.Random.Range(2, 3);
		rate_of_fire = UnityEngine.Random.Range(2, 3);
		// The timer grows 0.035 per frame, not per second: with rate_of_fire 2 a shot comes about
		// every 58 frames, and the beam shows while the timer is at most 0.25, about 8 frames.
		laser_fire_time = 0.25f;
		laser_speed_control = 0.035f;
	}

	public virtual void Update()
	{
		if (GLOBAL_VARS.TARGET)
		{
			if (GLOBAL_VARS.TARGET.tag == "PIRATE")
			{
				SCRIPT_heavy_drone drone = (SCRIPT_heavy_drone)transform.parent.GetComponent(typeof(SCRIPT_heavy_drone));
				laser_on = drone.laser_on;
				laser_gun_position = transform.parent.position;
				// Reads GLOBAL_VARS.TARGET, which the drone copies as its target, so the drone
				// needn't have updated first this frame.
				laser_target_position = GLOBAL_VARS.TARGET.transform.position;
				laser_line.SetPosition(0, laser_gun_position);
				laser_line.SetPosition(1, laser_target_position);
				if (!GLOBAL_VARS.GAME_paused)
				{
					if (laser_on && laser_timer > rate_of_fire)
					{
						fireLaser();
					}
					if (laser_timer > laser_fire_time)
					{
						laser_line.renderer.enabled = false;
					}
					else
					{
						float texture_offset = Time.time * -5f;
						laser_line.renderer.material.mainTextureOffset = new Vector2(texture_offset, 0f);
					}
					laser_timer += laser_speed_control;
					// Resetting to 0 means a drone that re-engages waits the full rate_of_fire
					// before its first shot.
					if (!laser_on)
					{
						laser_timer = 0f;
						laser_line.renderer.enabled = false;
					}
				}
			}
			else
			{
				laser_on = false;
				laser_line.renderer.enabled = false;
			}
		}
		else
		{
			laser_on = false;
			laser_line.renderer.enabled = false;
		}
	}

	public virtual void fireLaser()
	{
		laser_timer = UnityEngine.Random.Range(0, 1);
		laser_line.renderer.enabled = true;
		SCRIPT_pirate_ship pirate_ship = (SCRIPT_pirate_ship)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_pirate_ship));
		// The roll is 0 to 99 and hits at 10 or more, so 90% of shots land; damage is 7 to 11,
		// e.g. 10 with buff 20 becomes 12.
		float hit_roll = UnityEngine.Random.Range(0, 100);
		float laser_damage = UnityEngine.Random.Range(7, 12);
		laser_damage += laser_damage * (GLOBAL_VARS.SHIP_buff_drone_damage * 0.01f);
		if (hit_roll >= 10f)
		{
			GLOBAL_VARS.SHIP_status = "<color='#FFFFFFff'>The Heavy Drone delivers " + GLOBAL_GUI.roundDecimal(laser_damage) + " damage to the target.</color>";
			pirate_ship.takeDamage(laser_damage, "PLAYER");
		}
	}

	public virtual void Main()
	{
	}
}
