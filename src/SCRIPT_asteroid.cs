/*
 * Runs one mineable asteroid in the game scene. Start fills its name, price, description and
 * sprite from the GLOBAL_VARS asteroid tables, indexed by ASTEROID_id, so the id must be set
 * before Start runs; it also rolls a random resource amount. Update spins the model, eases its
 * scale toward the remaining units and destroys it once nearly empty. The mouse handlers write
 * selection and hover data into GLOBAL_VARS, and each sound-state flag latches until OnMouseUp or
 * OnMouseExit clears it.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_asteroid : MonoBehaviour
{
   public int ASTEROID_id;
   public string ASTEROID_name = "Tova Renquist";
   public string ASTEROID_type = "Asteroid";
   public float ASTEROID_price;
   public float ASTEROID_RUvalue_max;
   /// <summary>
   /// Nothing in this class lowers this after Start; Update only reads it to set the scale and to
   /// decide when to destroy the asteroid.
   /// </summary>
   public float ASTEROID_RUvalue;
   public float ASTEROID_rotation_speed;
   public string ASTEROID_desc = "";
   public int ASTEROID_sprite;
   public float ASTEROID_orbit_speed;
   /// <summary>
   /// Distance from the spawn position to ASTEROID_rally, measured once in Start and not read again
   /// in this class.
   /// </summary>
   public float ASTEROID_dist_to_center;
   public System.Type ASTEROID_texture = typeof(Texture);
   public Vector3 ASTEROID_rally;
   public bool mouse_over_asteroid_sound_state;
   public bool mouse_click_asteroid_sound_state;


   public virtual void  Awake ()
   {
   	// The asteroid survives scene loads, which is why Update checks the loaded level name before
   	// animating.
   	DontDestroyOnLoad (transform.gameObject);
   }

   public virtual void  Start ()
   {
      ASTEROID_name = GLOBAL_VARS.DB_ASTEROID_name[ASTEROID_id] as string;
      ASTEROID_price = System.Convert.ToSingle(GLOBAL_VARS.DB_ASTEROID_price[ASTEROID_id]);
      // With genopt_rocks_size 1 the upper bound is 200 + 100 = 300, so the full amount falls
      // between 100 and 300.
      ASTEROID_RUvalue_max = Random.Range(100,(200+(100*GENERATOR.genopt_rocks_size)));
      // Starts full, so the hover label reads max / max until the value drops.
      ASTEROID_RUvalue = ASTEROID_RUvalue_max;
      ASTEROID_desc = GLOBAL_VARS.DB_ASTEROID_desc[ASTEROID_id] as string;
      ASTEROID_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_ASTEROID_sprite[ASTEROID_id]);
      // Degrees applied per frame on all three axes; the range dips below zero, so some asteroids
      // turn the other way.
      ASTEROID_rotation_speed = Random.Range(-0.1f,1.1f);
      ASTEROID_dist_to_center = Vector3.Distance(transform.position,ASTEROID_rally);
   }

   public virtual void  Update ()
   {
      if (	GLOBAL_VARS.PLAYER_alive &&
      	Application.loadedLevelName == "game" &&
      	GLOBAL_VARS.GAME_paused == false) {
         // Rotate and Scale the asteroid so it matches it's new RU value
         if (SCRIPT_camera.distance < 250) {
            // Spin is skipped when the camera is 250 or more away, while the scaling below still
            // runs at any distance.
            transform.Rotate(ASTEROID_rotation_speed, ASTEROID_rotation_speed, ASTEROID_rotation_speed);           
         }
         // Target size is a quarter of the remaining units, so 200 RU gives a scale of 50.
         float target_scale = (ASTEROID_RUvalue *0.25f);
         float current_scale = transform.localScale.x;
         // Each frame closes 5% of the gap to the target: going from 50 toward 25, the first frame
         // gives 48.75. Only x is read, so all three axes stay equal.
         transform.localScale = new Vector3((current_scale + ((target_scale - current_scale) * .05f)),(current_scale + ((target_scale - current_scale) * .05f)),(current_scale + ((target_scale - current_scale) * .05f)));
         // Destroy the asteroid when all it's RU's are mined.
         if (ASTEROID_RUvalue <= 0.025f) {
            // The ship is stopped and its mining laser sound is turned off, along with the
            // destruction.
            GLOBAL_VARS.SHIP_status = "Asteroid Destroyed";
            GLOBAL_VARS.SHIP_set_speed = 0;
            GLOBAL_VARS.SHIP_mining_laser_sound = false;
            GLOBAL_VARS.STATS_Total_rocks_mined++;
            Destroy(gameObject);
         }
      }
   }

   public virtual void  OnMouseDown ()
   {
      if (!GLOBAL_VARS.isWindowOpen()) {
         // Check if all_targets array contains this asteroid.
         bool match_found = false;
         // Select the asteroid for control.
         if (	Input.GetKey(KeyCode.RightShift) ||
               	Input.GetKey(KeyCode.LeftShift)) {                 // Add and Select Multiple Targets
            // The sound flag stops a held click replaying the sound until OnMouseUp resets it.
            if (	!mouse_click_asteroid_sound_state &&
               	GLOBAL_GUI.mouse_click_sound) {
               if (GLOBAL_MUSIC.sound_fx_state)
                  GLOBAL_GUI.mouse_click_sound.Play();
               mouse_click_asteroid_sound_state = true;
            }
            // Only read when a match sets it to the found index.
            int list_position = 0;
            // ALL_TARGETS and ALL_TARGETS_name are pushed to and removed from at the same index,
            // so the position found here is valid for both lists.
            for( int i=0; i < GLOBAL_VARS.ALL_TARGETS.length; i++ ) {
               if (GLOBAL_VARS.ALL_TARGETS[i] == gameObject) {
                  match_found = true;
                  list_position = i;
                  break;
               }
            }
            // Shift-click toggles membership: an unlisted asteroid is appended and a listed one is
            // removed.
            if (match_found == false) {
               GLOBAL_VARS.ALL_TARGETS.Push(gameObject);
               // The name entry is a comma-joined record of name, type, id and sprite.
               GLOBAL_VARS.ALL_TARGETS_name.push(ASTEROID_name+","+ASTEROID_type+","+ASTEROID_id+","+ASTEROID_sprite);
            } else {
               GLOBAL_VARS.ALL_TARGETS.RemoveAt(list_position);
               GLOBAL_VARS.ALL_TARGETS_name.RemoveAt(list_position);
            }
         } else if ( Input.GetKey(KeyCode.RightControl) ||
            	   Input.GetKey(KeyCode.LeftControl) ) {            // Select all the asteroids in the neighborhood
            // Control passes an empty name filter, and Alt below passes this asteroid's name;
            // targetAll does the matching.
            GLOBAL_VARS.targetAll("ASTEROID", "");
         } else if ( Input.GetKey(KeyCode.RightAlt) ||
            	   Input.GetKey(KeyCode.LeftAlt) ) {                // Select all like these asteroids
            GLOBAL_VARS.targetAll("ASTEROID", ASTEROID_name);
         } else {                                                // Only Target One Item
            // A plain click replaces the single target and leaves the multi-target lists
            // untouched.
            GLOBAL_VARS.TARGET = gameObject;
            // Mouse click sound
            if (	!mouse_click_asteroid_sound_state &&
              	GLOBAL_GUI.mouse_click_sound) {
               if (GLOBAL_MUSIC.sound_fx_state)
                  GLOBAL_GUI.mouse_click_sound.Play();
               mouse_click_asteroid_sound_state = true;
            }
            GLOBAL_VARS.TARGET_id = ASTEROID_id;
            // The sprite is read from the table by id again instead of from ASTEROID_sprite, which
            // Start filled from the same entry.
            GLOBAL_VARS.TARGET_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_ASTEROID_sprite[ASTEROID_id]);
            GLOBAL_VARS.TARGET_name = ASTEROID_name;
            GLOBAL_VARS.TARGET_type = ASTEROID_type;
            GLOBAL_VARS.TARGET_orbit_speed = ASTEROID_orbit_speed;
            // Selecting an asteroid sets the ship to its maximum speed.
            GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
         }
      }
   }

   public virtual void  OnMouseUp ()
   {
      mouse_click_asteroid_sound_state = false;
   }

   public virtual void  OnMouseOver ()
   {
      // Hover data is not written while the camera reports the right mouse button as held.
      if (SCRIPT_camera.mouseClicked_right == false) {
         GLOBAL_VARS.MO_TARGET = gameObject;
         // The casts truncate, so 143.7 of 250.6 units shows as "143 / 250".
         GLOBAL_VARS.MO_TARGET_name = ASTEROID_name + " " + (int)ASTEROID_RUvalue + " / " + (int)ASTEROID_RUvalue_max;
         // Mouse over sound
         if (	!mouse_over_asteroid_sound_state &&
            	GLOBAL_GUI.mouse_over_sound) {
            if (GLOBAL_MUSIC.sound_fx_state)
               GLOBAL_GUI.mouse_over_sound.Play();
            mouse_over_asteroid_sound_state = true;
         }
      }
   }

   public virtual void  OnMouseExit ()
   {
      // Clears the hover target and rearms the hover sound for the next time the pointer enters.
      GLOBAL_VARS.MO_TARGET = null;
      mouse_over_asteroid_sound_state = false;
		Destroy(GLOBAL_VARS.MO_TARGET);
   }
}
