/*
 * Flies a player drone near the player's ship. It patrols around the ship, engages a PIRATE target
 * within an extended lock range, and flies home to recharge from ship energy when it runs low.
 * Each game frame Update copies GLOBAL_VARS.TARGET, sets the speed, adds a random nose wobble,
 * steers toward random waypoints and sets laser_on, which the child SCRIPT_autogun_laser reads to
 * decide firing. lifetime serves as the drone's energy: speed, firing and hostile trigger volumes
 * drain it, and the drone is destroyed below zero. GLOBAL_VARS.PLAYER_ship must exist at Start,
 * since homeship is read every game frame.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_autogun : MonoBehaviour
{
	public float speed = 0;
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
	

	public virtual void  Awake ()
	{
		DontDestroyOnLoad (transform.gameObject);
	}

	public virtual void  Start ()
	{
		// The buff added below can push lifetime above this cap: a drone energy buff of 20 starts
		// it at 3000 + 600 = 3600, while recharging stops at 3000.
		lifetime_max = 3000;
		lifetime = lifetime_max;
		// Ship energy taken per frame while the drone sits docked and recharges.
		drone_energy_drain = 0.02f;
		speed_max = GLOBAL_VARS.SHIP_speed_max;

		// Find your home
		homeship = GLOBAL_VARS.PLAYER_ship;

		// Adjust turn speed with ship speed mods
		turn_speed = 1.4f * GENERATOR.genopt_ship_speed_modifier;
		patrol_range = 25f;

		// Adjust Lifetime with Drone Energy Upgrade Bonus
		lifetime += lifetime * (GLOBAL_VARS.SHIP_buff_drone_energy*0.01f);
	}

	public virtual void  Update ()
	{
		// If player has selected a target, lock on.
		if (GLOBAL_VARS.TARGET) {
			// The target is only overwritten here, so the drone keeps its last selection when
			// GLOBAL_VARS.TARGET becomes empty.
			target = GLOBAL_VARS.TARGET;
		}

		if (	GLOBAL_VARS.PLAYER_alive &&
			Application.loadedLevelName == "game" &&
			GLOBAL_VARS.GAME_paused == false) {

			// Keep drone up to the ship speed or faster if possible
			speed_max = GLOBAL_VARS.SHIP_speed + 10;
			// Countdown lifetime.
			lifetime -= speed * 0.01f;
         // If drone goes low fall back and return home
         if (lifetime < 250) {
            // Below 250 the speed is capped at half the ship's, low energy is flagged globally and
            // docking starts; docking stays on until lifetime refills to lifetime_max.
            speed_max = GLOBAL_VARS.SHIP_speed/2;
            GLOBAL_VARS.SHIP_drone_energy_low = true;
            dock_recharge_mode = true;
         }
         // If drone goes out of energy display expired status and destroy drone.
         if (lifetime < 0) {
            GLOBAL_VARS.SHIP_status = "One of your drones is out of energy, and has expired.";
            GLOBAL_VARS.STATS_drones_lost++;
            // Destroy takes effect at the end of the frame, so the rest of Update still runs this
            // frame.
            Destroy(this.gameObject);
         }

         // Drone Adjust Speed
         if (speed < speed_max) {
            // Speed steps 0.2 per frame toward speed_max, so it can hover within 0.2 of it.
            speed += 0.2f;
         }
         if (speed > speed_max) {
            speed -= 0.2f;
         }

         patrol_distance = Vector3.Distance(transform.position,homeship.transform.position);
         // With the ship nearly stopped, no target and the drone within twice the patrol range, it
         // slows by an extra 0.4 per frame, down to the floor of 2 below.
         if (GLOBAL_VARS.SHIP_speed < 2 && target == null && patrol_distance < patrol_range*2) {
            speed -= 0.4f;
         }

         if (speed < 2) {
            speed = 2;
         }

         // Set the velocity of the drone based on its speed
         rigidbody.velocity = (transform.forward * (speed * GENERATOR.genopt_ship_speed_modifier));

         // Wiggle drone nose around.
         wobble = Random.Range(0f,100f);
         // A roll from 0 to 100 lands at or below 0.5 about once in 200 frames, and only then is a
         // new turn rate picked.
         if (wobble <= 0.5f) {
            turning_xaxis = Random.Range(-turn_speed/2,turn_speed/2);
            turning_yaxis = Random.Range(-turn_speed/2,turn_speed/2);
         }
         // Turn rates are clamped to ±0.5 and then decay by 0.001 per frame toward zero, so a full
         // turn fades out over about 500 frames.
         if (turning_xaxis < -0.5f) {
            turning_xaxis = -0.5f;
         }
         if (turning_yaxis < -0.5f) {
            turning_yaxis = -0.5f;
         }
         if (turning_xaxis > 0.5f) {
            turning_xaxis = 0.5f;
         }
         if (turning_yaxis > 0.5f) {
            turning_yaxis = 0.5f;
         }
         if (turning_xaxis < 0) {
            turning_xaxis += 0.001f;
         }
         if (turning_xaxis > 0) {
            turning_xaxis -= 0.001f;
         }
         if (turning_yaxis < 0) {
            turning_yaxis += 0.001f;
         }
         if (turning_yaxis > 0) {
            turning_yaxis -= 0.001f;
         }
         // Appy the wobble to the rotation.
         transform.Rotate(0,turning_xaxis,0);
            
         // Yaw and pitch are applied as separate per-frame rotations in degrees.
         transform.Rotate(turning_yaxis,0,0);

			// Patrol the area when not in combat.
			patrol_distance = Vector3.Distance(transform.position,homeship.transform.position);
	
			// Outside the patrol range the drone steers toward a new random point within
			// patrol_range of the ship on each axis, and a fresh point is rolled every frame while
			// it stays outside.
			if (patrol_distance > patrol_range && dock_recharge_mode == false ) {
				waypoint_x = Random.Range(-patrol_range,patrol_range) + homeship.transform.position.x;
				waypoint_y = Random.Range(-patrol_range,patrol_range) + homeship.transform.position.y;
				waypoint_z = Random.Range(-patrol_range,patrol_range) + homeship.transform.position.z;
				waypoint_rotation = Quaternion.LookRotation(new Vector3(waypoint_x, waypoint_y, waypoint_z) - transform.position);
				// Slerp by deltaTime times turn_speed turns only part of the way each frame, which
				// gives a gradual bank.
				transform.rotation = Quaternion.Slerp (transform.rotation, waypoint_rotation, Time.deltaTime * turn_speed);
			}
			// Return to ship if it's low on energy.
         if (dock_recharge_mode == true) {
            // Within one unit the drone snaps onto the ship and refills at 50 per second while
            // ship energy exceeds the drain; going from 250 to 3000 takes 55 seconds.
            if (patrol_distance < 1) {
               transform.position = homeship.transform.position;
               if (GLOBAL_VARS.SHIP_energy > drone_energy_drain) {
                  GLOBAL_VARS.SHIP_energy -= drone_energy_drain;
                  lifetime += 50 * Time.deltaTime;
                  if (lifetime > lifetime_max) {
                     lifetime = lifetime_max;
                     dock_recharge_mode = false;
                  }
               }
            } else {
                  var direction = homeship.transform.position - transform.position;
                  var docking_rotation = Quaternion.LookRotation(direction);
                  transform.rotation = Quaternion.Slerp (transform.rotation, docking_rotation, Time.deltaTime * turn_speed);
            }
         }

         // If player's ship has targeted an object.
         if (target && dock_recharge_mode == false) {
            // Chase targeted ship.
            if (target.tag == "PIRATE") {
               // Get Distance to see if target within weapons range from player or if too far away switch to group up mode.
               float target_distance = Vector3.Distance(transform.position,target.transform.position);
		      	// The drone engagement range is double the ship's lock range plus a buff
		      	// percentage: a lock range of 100 with buff 10 gives 200 + 10 = 210.
		      	float weapons_lock_range = GLOBAL_VARS.SHIP_lock_range*2 + (GLOBAL_VARS.SHIP_lock_range*(GLOBAL_VARS.SHIP_buff_drone_range*0.01f));
		
               if (target_distance < weapons_lock_range) {
			
   			      // patrol_distance now measures distance to the target, so the waypoints below
   			      // circle the pirate instead of the ship.
   			      patrol_distance = Vector3.Distance(transform.position,target.transform.position);
			
            		if (patrol_distance > patrol_range) {
               			waypoint_x = Random.Range(-patrol_range,patrol_range) + target.transform.position.x;
               			waypoint_y = Random.Range(-patrol_range,patrol_range) + target.transform.position.y;
               			waypoint_z = Random.Range(-patrol_range,patrol_range) + target.transform.position.z;
               			waypoint_rotation = Quaternion.LookRotation(new Vector3(waypoint_x, waypoint_y, waypoint_z) - transform.position);
               			transform.rotation = Quaternion.Slerp (transform.rotation, waypoint_rotation, Time.deltaTime * turn_speed);
            		}
		      		   // Fire Laser at Target
				      laser_on = true;
               	// Use energy while firing
               	lifetime -= 0.05f;

               } else {
                  // A pirate beyond the range stops fire but is still kept as the target.
                  laser_on = false;
               }
            }
         } else {
            laser_on = false;
         }
      } else if (	GLOBAL_VARS.PLAYER_alive &&
             		Application.loadedLevelName == "station" ) {
         // In the station scene the drone simply rides along at the ship's position.
         transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
      } else {            
         // Every other state, such as paused, dead or another scene, zeroes the velocity.
         rigidbody.velocity = new Vector3(0, 0, 0);
      }
	}

   public virtual void OnTriggerStay (Collider other)
   {
   	// These effects repeat on every physics step while the drone overlaps the volume.
   	if (other.gameObject.tag == "EMP") {
   		lifetime -= 0.5f;
   	}
   	if (other.gameObject.tag == "MAGWEB") {
   		// In the game scene Update raises speed back to at least 2 on the next frame.
   		speed = 0.5f;
   	}
   	if (other.gameObject.tag == "NUKE") {
   		lifetime -= 3f;
   	}
   }
}
