/*
 * Runs one pirate ship, or the stationary pirate hideout when SHIP_id is negative, as a Unity
 * component. Start reads stats from the GLOBAL_VARS pirate tables at row SHIP_id and scales them
 * by map id and GENERATOR options. While the player is alive, undocked and unpaused, Update picks
 * the nearer of the player and a random NPC as its target. It then steers, counts down reload
 * timers and fires lasers, bullets, missiles, EMP and magweb bombs. Mouse callbacks write this
 * ship into the GLOBAL_VARS targeting state, and takeDamage handles death, paying out rewards,
 * stats and crates before pirateDie destroys the object.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_pirate_ship : MonoBehaviour {
	
	public AudioClip engine_clip;
	public AudioClip shield_clip;
	public AudioClip laser_clip;
	public AudioSource engine_sound;
	public AudioSource shield_sound;
	public AudioSource laser_sound;
	public TrailRenderer engine_trail_1;
	public ParticleSystem engine_thrust_1;
	public ParticleSystem engine_thrust_2;
	public LensFlare engine_flare_1;
	public GameObject shield_sphere;
	/// <summary>
	/// Shield flash strength. takeDamage sets it to 0.5, and Update lowers it by 0.03 per frame
	/// while it is above 0.01, using it both as the shield alpha and to shrink the sphere.
	/// </summary>
	public float shield_is_hit;
	public GameObject small_explosion_0;
	public GameObject small_explosion_1, crate_0;
	public GameObject missile_1;
	public GameObject bullet_1;
	public GameObject emp_bomb;
	public GameObject magweb_bomb;
	public GameObject burning_ship;
	public GameObject target;
	/// <summary>
	/// Row index into the GLOBAL_VARS pirate tables. Start clamps values past the last row down to
	/// the last row, and any negative value makes this the hideout.
	/// </summary>
	public int SHIP_id;
	public string SHIP_name;
	public string SHIP_Message;
	public string SHIP_type;
	public float SHIP_speed;
	public float SHIP_set_speed;
	public float SHIP_speed_max;
	public float SHIP_lock_range;
	public float SHIP_acceleration;
	public float SHIP_brakes;
	public float SHIP_damage;
	public float SHIP_turn_speed;
	public float SHIP_turning_xaxis;
	public float SHIP_turning_yaxis;
	public float SHIP_turn_wobble;
	public bool SHIP_retreat;
	public float SHIP_target_distance;
	public float SHIP_engage_range;
	public float SHIP_patrol_range;
	public float SHIP_patrol_distance;
	public float SHIP_health_max;
	public float SHIP_health;
	public int SHIP_sprite;
	public bool SHIP_isboss;
	/// <summary>
	/// Reinforcement countdown that starts at 20 and falls 0.01 per engaged frame. Below zero, the
	/// hideout or an "Astrox Commander" spawns ships and resets it to somewhere from 30 to 59.
	/// </summary>
	public float SHIP_den_boss;
	public string SHIP_start_xyz;	
	public bool SHIP_missiles;
	public int SHIP_number_of_missiles;
	public float SHIP_missile_reload;	
	public bool SHIP_emp_bomb;
	public int SHIP_number_of_emp;
	public float SHIP_emp_reload;
	public bool SHIP_magweb_bomb;
	public int SHIP_number_of_magweb;
	public float SHIP_magweb_reload;
	public float CAM_distance;
	public GameObject PLAYER_ship;
	public bool missiles_on;
	public bool laser_on;
	public bool gun_on;
	/// <summary>
	/// Rises 0.01 per engaged frame. A bullet may fire only after it passes gun_fire_rate of 0.5,
	/// which takes about 50 engaged frames, and firing resets it to 0.
	/// </summary>
	public float gun_timer;
	public float gun_fire_rate;
	public Vector3 laser_gun_position;
	public Vector3 laser_target_position;
	public bool mouse_over_sound_state;
	public bool mouse_click_sound_state;
	/// <summary>
	/// Centre of the patrol area. Outside engage range, Update steers toward random points within
	/// SHIP_patrol_range of it.
	/// </summary>
	public Vector3 SHIP_patrol_rally;
	public GUISkin customSkin;
	/// <summary>
	/// Guard that lets a ship at zero health be rewarded and destroyed once; pirateDie sets it.
	/// </summary>
	public bool pirate_dying;
	
	/// <summary>
	/// Each call adds a further AudioSource component to this object. Callers keep the returned
	/// reference to control it.
	/// </summary>
	public virtual AudioSource AddAudio (AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = gameObject.AddComponent (typeof(AudioSource)) as AudioSource;
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	
	/// <summary>
	/// Only ships get audio sources. The hideout leaves the sound fields null, so every later use
	/// of engine_sound sits behind SHIP_id &gt;= 0. DontDestroyOnLoad keeps the pirate across scene
	/// loads, which is why Update hides its renderers outside the "game" scene.
	/// </summary>
	public virtual void  Awake (){
		if (SHIP_id >= 0) {
			engine_sound = AddAudio(engine_clip,  true, true, 1);
			shield_sound = AddAudio(shield_clip, false, false, 1);
			laser_sound = AddAudio(laser_clip, false, false, 1);
		}
		DontDestroyOnLoad (transform.gameObject);
	}

	public virtual void  Start (){	
	
		if (SHIP_id >= 0) {
			// Tints every child renderer red. Reading .material gives each renderer its own
			// material instance, so other objects keep their colours.
			foreach (Renderer part in GetComponentsInChildren<Renderer>()) {
				part.material.color = new Color (1,0.2f,0.2f,1f);
			}
			// Example: with a ten-row name table, SHIP_id 14 becomes 9, so all of the table reads
			// below stay in range.
			if (SHIP_id > (GLOBAL_VARS.DB_SHIP_pirate_name.length - 1) && SHIP_id >= 0) SHIP_id = (GLOBAL_VARS.DB_SHIP_pirate_name.length - 1);
			// Table entries are converted from stored objects. Speed is the table value minus 1
			// plus the pirate speed option, so a table 5 with option 2 gives 6.
			SHIP_speed_max = (System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_speed[SHIP_id]) - 1) + GENERATOR.genopt_pirate_speed;
			// Lock range grows with pirate strength and map id: table 10, strength 3 and map 2
			// give 14.
			SHIP_lock_range = (System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_range[SHIP_id]) - 1) + GENERATOR.genopt_pirate_strength + GLOBAL_VARS.PLAYER_map_id;
			// Health adds ten per map id: table 100, map 2 and strength 5 give 125.
			SHIP_health_max = 	System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_health[SHIP_id]) 	+ 
								(GLOBAL_VARS.PLAYER_map_id * 10) + 
								GENERATOR.genopt_pirate_strength;
			SHIP_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_SHIP_pirate_sprite[SHIP_id]);
			SHIP_missiles = System.Convert.ToBoolean(GLOBAL_VARS.DB_SHIP_pirate_missiles[SHIP_id]);
			// Random.Range with int arguments excludes the maximum, so the first missile delay is
			// 2 or 3 units, that is 200 or 300 engaged frames at 0.01 per frame.
			SHIP_missile_reload = Random.Range(2,4);
			SHIP_damage = 			System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_damage[SHIP_id]) 	+ 
									GENERATOR.genopt_pirate_strength + 
									GLOBAL_VARS.PLAYER_map_id;
			// Turn speed comes from the brakes column, scaled by the ship speed modifier. It
			// bounds the random turns and sets the Slerp rate in Update.
			SHIP_turn_speed = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_brakes[SHIP_id]) * GENERATOR.genopt_ship_speed_modifier;
		} else {
			// Hideout setup. Zero speed and zero turn speed keep it still, and health is 25000
			// plus 500 per map id, so map 3 gives 26500. This is the only branch here that
			// switches on the EMP and magweb bombs.
			SHIP_speed_max = 0;
			SHIP_lock_range = 50 + GLOBAL_VARS.PLAYER_map_id;
			SHIP_health_max = 25000 + GLOBAL_VARS.PLAYER_map_id * 500;
			SHIP_sprite = 170;
			SHIP_missiles = true;
			SHIP_missile_reload = 1;
			SHIP_damage = 75 + GENERATOR.genopt_pirate_strength + GLOBAL_VARS.PLAYER_map_id;
			SHIP_turn_speed = 0;
			SHIP_name = "Hideout";
			SHIP_emp_bomb = true;
			SHIP_magweb_bomb = true;
		}
		if (SHIP_id >= 0) {
			// Engine effects start off; Update switches them on once set speed is positive.
			engine_thrust_1.enableEmission = false;
			engine_thrust_2.enableEmission = false;
			engine_flare_1.enabled = false;
		}
		// The shield starts fully transparent; hits make it visible through shield_is_hit.
		Color shield_color = shield_sphere.renderer.material.color;
		shield_color.a = 0;
		shield_sphere.renderer.material.color = shield_color;
		PLAYER_ship = GLOBAL_VARS.PLAYER_ship;
		SHIP_type = "Pirate";
		SHIP_speed = 0;
		// Set speed starts at the maximum, so ships accelerate from zero toward full speed at 0.01
		// per frame.
		SHIP_set_speed = SHIP_speed_max;
		SHIP_den_boss = 20;
		SHIP_acceleration = 0.01f;
		SHIP_brakes = 0.02f;
		SHIP_turning_xaxis = 0.1f;
		SHIP_turning_yaxis = 0.1f;
		SHIP_turn_wobble = 0.1f;
		SHIP_retreat = false;
		SHIP_target_distance  = 0;
		// Engage and patrol ranges are ten per map level, counted from one: map 0 gives 10 and map
		// 4 gives 50.
		SHIP_engage_range = ((GLOBAL_VARS.PLAYER_map_id + 1)* 10);
		SHIP_patrol_range = ((GLOBAL_VARS.PLAYER_map_id + 1)* 10);
		SHIP_patrol_distance = 50;
		SHIP_health = SHIP_health_max;
		// The int Random.Range excludes its upper bound, so missile stock is 5 to 49 plus strength
		// plus ten per map id. EMP and magweb stock and their first reload delays all shrink as
		// pirate strength rises.
		SHIP_number_of_missiles = (Random.Range (5,50) 	+ GENERATOR.genopt_pirate_strength 
						+ (GLOBAL_VARS.PLAYER_map_id * 10));
		SHIP_number_of_emp = (Random.Range (30,60) - 	GENERATOR.genopt_pirate_strength);
		SHIP_emp_reload = (Random.Range (30,60) - GENERATOR.genopt_pirate_strength);
		SHIP_number_of_magweb = (Random.Range (60,120) - 	GENERATOR.genopt_pirate_strength);
		SHIP_magweb_reload = (Random.Range (60,120) - GENERATOR.genopt_pirate_strength);
		gun_fire_rate = 0.5f;
		SHIP_Message = "";
		// Bosses keep whatever SHIP_name already holds, and the hideout keeps "Hideout".
		if (SHIP_isboss == false && SHIP_id >= 0){
			SHIP_name = (string) GLOBAL_VARS.DB_SHIP_pirate_name[SHIP_id];		
		}
		// Boss overrides run after the normal setup and replace its values. Damage triples and
		// engage range gains a quarter, so map 1 goes from 20 to 25. Speed becomes double the
		// table speed, and health scales with map id times strength rather than ten per map.
		if (SHIP_isboss){
			SHIP_missiles = true;
			SHIP_missile_reload = Random.Range(2,4);
			SHIP_damage = SHIP_damage * 3;
			SHIP_engage_range = SHIP_engage_range + (SHIP_engage_range / 4);
			SHIP_health_max = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_health[SHIP_id]) + 
				(GLOBAL_VARS.PLAYER_map_id * GENERATOR.genopt_pirate_strength) + 
				GENERATOR.genopt_pirate_strength;
			SHIP_health = SHIP_health_max;
			SHIP_speed_max = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_pirate_speed[SHIP_id]) * 2;
			SHIP_set_speed = SHIP_speed_max;
		}
	}

	/// <summary>
	/// Nothing below the first test runs unless the player is alive, undocked and unpaused.
	/// Otherwise the final else branch stops the ship and its effects every frame.
	/// </summary>
	public virtual void  Update (){	
		if (GLOBAL_VARS.PLAYER_alive == true && GLOBAL_VARS.SHIP_docked == false && GLOBAL_VARS.GAME_paused == false) {
			Renderer[] rendererComponents = null;
			rendererComponents = GetComponentsInChildren<Renderer>();
			// Renderers show only in the scene named "game", because the object persists through
			// other scenes.
			if (Application.loadedLevelName == "game") {
				foreach (Renderer part in rendererComponents) 	part.enabled = true;
			} else {
				foreach (Renderer part in rendererComponents) 	part.enabled = false;
			}
			// Below a third of max health, a burning effect spawns at the ship on each frame. Its
			// scale grows with SHIP_id, so id 5 gives scale 3.
			if (SHIP_health < (SHIP_health_max / 3) && 
				SHIP_id >= 0) {
					GameObject burning = (GameObject)Instantiate(burning_ship, gameObject.transform.position, Quaternion.identity);
					burning.transform.localScale = new Vector3(
						1 + (SHIP_id * 0.4f), 
						1 + (SHIP_id * 0.4f), 
						1 + (SHIP_id * 0.4f)
					);
			}
			if (SHIP_id >= 0) {	
				// Volume follows the speed fraction and pitch is that fraction plus 3, so half
				// speed gives volume 0.5 and pitch 3.5.
				engine_sound.volume = SHIP_speed / SHIP_speed_max;
				engine_sound.pitch = (SHIP_speed / SHIP_speed_max) + 3;
				CAM_distance = Vector3.Distance(transform.position, GLOBAL_VARS.CAM_position);
				// Brightness falls with camera distance. At full speed, 10 units away and a player
				// SHIP_id of 0, it is 1 * 0.2 / 1 = 0.2, and it is capped at 1.
				float brightness = ((SHIP_speed / SHIP_speed_max) * 0.2f / ((CAM_distance) * 0.1f)) + (GLOBAL_VARS.SHIP_id * 0.01f);
				if (brightness > 1) brightness = 1;
				engine_flare_1.brightness = brightness;
				engine_trail_1.time = 5;
				engine_trail_1.startWidth = 0.5f + (SHIP_id * 0.3f);
			}
			if (SHIP_id >= 0) {
				if (SHIP_set_speed > 0) {
					engine_thrust_1.enableEmission = true;
					engine_thrust_2.enableEmission = true;
					engine_flare_1.enabled = true;
				} else {
					engine_thrust_1.enableEmission = false;
					engine_thrust_2.enableEmission = false;
					engine_flare_1.enabled = false;
				}
			}
			shield_sphere.transform.Rotate(5,5,5);
			// From 0.5 the flash drops 0.03 per frame and stops after about 17 frames, once it is
			// no longer above 0.01.
			if (shield_is_hit > 0.01f) shield_is_hit = shield_is_hit - 0.03f;
			Color shieldHit = shield_sphere.renderer.material.color;
			shieldHit.a = shield_is_hit;
			shield_sphere.renderer.material.color = shieldHit;
			shield_sphere.transform.localScale = new Vector3(1 - shield_is_hit, 1 - shield_is_hit, 1 - shield_is_hit);
			if (SHIP_id >= 0) {
				// Speed moves one acceleration step per frame toward set speed, then both are
				// clamped to the range from 0 to max. Velocity is reapplied every frame along the
				// current forward axis.
				if (SHIP_speed < SHIP_set_speed) SHIP_speed += SHIP_acceleration;
				if (SHIP_speed > SHIP_set_speed) SHIP_speed -= SHIP_acceleration;
				if (SHIP_speed > SHIP_speed_max) SHIP_speed = SHIP_speed_max;
				if (SHIP_speed < 0) SHIP_speed = 0;
				if (SHIP_set_speed > SHIP_speed_max) SHIP_set_speed = SHIP_speed_max;
				rigidbody.velocity = transform.forward * (SHIP_speed * GENERATOR.genopt_ship_speed_modifier);
				// The wobble roll is redrawn from 0 to 100 each frame, so a new random turn is
				// chosen with about a one in a thousand chance per frame.
				SHIP_turn_wobble = Random.Range(0.0f, 100.0f);
				if (SHIP_turn_wobble <= 0.1f){
					SHIP_turning_xaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed);
					SHIP_turning_yaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed); 
				}
				// Turn rates are clamped to ±0.5 degrees per frame, then decay 0.001 toward zero
				// each frame, so a turn of 0.3 fades out after about 300 frames.
				if (SHIP_turning_xaxis < -0.5f) SHIP_turning_xaxis = - 0.5f;
				if (SHIP_turning_yaxis < -0.5f) SHIP_turning_yaxis = - 0.5f;
				if (SHIP_turning_xaxis > 0.5f) SHIP_turning_xaxis = 0.5f;
				if (SHIP_turning_yaxis > 0.5f) SHIP_turning_yaxis = 0.5f;
				if (SHIP_turning_xaxis < 0) SHIP_turning_xaxis = SHIP_turning_xaxis + 0.001f;
				if (SHIP_turning_xaxis > 0) SHIP_turning_xaxis = SHIP_turning_xaxis - 0.001f;
				if (SHIP_turning_yaxis < 0) SHIP_turning_yaxis = SHIP_turning_yaxis + 0.001f;
				if (SHIP_turning_yaxis > 0) SHIP_turning_yaxis = SHIP_turning_yaxis - 0.001f;
				transform.Rotate(0, SHIP_turning_xaxis, 0);
				transform.Rotate(SHIP_turning_yaxis, 0, 0);
			}
			// A random NPC is picked on each frame and compared with the player below; the nearer
			// of the two becomes the target.
			GameObject[] npcs = GameObject.FindGameObjectsWithTag("NPC");
			if (npcs.Length > 0){
				int pick = Random.Range(0,npcs.Length);
				target = npcs[pick];
			}
			PLAYER_ship = GLOBAL_VARS.PLAYER_ship;
			if (PLAYER_ship) SHIP_target_distance = Vector3.Distance(transform.position, PLAYER_ship.transform.position);
			float DISTANCE_targ_secondary = 0;
			if (target) DISTANCE_targ_secondary = Vector3.Distance(transform.position, target.transform.position);
			// If the player is nearer, or no NPC exists, the player becomes the target and keeps
			// the player distance. Otherwise the NPC stays the target and its distance replaces
			// SHIP_target_distance.
			if (SHIP_target_distance < DISTANCE_targ_secondary || !target) {
				target = PLAYER_ship;
			} else {
				SHIP_target_distance = DISTANCE_targ_secondary;
			}
			if (!target) laser_on = false;	
			// All weapon and spawn countdowns advance only while a target is inside engage range.
			if (target && SHIP_target_distance < SHIP_engage_range) {
				SHIP_missile_reload = SHIP_missile_reload - 0.01f;
				SHIP_den_boss = SHIP_den_boss - 0.01f; 
				SHIP_emp_reload = SHIP_emp_reload - 0.01f;
				SHIP_magweb_reload = SHIP_magweb_reload - 0.01f;
				gun_timer = gun_timer + 0.01f;
				if (SHIP_id >= 0) {
					// Ships close in by raising set speed while they are farther than lock range
					// minus one. Once inside, they pick a random turn and retreat, which stops the
					// chase turn below until they are beyond twice the lock range.
					if (SHIP_retreat == false && SHIP_target_distance > SHIP_lock_range - 1) SHIP_set_speed = SHIP_set_speed + SHIP_acceleration;
					if (SHIP_retreat == true && SHIP_target_distance > SHIP_lock_range * 2) {
						SHIP_retreat = false;
						SHIP_set_speed = SHIP_set_speed + SHIP_acceleration;
					}
					if (SHIP_retreat == false && SHIP_target_distance <= SHIP_lock_range - 1 && SHIP_set_speed >= 0) {
						SHIP_turning_xaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed * 1);
						SHIP_turning_yaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed * 1);
						SHIP_retreat = true;
					}
				}
				int WEAPON_random;
				int WEAPON_randomskip;
				// WEAPON_random is 1 to 3 and WEAPON_randomskip is 0 to 109. Each randomly gated
				// weapon therefore has a 9/110 × 1/3 chance per frame, about 2.7 percent.
				WEAPON_random = Random.Range(1,4);
				WEAPON_randomskip = Random.Range(0,110);
				// Lasers are only switched on here. The aim points are small offsets from the ship
				// and target positions.
				if (SHIP_target_distance <= SHIP_lock_range && GLOBAL_VARS.PLAYER_peace == false) {
					if (WEAPON_randomskip > 100 && WEAPON_random == 1) {
						laser_on = true;
					}
					laser_gun_position = new Vector3(transform.position.x + 0.02f, transform.position.y - 0.1f, transform.position.z);
					laser_target_position = new Vector3(target.transform.position.x,target.transform.position.y,target.transform.position.z + 0.02f );
				} 
				if (SHIP_target_distance > SHIP_lock_range || GLOBAL_VARS.PLAYER_peace == true) {
					laser_on = false;
				}
				// Bullets carry a tenth of SHIP_damage, are marked as pirate fire and are given
				// the current target.
				if (SHIP_target_distance <= SHIP_lock_range && gun_timer > gun_fire_rate && GLOBAL_VARS.PLAYER_peace == false && 
				WEAPON_randomskip > 100 && WEAPON_random == 2) {
					gun_timer = 0;
						GameObject bullet = (GameObject)Instantiate(bullet_1, transform.position, Quaternion.identity);
						bullet.GetComponent<SCRIPT_bullet_0>().pirate = true;
						bullet.GetComponent<SCRIPT_bullet_0>().target = target;
						bullet.GetComponent<SCRIPT_bullet_0>().damage = SHIP_damage * 0.1f;
				}	
				// Missiles need stock, a reload below zero and the random gate. One stock unit
				// launches 1 + strength/20 missiles (strength 45 gives 3), each carrying half of
				// SHIP_damage.
				if (SHIP_target_distance <= SHIP_lock_range  && SHIP_missiles && SHIP_number_of_missiles > 0 && SHIP_missile_reload < 0 && GLOBAL_VARS.PLAYER_peace == false && 
					WEAPON_randomskip > 100 && WEAPON_random == 3){
					SHIP_missile_reload = Random.Range(2,10);
					SHIP_number_of_missiles--;
					for (int m = 0; m <= (GENERATOR.genopt_pirate_strength / 20); m++) {
						GameObject missile = (GameObject)Instantiate(missile_1, transform.position, Quaternion.identity);
						missile.GetComponent<SCRIPT_missile_0>().damage = SHIP_damage * 0.5f;
						missile.GetComponent<SCRIPT_missile_0>().target = target;
					}
				}		
				// EMP and magweb bombs skip the random gate and drop at the target's position,
				// within a half and a third of lock range respectively. Their reloads reset to
				// 30–59 and 60–119 units.
				if (SHIP_target_distance <= SHIP_lock_range / 2 && SHIP_emp_bomb && SHIP_number_of_emp > 0 && SHIP_emp_reload < 0 && GLOBAL_VARS.PLAYER_peace == false){
					SHIP_emp_reload = Random.Range(30, 60);
					SHIP_number_of_emp--;
					Instantiate(emp_bomb, target.transform.position, Quaternion.identity);
				}			
				if (SHIP_target_distance <= SHIP_lock_range / 3 && SHIP_magweb_bomb && SHIP_number_of_magweb > 0 && SHIP_magweb_reload < 0 && GLOBAL_VARS.PLAYER_peace == false){
					SHIP_magweb_reload = Random.Range(60, 120);
					SHIP_number_of_magweb--;
					Instantiate(magweb_bomb, target.transform.position, Quaternion.identity);
				}
				// Only the hideout spawns officers. It makes a boss named after the system-level
				// row plus " Captain", adds 1 to 2*pirate_count−1 escorts, and posts a message.
				if (SHIP_id < 0 && SHIP_target_distance <= SHIP_lock_range && SHIP_den_boss < 0) {
					SHIP_den_boss = Random.Range(30, 60);
					int officer_row = GENERATOR.systemLevel(GLOBAL_VARS.PLAYER_map_id);
					StartCoroutine(GENERATOR.makeBoss(((string) GLOBAL_VARS.DB_SHIP_pirate_name[officer_row]) + " Captain", officer_row, transform.position));
					int random_escorts = Random.Range (1, 2 * GENERATOR.genopt_pirate_count);
					GENERATOR.makePirate(random_escorts, officer_row, transform.position);
					SHIP_Message = "Pirate Officer has entered this sector.";
				}
				// Any ship named "Astrox Commander" spawns escorts on the same countdown, but no
				// officer.
				if (SHIP_name == "Astrox Commander" && SHIP_den_boss < 0) {
					SHIP_den_boss = Random.Range(30, 60);
					int random_escort = Random.Range (1, 2 * GENERATOR.genopt_pirate_count);
					int escort_row = GENERATOR.systemLevel(GLOBAL_VARS.PLAYER_map_id);
					GENERATOR.makePirate(random_escort, escort_row, transform.position);
					SHIP_Message = "Commander escorts entered this sector.";
				}
				// Ships that are not retreating turn toward the target at a rate of turn speed
				// times frame time.
				if (!SHIP_retreat && SHIP_id >= 0) {
					Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
					transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * SHIP_turn_speed);
				}		
			} else {
				if (SHIP_id >= 0) {
					// Beyond patrol range, the ship turns toward a random point around the rally
					// point, and that point is redrawn every frame.
					SHIP_patrol_distance = Vector3.Distance(transform.position, SHIP_patrol_rally);
					if (SHIP_patrol_distance > SHIP_patrol_range) {
						float RANDOM_patrol_x = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.x;
						float RANDOM_patrol_y = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.y;
						float RANDOM_patrol_z = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.z;
						Quaternion rotation = Quaternion.LookRotation(new Vector3(RANDOM_patrol_x, RANDOM_patrol_y, RANDOM_patrol_z) - transform.position);
						transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * SHIP_turn_speed);	
					}
				}
				laser_on = false;
				gun_on = false;
			}		
		} else {
			// Stops the ship and its effects whenever the player is dead, docked or paused.
			if (SHIP_id >= 0){
				engine_thrust_1.enableEmission = false;
				engine_thrust_2.enableEmission = false;
				engine_flare_1.enabled = false;
			}
			SHIP_speed = 0;
			rigidbody.velocity  = Vector3.zero;
			laser_on = false;
			gun_on = false;
		}			
	}
	
	/// <summary>
	/// Clicks are ignored while a GUI window is open. Shift toggles this ship in the target lists,
	/// and Ctrl or Alt pass "PIRATE" to targetAll, with Alt also passing this ship's name. A plain
	/// click selects only this ship and sets the player's set speed to its maximum.
	/// </summary>
	public virtual void  OnMouseDown (){
		if (GLOBAL_VARS.isWindowOpen() == false) {
			bool targ_check = false;
			if (Input.GetKey("left shift") || Input.GetKey("right shift")){
				// The flag allows one click sound per press; OnMouseUp clears it.
				if (mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound) {
					if (GLOBAL_MUSIC.sound_fx_state == true) GLOBAL_GUI.mouse_click_sound.Play();
					mouse_click_sound_state = true;
				}
				// z is declared outside the loop so that, when this ship is found, z is the index
				// to remove from both parallel lists. The name entry packs name, type, id and
				// sprite, separated by commas.
				int z = 0;
				for (; z < GLOBAL_VARS.ALL_TARGETS.length; z++) if (GLOBAL_VARS.ALL_TARGETS[z] == gameObject) {
					targ_check = true;
					break;
				}
				if (!targ_check) {
					GLOBAL_VARS.ALL_TARGETS.Push(gameObject);
					GLOBAL_VARS.ALL_TARGETS_name.push((SHIP_name + "," + SHIP_type + "," + SHIP_id + "," + SHIP_sprite));
				} else {
					GLOBAL_VARS.ALL_TARGETS.RemoveAt(z);
					GLOBAL_VARS.ALL_TARGETS_name.RemoveAt(z);
				}
			} else if (Input.GetKey("left ctrl") || Input.GetKey("right ctrl")) {
				GLOBAL_VARS.targetAll("PIRATE", "");
			} else if (Input.GetKey("left alt") || Input.GetKey("right alt")) {
				GLOBAL_VARS.targetAll("PIRATE", SHIP_name);
			} else {
				GLOBAL_VARS.TARGET = gameObject;
				if (mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound) {
					if (GLOBAL_MUSIC.sound_fx_state == true) GLOBAL_GUI.mouse_click_sound.Play();
					mouse_click_sound_state = true;
				}
				GLOBAL_VARS.TARGET_id = SHIP_id;
				GLOBAL_VARS.TARGET_sprite = SHIP_sprite;
				GLOBAL_VARS.TARGET_name = SHIP_name;
				GLOBAL_VARS.TARGET_type = SHIP_type;
				GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
			}
		}
	}
	
	public virtual void  OnMouseUp (){
		mouse_click_sound_state = false;
	}
	
	public virtual void  OnMouseOver (){
		// Hovering is ignored while the right mouse button is held. Otherwise the hover label
		// shows the name and whole-number health, such as "Raider 37 / 120".
		if (SCRIPT_camera.mouseClicked_right == false) {
			GLOBAL_VARS.MO_TARGET = gameObject;
			GLOBAL_VARS.MO_TARGET_name = (SHIP_name + " " + (int)SHIP_health + " / " + (int)SHIP_health_max);
			if (mouse_over_sound_state == false && GLOBAL_GUI.mouse_over_sound) {
				if (GLOBAL_MUSIC.sound_fx_state == true) GLOBAL_GUI.mouse_over_sound.Play();
				mouse_over_sound_state = true;
			}
		}
	}

	public virtual void  OnMouseExit (){
		// Clears the hover target and re-arms the hover sound for the next entry.
		GLOBAL_VARS.MO_TARGET = null;
		mouse_over_sound_state = false;
		Destroy(GLOBAL_VARS.MO_TARGET);
	}

	public virtual void  OnTriggerEnter ( Collider collide_object  ){
		// Touching a pirate, asteroid, station or the player picks a random turn of up to twice
		// turn speed; Update then clamps it to ±0.5.
		if (collide_object.gameObject.tag == "PIRATE" 		|| collide_object.gameObject.tag == "ASTEROID" || 
		collide_object.gameObject.tag == "STATION" || collide_object.gameObject.tag == "PLAYER") {
			SHIP_turning_xaxis = Random.Range(SHIP_turn_speed * -2, SHIP_turn_speed * 2);
			SHIP_turning_yaxis = Random.Range(SHIP_turn_speed * -2, SHIP_turn_speed * 2);
		}	
	}
	
	public virtual void  OnTriggerStay ( Collider other  ){
		// Each physics step inside an EMP forces retreat, inside a magweb zeroes speed (Update
		// then accelerates again), and inside a nuke deals 4 damage credited to the player.
		if (other.gameObject.tag == "EMP") {
			SHIP_retreat = true;
		}	
		if (other.gameObject.tag == "MAGWEB") {
			SHIP_speed = 0;
		}		
		if (other.gameObject.tag == "NUKE") {
			takeDamage(4, "PLAYER");
		}	
	}
	
	public virtual void  takeDamage ( float damage, string dmg_from  ){
		// Health drops only while it is positive and is floored at zero, and each hit flashes the
		// shield. The death block runs on any call at zero health until pirateDie sets
		// pirate_dying, so rewards are paid once.
		if (SHIP_health > 0) {
			SHIP_health = SHIP_health - damage;
			shield_is_hit = 0.5f;
			if (SHIP_health < 0) SHIP_health = 0;
		}
		string PU_popup_title = null;
		string PU_popup_desc = null;
		if (SHIP_health <= 0 && pirate_dying == false) {
			if (SHIP_isboss == true) {
				GLOBAL_VARS.STATS_Total_commanders_destroyed++;
				// The boss bonus is (map id + 1) times the officer bonus option, so map 2 with a
				// bonus of 500 gives 1500 credits. Unlike bounties, this bonus does not depend on
				// who dealt the damage.
				int BOSS_score_bonus = (GLOBAL_VARS.PLAYER_map_id + 1) * GENERATOR.genopt_officer_bonus;
				GLOBAL_VARS.PLAYER_credits = GLOBAL_VARS.PLAYER_credits + BOSS_score_bonus;
				GLOBAL_VARS.STATS_Total_credits_earned = GLOBAL_VARS.STATS_Total_credits_earned + BOSS_score_bonus;
				if (SHIP_name != "Astrox Commander") {
					// An ordinary officer raises the highest-commander stat to at most map+1. The
					// commander sets it straight to map+2.
					if (GLOBAL_VARS.PLAYER_map_id + 1 > GLOBAL_VARS.STATS_Highest_boss_commander_destroyed) GLOBAL_VARS.STATS_Highest_boss_commander_destroyed = GLOBAL_VARS.PLAYER_map_id + 1;
				}
				if (SHIP_name == "Astrox Commander") {
					GLOBAL_VARS.STATS_Highest_boss_commander_destroyed = GLOBAL_VARS.PLAYER_map_id + 2;
					PU_popup_title = "Astrox Commander has been defeated!";
					PU_popup_desc = "The Commander has been destroyed. You have gained an additional $" + BOSS_score_bonus + " credits and the key to the OASIS gate.";
					GLOBAL_VARS.PU_pop_up_box_title.Push(PU_popup_title);
					GLOBAL_VARS.PU_pop_up_box_desc.Push(("<color='#FFFFFFff'><size='13'>" + PU_popup_desc + "</size></color>"));
					GLOBAL_VARS.PU_pop_up_box_sprite.Push(126);
				} else {
					PU_popup_title = "Level " + (GLOBAL_VARS.PLAYER_map_id + 1) + " Officer has been defeated!";
					PU_popup_desc = "The level " + (GLOBAL_VARS.PLAYER_map_id + 1) + " Officer has been destroyed. You have gained an additional $" + BOSS_score_bonus + " credits for dispatching this menace of the " + GLOBAL_VARS.PLAYER_map_name + " sector. The local inmates will forever be in your debt.";
					GLOBAL_VARS.PU_pop_up_box_title.Push(PU_popup_title);
					GLOBAL_VARS.PU_pop_up_box_desc.Push(("<color='#FFFFFFff'><size='13'>" + PU_popup_desc + "</size></color>"));
					GLOBAL_VARS.PU_pop_up_box_sprite.Push(126);
				}
				// Once the highest-commander stat reaches the number of systems, the map no longer
				// has a boss.
				if (GLOBAL_VARS.STATS_Highest_boss_commander_destroyed >= GENERATOR.number_of_systems) GLOBAL_VARS.GAME_boss_on_map = false;
			} else {
				if (SHIP_id >= 0) {
					// Bounty is paid only for player kills. A ship is worth id plus map id, and
					// the hideout is worth id plus 600 per map id, so id −1 on map 2 gives 1199.
					if (dmg_from == "PLAYER") {
						GLOBAL_VARS.getBounty("Pirate " + SHIP_name, SHIP_id + GLOBAL_VARS.PLAYER_map_id);
					}
				} else {
					if (dmg_from == "PLAYER") {
						GLOBAL_VARS.getBounty("Pirate Den", SHIP_id + (GLOBAL_VARS.PLAYER_map_id * 600));
						GLOBAL_VARS.STATS_Total_dens_destroyed++;
						if (GLOBAL_VARS.PLAYER_map_id + 1 > GLOBAL_VARS.STATS_Highest_den_destroyed) GLOBAL_VARS.STATS_Highest_den_destroyed = GLOBAL_VARS.PLAYER_map_id + 1;
					}
				}
			}
			Instantiate(small_explosion_0, transform.position, Quaternion.Euler (Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360)));			
			// Ships drop id/3 + 1 crates (id 7 gives 3) and the hideout drops 15. Each crate and
			// explosion lands at a random whole offset from −crates to crates−1 on each axis.
			int crates = SHIP_id / 3 + 1;
			if (SHIP_id < 0) {
				crates = 15;
				// Destroying the hideout also creates a news item and pushes a popup onto the
				// three parallel popup queues.
				PU_popup_title = "Pirate Den Destroyed in " + GLOBAL_VARS.PLAYER_map_name;
				PU_popup_desc = "A glorious day for us all, thanks to one of our own, The pirate hideout in " + GLOBAL_VARS.PLAYER_map_name + " has been eradicated. Unfortunately, pirates waste no time in rebuilding these outposts.";
				GENERATOR.makeNews(PU_popup_title, PU_popup_desc);
				GLOBAL_VARS.PU_pop_up_box_title.Push(PU_popup_title);
				GLOBAL_VARS.PU_pop_up_box_desc.Push(("<color='#FFFFFFff'><size='13'>" + PU_popup_desc + "</size></color>"));
				GLOBAL_VARS.PU_pop_up_box_sprite.Push(170);
			}
			for (int c = 0; c < crates; c++) {
				Instantiate(small_explosion_1, new Vector3(Random.Range(-crates, crates) + transform.position.x, Random.Range(-crates, crates) + transform.position.y, Random.Range(-crates, crates) + transform.position.z), Quaternion.Euler(Random.Range(0, 100), Random.Range(0, 100), Random.Range(0, 100)));
				Instantiate(crate_0, new Vector3(Random.Range(-crates, crates) + transform.position.x, Random.Range(-crates, crates) + transform.position.y, Random.Range(-crates, crates) + transform.position.z), Quaternion.identity);
			}			
			if (dmg_from == "PLAYER") {
				// Player kills earn max health / 25 plus one XP, so 130 max health gives 6, before
				// the level check.
				GLOBAL_VARS.PLAYER_xp = GLOBAL_VARS.PLAYER_xp + ((int)(SHIP_health_max / 25) + 1);
				GLOBAL_VARS.checkPlayerLevel();
			}
			pirateDie();
		}
	}
	
	/// <summary>
	/// Counts the kill and destroys the object only on the first call. Unity removes the object at
	/// the end of the frame, so any later calls only set the flag again.
	/// </summary>
	public virtual void  pirateDie (){
		if (pirate_dying == false) {
			GLOBAL_VARS.STATS_Total_pirates_killed++;
			Destroy(gameObject);
		}
		pirate_dying = true;
	}
}
