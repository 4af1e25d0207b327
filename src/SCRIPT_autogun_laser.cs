/*
 * Draws and fires a drone's beam at the selected pirate. Each frame it copies laser_on from the
 * parent's SCRIPT_autogun and stretches a two-point LineRenderer from the parent to
 * GLOBAL_VARS.TARGET. laser_timer serves as one clock for both the fire interval and how long the
 * beam stays visible. fireLaser resets that clock, shows the beam and rolls damage onto the
 * target's SCRIPT_pirate_ship. A non-pirate or empty target hides the beam.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_autogun_laser : MonoBehaviour
{
   public bool laser_on;
   public Vector3 laser_gun_position;
   public Vector3 laser_target_position;
   public LineRenderer laser_line;
   public float rate_of_fire;
   public float laser_timer;
   public float laser_fire_time;
   public float laser_speed_control;

   public virtual void Start ()
   {
      laser_timer = 0;
      // This is a per-drone interval in timer units: with 0.035 added per frame, a value of 1.0
      // means about 29 frames between shots.
      rate_of_fire = Random.Range(0.5f,1.5f);
      laser_fire_time = 0.15f;
      laser_speed_control = 0.035f;
   }

	public virtual void Update ()
   {
      if (GLOBAL_VARS.TARGET) {
         if (GLOBAL_VARS.TARGET.tag == "PIRATE") {
      		// The drone script must sit on the parent object; the beam is drawn from the parent to
      		// the target, which the drone copies as its own.
      		SCRIPT_autogun autogun_script = (SCRIPT_autogun)transform.parent.GetComponent(typeof(SCRIPT_autogun));
            laser_on = autogun_script.laser_on;
            laser_gun_position = transform.parent.position;
            laser_target_position = GLOBAL_VARS.TARGET.transform.position;
            laser_line.SetPosition(0,laser_gun_position);
            laser_line.SetPosition(1,laser_target_position);

            if (GLOBAL_VARS.GAME_paused == false) {
               if (laser_on == true) {
                  if (laser_timer > rate_of_fire) {
                     fireLaser();
                  }
               }

               // The beam shows only while the timer is at most 0.15 after a shot, which is about
               // four frames at 0.035 per frame.
               if (laser_timer > laser_fire_time) {
                  laser_line.renderer.enabled = false;
               } else {
               // A negative offset that grows with time scrolls the beam texture.
               float offset = Time.time * -5;
               laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
               }

               // The timer advances by a fixed step on each unpaused frame.
               laser_timer += laser_speed_control;

               if (laser_on == false) {
                  // Ceasing fire resets the clock, so the next shot waits a full rate_of_fire
                  // after laser_on returns.
                  laser_timer = 0;
                  laser_line.renderer.enabled = false;
               }
            }
         } else {
            laser_on = false;
            laser_line.renderer.enabled = false;
         }
      } else {
         laser_on = false;
         laser_line.renderer.enabled = false;
      }
   }

   public virtual void fireLaser ()
   {
      laser_timer = 0;
      laser_line.renderer.enabled = true;
      SCRIPT_pirate_ship pirate_ship_script = (SCRIPT_pirate_ship)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_pirate_ship));
      // Hit or Miss
      float hit_or_miss = Random.Range(0,100);
      // Damage min and max
      float damage_min = 2;
      float damage_max = 3;
      // Hit or Miss test
      if (hit_or_miss < 90) {
         // This is a hit.
         float weapon_damage = Random.Range(damage_min,damage_max);
         // The buff is a percentage: a base of 2.5 with buff 20 becomes 3.0.
         weapon_damage += weapon_damage * (GLOBAL_VARS.SHIP_buff_drone_damage*0.01f);
         GLOBAL_VARS.SHIP_status = "<color='#FFFFFFff'>The Autogun Drone delivers "+GLOBAL_GUI.roundDecimal(weapon_damage)+" damage to the target.</color>";
         pirate_ship_script.takeDamage(weapon_damage, "PLAYER");
      }
   }
}
