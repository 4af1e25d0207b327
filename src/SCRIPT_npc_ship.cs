/*
 * Drives a non-player ship. Awake attaches three audio sources and keeps the object across scene
 * loads. Start reads the ship's stats from the GLOBAL_VARS tables indexed by SHIP_id and
 * randomizes its stores. Update runs a frame-based state machine while the player is alive and
 * undocked: npc_mode steps through 1 to 5 (mining, docking, patrol, warping, fighting), each mode
 * picks a tagged target when npc_timer is zero, and npc_timer grows by 0.1 per frame and rolls the
 * mode over past 1000. Mouse handlers feed the shared targeting state in GLOBAL_VARS, while
 * takeDamage, npcDie, fireMiningLaser and fireWeapons handle combat, mining and removal.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_npc_ship : MonoBehaviour {
	public  AudioClip  engine_clip;
	public  AudioClip  shield_clip;
	public  AudioClip  laser_clip;
	public  AudioSource  engine_sound;
	public  AudioSource  shield_sound;
	public  AudioSource  laser_sound;
	public  TrailRenderer  engine_trail_1;
	public  ParticleSystem  engine_thrust_1;
	public  ParticleSystem  engine_thrust_2;
	public  LensFlare  engine_flare_1;
	public  GameObject  shield_sphere;
	public  float  shield_is_hit;
	public  GameObject  small_explosion_0;
	public  GameObject  crate_0;
	public  GameObject  missile_1;
	public  GameObject  bullet_1;
	public  GameObject  emp_bomb;
	public  GameObject  magweb_bomb;
	public  GameObject  target;
	public  int  SHIP_id;
	public  string  SHIP_name;
	public  string  SHIP_type;
	public  float  SHIP_speed;
	public  float  SHIP_set_speed;
	public  float  SHIP_speed_max;
	public  float  SHIP_lock_range;
	public  float  SHIP_acceleration;
	public  float  SHIP_brakes;
	public  float  SHIP_damage;
	public  float  SHIP_turn_speed;
	public  float  SHIP_turning_xaxis;
	public  float  SHIP_turning_yaxis;
	public  float  SHIP_turn_wobble;
	public  bool  SHIP_retreat;
	public  float  SHIP_target_distance;
	public  float  SHIP_engage_range;
	public  float  SHIP_patrol_range;
	public  float  SHIP_patrol_distance;
	public  float  SHIP_health_max;
	public  float  SHIP_health;
	public  int  SHIP_sprite;
	public  int  SHIP_pilot_sprite;
	public  bool  SHIP_isboss;
	public  string  SHIP_mode;
	public  bool  SHIP_chat;
	public  bool  SHIP_missiles;
	public  int  SHIP_number_of_missiles;
	public  float  SHIP_missile_reload;
	public  bool  SHIP_emp_bomb;
	public  int  SHIP_number_of_emp;
	public  float  SHIP_emp_reload;
	public  bool  SHIP_magweb_bomb;
	public  int  SHIP_number_of_magweb;
	public  float  SHIP_magweb_reload;
	public  float  CAM_distance;
	public  GameObject  PLAYER_ship;
	public  bool  missiles_on;
	public  bool  laser_on;
	public  bool  gun_on;
	public  float  gun_timer;
	public  float  gun_fire_rate;
	public  Vector3  laser_gun_position;
	public  Vector3  laser_target_position;
	public  bool  mining_laser_on;
	public  LineRenderer  mining_laser_line;
	public  float  mining_rate_of_fire;
	public  float  mining_laser_timer;
	public  float  mining_laser_fire_time;
	public  float  mining_laser_speed_control;
	public  bool  mouse_over_sound_state;
	public  bool  mouse_click_sound_state;
	public  Vector3  SHIP_patrol_rally;
	public  GUISkin  customSkin;
	public  bool  npc_dying;
	public  int  npc_mode;
	public  float  npc_timer;
	/// <summary>
	/// Adds a new AudioSource to this object on every call and configures it; callers must keep the
	/// returned reference because the object ends up with several sources.
	/// </summary>
	public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
	public virtual void Awake() {
		// Only the engine loops and plays on awake; the shield and laser sources are created
		// silent, ready for later Play calls.
		engine_sound = AddAudio(engine_clip, true, true, 1);
		shield_sound = AddAudio(shield_clip, false, false, 1);
		laser_sound = AddAudio(laser_clip, false, false, 1);
		// Keeps the ship alive across scene loads, so it goes away only through npcDie or another
		// Destroy.
		DontDestroyOnLoad(transform.gameObject);
	}
	public virtual void Start() {
		int i = 0;
		Renderer[] components = GetComponentsInChildren<Renderer>();
		int len;
		for (len = components.Length; i < len; i++) {
			// Tints every child renderer; reading .material gives each renderer its own material
			// instance.
			components[i].material.color = new Color(0.5f, 1, 1, 1);
		}
		engine_thrust_1.enableEmission = false;
		engine_thrust_2.enableEmission = false;
		engine_flare_1.enabled = false;
		// Starts the shield fully transparent; Update later drives its alpha from shield_is_hit.
		Color shield_color = shield_sphere.renderer.material.color;
		shield_color.a = 0;
		shield_sphere.renderer.material.color = shield_color;
		PLAYER_ship = GLOBAL_VARS.PLAYER_ship;
		SHIP_type = "NPC";
		SHIP_speed = 0;
		// Max speed is the table value plus twice the generator's pirate speed option, e.g. a
		// table value of 3 with option 1 gives 5.
		SHIP_speed_max = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_npc_speed[SHIP_id]) + (GENERATOR.genopt_pirate_speed * 2);
		SHIP_set_speed = SHIP_speed_max;
		SHIP_lock_range = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_npc_range[SHIP_id]);
		SHIP_acceleration = 0.01f;
		SHIP_brakes = 0.02f;
		SHIP_turn_speed = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_npc_brakes[SHIP_id]);
		SHIP_turning_xaxis = 0.1f;
		SHIP_turning_yaxis = 0.1f;
		SHIP_turn_wobble = 0.1f;
		SHIP_retreat = false;
		SHIP_target_distance = 0;
		// Engage and patrol ranges grow with the map index: map 0 gives 20 and map 2 gives 60.
		SHIP_engage_range = (GLOBAL_VARS.PLAYER_map_id + 1) * 20;
		SHIP_patrol_range = (GLOBAL_VARS.PLAYER_map_id + 1) * 20;
		SHIP_patrol_distance = 50;
		// Health adds 15 per map index, so a table value of 100 on map 2 gives 130.
		SHIP_health_max = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_npc_health[SHIP_id]) + GLOBAL_VARS.PLAYER_map_id * 15;
		SHIP_health = SHIP_health_max;
		SHIP_sprite = System.Int32.Parse(GLOBAL_VARS.DB_SHIP_npc_sprite[SHIP_id].ToString());
		SHIP_missiles = System.Boolean.Parse(GLOBAL_VARS.DB_SHIP_npc_missiles[SHIP_id].ToString());
		// Integer Random.Range excludes its upper bound, so missiles come out as 5 to 49 and the
		// missile reload as 2 to 9.
		SHIP_number_of_missiles = Random.Range(5, 50);
		SHIP_missile_reload = Random.Range(2, 10);
		SHIP_number_of_emp = Random.Range(30, 60);
		SHIP_emp_reload = Random.Range(30, 60);
		SHIP_number_of_magweb = Random.Range(60, 120);
		SHIP_magweb_reload = Random.Range(60, 120);
		SHIP_damage = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_npc_damage[SHIP_id]);
		gun_fire_rate = 0.5f;
		SHIP_name = (string)GLOBAL_VARS.DB_SHIP_npc_name[SHIP_id];
		// Random.Range(1, 3) yields 1 or 2, so each ship starts either mining or docking.
		npc_mode = Random.Range(1, 3);
		npc_timer = 0;
		mining_laser_timer = 0;
		// Mining fires once mining_laser_timer passes this value of 3 to 5; at 0.035 per frame
		// that is roughly 86 to 143 frames between shots.
		mining_rate_of_fire = Random.Range(3, 6);
		// The beam stays visible while the timer is below 1.95, about 56 frames after each shot
		// resets it.
		mining_laser_fire_time = 1.95f;
		mining_laser_speed_control = 0.035f;
		mining_laser_line.renderer.enabled = false;
	}
	public virtual void Update() {
		// All movement and AI run only while the player is alive and undocked; otherwise the else
		// branch stops the ship in place.
		if (GLOBAL_VARS.PLAYER_alive && !GLOBAL_VARS.SHIP_docked) {
			// Volume scales from 0 to 1 with speed and pitch from 3 to 4; both divide by
			// SHIP_speed_max as set in Start.
			engine_sound.volume = SHIP_speed / SHIP_speed_max;
			engine_sound.pitch = SHIP_speed / SHIP_speed_max + 3;
			CAM_distance = Vector3.Distance(transform.position, GLOBAL_VARS.CAM_position);
			engine_flare_1.brightness = SHIP_speed / SHIP_speed_max * 0.2f / (CAM_distance * 0.1f) + GLOBAL_VARS.SHIP_id * 0.01f;
			engine_trail_1.time = SHIP_speed * 5;
			if (SHIP_set_speed > 0) {
				engine_thrust_1.enableEmission = true;
				engine_thrust_2.enableEmission = true;
				engine_flare_1.enabled = true;
			}
			else {
				engine_thrust_1.enableEmission = false;
				engine_thrust_2.enableEmission = false;
				engine_flare_1.enabled = false;
			}
			shield_sphere.transform.Rotate(5, 5, 5);
			// After a hit or click sets shield_is_hit to 0.5, it fades by 0.03 per frame and
			// drives both alpha and scale: at 0.5 the sphere is half size at half alpha and grows
			// back as it fades.
			if (shield_is_hit > 0.01f) shield_is_hit -= 0.03f;
			Color shield_color = shield_sphere.renderer.material.color;
			shield_color.a = shield_is_hit;
			shield_sphere.renderer.material.color = shield_color;
			shield_sphere.transform.localScale = new Vector3(1 - shield_is_hit, 1 - shield_is_hit, 1 - shield_is_hit);
			// A roll of at most 0.1 out of 100 gives roughly a 1 in 1000 chance per frame of
			// picking new random turn rates, and only while speed is above 1.
			SHIP_turn_wobble = Random.Range(0, 100f);
			if (SHIP_turn_wobble <= 0.1f && SHIP_speed > 1) {
				SHIP_turning_xaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed);
				SHIP_turning_yaxis = Random.Range(SHIP_turn_speed * -1, SHIP_turn_speed);
			}
			// Turn rates are clamped to ±0.5 degrees per frame, then decay toward zero by 0.001
			// each frame.
			if (SHIP_turning_xaxis < -0.5f) SHIP_turning_xaxis = -0.5f;
			if (SHIP_turning_yaxis < -0.5f) SHIP_turning_yaxis = -0.5f;
			if (SHIP_turning_xaxis > 0.5f) SHIP_turning_xaxis = 0.5f;
			if (SHIP_turning_yaxis > 0.5f) SHIP_turning_yaxis = 0.5f;
			if (SHIP_turning_xaxis < 0) SHIP_turning_xaxis += 0.001f;
			if (SHIP_turning_xaxis > 0) SHIP_turning_xaxis -= 0.001f;
			if (SHIP_turning_yaxis < 0) SHIP_turning_yaxis += 0.001f;
			if (SHIP_turning_yaxis > 0) SHIP_turning_yaxis -= 0.001f;
			transform.Rotate(0, SHIP_turning_xaxis, 0);
			transform.Rotate(SHIP_turning_yaxis, 0, 0);
			// Modes choose a target only on the frame npc_timer is exactly zero. A mode that finds
			// nothing falls through to the next check in the same frame, so mining without
			// asteroids becomes docking, and docking without stations becomes patrol.
			if (npc_mode == 1 && npc_timer == 0) {
				GameObject[] asteroid = GameObject.FindGameObjectsWithTag("ASTEROID");
				if (asteroid.Length > 0) {
					int pick = Random.Range(0, asteroid.Length);
					target = asteroid[pick];
					mining_laser_on = true;
					SHIP_mode = "Mining";
				}
				else npc_mode = 2;
			}
			if (npc_mode == 2 && npc_timer == 0) {
				GameObject[] station = GameObject.FindGameObjectsWithTag("STATION");
				if (station.Length > 0) {
					int pick = Random.Range(0, station.Length);
					target = station[pick];
					SHIP_mode = "Docking";
				}
				else npc_mode = 3;
			}
			if (npc_mode == 3 && npc_timer == 0) {
				target = null;
				SHIP_mode = "Patrol";
			}
			// Warping and fighting have no fallback: if no gate or pirate is found, target keeps
			// its previous value.
			if (npc_mode == 4 && npc_timer == 0) {
				GameObject[] warpgate = GameObject.FindGameObjectsWithTag("WARPGATE");
				if (warpgate.Length > 0) {
					int pick = Random.Range(0, warpgate.Length);
					target = warpgate[pick];
					SHIP_mode = "Warping";
				}
			}
			if (npc_mode == 5 && npc_timer == 0) {
				GameObject[] pirate = GameObject.FindGameObjectsWithTag("PIRATE");
				if (pirate.Length > 0) {
					int pick = Random.Range(0, pirate.Length);
					target = pirate[pick];
					SHIP_mode = "Fighting";
				}
			}
			// At 0.1 per frame the timer passes 1000 after about 10,000 frames, which advances the
			// mode below.
			npc_timer += 0.1f;
			if (target) {
				SHIP_target_distance = Vector3.Distance(transform.position, target.transform.position);
				// The ship accelerates while it is farther than lock range minus 1; closer than
				// that, set speed drops to zero and current speed is cut to a twentieth each
				// frame.
				if (SHIP_target_distance > SHIP_lock_range - 1) SHIP_set_speed += SHIP_acceleration;
				else {
					SHIP_set_speed = 0;
					SHIP_speed /= 20;
				}
				Quaternion rotation = Quaternion.LookRotation(target.transform.position - transform.position);
				// Turns toward the target at a rate scaled by frame time and SHIP_turn_speed.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * SHIP_turn_speed);
				// Within lock range the mode decides the action: mining and fighting share the
				// beam timer logic, while docking and warping remove the ship through npcDie.
				if (SHIP_target_distance < SHIP_lock_range) {
					if (npc_mode == 1) {
						if (target.tag == "ASTEROID") {
							mining_laser_line.SetPosition(0, transform.position);
							mining_laser_line.SetPosition(1, target.transform.position);
							mining_laser_on = true;
							if (!GLOBAL_VARS.GAME_paused) {
								// Fires when the timer passes the random rate; fireMiningLaser
								// resets the timer to zero, which opens the visible window checked
								// next.
								if (mining_laser_on && mining_laser_timer > mining_rate_of_fire) {
									mining_laser_line.renderer.enabled = true;
									fireMiningLaser();
								}
								if (mining_laser_timer > mining_laser_fire_time) mining_laser_line.renderer.enabled = false;
								else {
									// Scrolling the texture offset with time animates the beam
									// while it is visible.
									float offset = Time.time * 5;
									mining_laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
								}
								// The timer advances by a fixed step per frame rather than by
								// delta time, so the firing cadence follows the frame rate.
								mining_laser_timer += mining_laser_speed_control;
							}
						}
						else {
							// The target is not an asteroid, e.g. one left over from another mode,
							// so the beam is switched off.
							mining_laser_on = false;
							mining_laser_line.renderer.enabled = false;
						}
					}
					if (npc_mode == 2) npcDie();
					if (npc_mode == 4) npcDie();
					// Fighting reuses the mining beam and its timer but calls fireWeapons on each
					// shot.
					if (npc_mode == 5) {
						mining_laser_line.SetPosition(0, transform.position);
						mining_laser_line.SetPosition(1, target.transform.position);
						mining_laser_on = true;
						if (!GLOBAL_VARS.GAME_paused) {
							if (mining_laser_on && mining_laser_timer > mining_rate_of_fire) {
								mining_laser_line.renderer.enabled = true;
								fireWeapons();
							}
							if (mining_laser_timer > mining_laser_fire_time) mining_laser_line.renderer.enabled = false;
							else {
								float offset = Time.time * 5;
								mining_laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
							}
							mining_laser_timer += mining_laser_speed_control;
						}
						else {
							// While the game is paused the beam is switched off rather than
							// frozen.
							mining_laser_on = false;
							mining_laser_line.renderer.enabled = false;
						}
					}
				}
			}
			else {
				// With no target the ship patrols around SHIP_patrol_rally; once it is farther
				// than the patrol range it steers toward a random point in a cube of that
				// half-width around the rally point, rerolled every frame.
				SHIP_patrol_distance = Vector3.Distance(transform.position, SHIP_patrol_rally);
				if (SHIP_patrol_distance > SHIP_patrol_range) {
					float x = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.x;
					float y = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.y;
					float z = Random.Range(SHIP_patrol_range * -1, SHIP_patrol_range) + SHIP_patrol_rally.z;
					Quaternion rotation = Quaternion.LookRotation(new Vector3(x, y, z) - transform.position);
					transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * SHIP_turn_speed);
				}
				mining_laser_line.renderer.enabled = false;
			}
			// Advances the mode from 1 through 5 and wraps to 1; because fireMiningLaser sets the
			// timer to 999, an exhausted asteroid triggers this after about ten frames.
			if (npc_timer > 1000) {
				npc_timer = 0;
				npc_mode++;
				if (npc_mode == 6) npc_mode = 1;
				mining_laser_line.renderer.enabled = false;
			}
			// Eases actual speed toward set speed by SHIP_acceleration per frame, then clamps
			// speed to 0..SHIP_speed_max and set speed to the max.
			if (SHIP_speed < SHIP_set_speed) SHIP_speed += SHIP_acceleration;
			if (SHIP_speed > SHIP_set_speed) SHIP_speed -= SHIP_acceleration;
			if (SHIP_speed > SHIP_speed_max) SHIP_speed = SHIP_speed_max;
			if (SHIP_speed < 0) SHIP_speed = 0;
			if (SHIP_set_speed > SHIP_speed_max) SHIP_set_speed = SHIP_speed_max;
			// Velocity is overwritten every frame along the ship's facing, so outside forces on
			// the rigidbody do not carry over.
			rigidbody.velocity = transform.forward * SHIP_speed;
		}
		else {
			engine_thrust_1.enableEmission = false;
			engine_thrust_2.enableEmission = false;
			engine_flare_1.enabled = false;
			SHIP_speed = 0;
			rigidbody.velocity = Vector3.zero;
		}
	}
	public virtual void OnMouseDown() {
		// Clicks are ignored while a GUI window is open. Shift toggles this ship in the
		// multi-target list, Control targets all NPCs, Alt targets NPCs with this name, and a
		// plain click makes it the single target.
		if (!GLOBAL_VARS.isWindowOpen()) {
			bool exists = false;
			if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift)) {
				// The click sound plays only while mouse_click_sound_state is false, and playing
				// it sets the flag.
				if (mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound && GLOBAL_MUSIC.sound_fx_state == true) {
					GLOBAL_GUI.mouse_click_sound.Play();
					mouse_click_sound_state = true;
				}
				int i = 0;
				// After the loop, i holds the match index when exists is true, and RemoveAt uses
				// it below.
				for (; i < GLOBAL_VARS.ALL_TARGETS.length; i++) {
					if (GLOBAL_VARS.ALL_TARGETS[i] == gameObject) {
						exists = true;
						break;
					}
				}
				if (!exists) {
					GLOBAL_VARS.ALL_TARGETS.Push(gameObject);
					// The name entry joins name, type, id and sprite with commas and sits at the
					// same index as the object, so both RemoveAt calls stay aligned.
					GLOBAL_VARS.ALL_TARGETS_name.push(SHIP_name + "," + SHIP_type + "," + SHIP_id + "," + GLOBAL_VARS.DB_SHIP_npc_sprite[SHIP_id]);
				}
				else {
					GLOBAL_VARS.ALL_TARGETS.RemoveAt(i);
					GLOBAL_VARS.ALL_TARGETS_name.RemoveAt(i);
				}
			}
			else {
				if (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) {
					GLOBAL_VARS.targetAll("NPC", string.Empty);
				}
				else if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) {
					GLOBAL_VARS.targetAll("NPC", SHIP_name);
				}
				else {
					if (mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound && GLOBAL_MUSIC.sound_fx_state == true) {
						GLOBAL_GUI.mouse_click_sound.Play();
						mouse_click_sound_state = true;
					}
					GLOBAL_VARS.TARGET = gameObject;
					GLOBAL_VARS.TARGET_id = SHIP_id;
					GLOBAL_VARS.TARGET_sprite = int.Parse(GLOBAL_VARS.DB_SHIP_npc_sprite[SHIP_id].ToString());
					GLOBAL_VARS.TARGET_name = SHIP_name;
					GLOBAL_VARS.TARGET_type = SHIP_type;
					// Chat opens only on the first plain click, because SHIP_chat is cleared
					// afterward.
					if (SHIP_chat) {
						GLOBAL_VARS.npcChat(SHIP_name, GLOBAL_VARS.TARGET_sprite);
						SHIP_chat = false;
					}
					GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
					// Flashes the shield as selection feedback, using the same fade as a hit.
					shield_is_hit = 0.5f;
				}
			}
		}
	}
	public virtual void OnMouseOver() {
		// Hover info is skipped while SCRIPT_camera.mouseClicked_right is set; the label shows the
		// name with health cut to whole numbers, e.g. "name 42 / 100".
		if (!SCRIPT_camera.mouseClicked_right) {
			GLOBAL_VARS.MO_TARGET = gameObject;
			GLOBAL_VARS.MO_TARGET_name = SHIP_name + " " + (int)SHIP_health + " / " + (int)SHIP_health_max;
			if (mouse_over_sound_state == false && GLOBAL_GUI.mouse_over_sound && GLOBAL_MUSIC.sound_fx_state == true) {
				GLOBAL_GUI.mouse_over_sound.Play();
				mouse_over_sound_state = true;
			}
		}
	}
	public virtual void OnMouseExit() {
		// Clears the hover target and re-arms the hover sound for the next OnMouseOver.
		GLOBAL_VARS.MO_TARGET = null;
		mouse_over_sound_state = false;
		Destroy(GLOBAL_VARS.MO_TARGET);
	}
	public virtual void OnTriggerEnter(Collider collide_object) {
		// Bumping a pirate, asteroid, station or player picks random turn rates up to twice
		// SHIP_turn_speed, which Update then clamps, and divides speed by 1 + SHIP_brakes, e.g. 2
		// becomes about 1.96.
		if (collide_object.gameObject.tag == "PIRATE" || collide_object.gameObject.tag == "ASTEROID" || collide_object.gameObject.tag == "STATION" || collide_object.gameObject.tag == "PLAYER") {
			SHIP_turning_xaxis = Random.Range(SHIP_turn_speed * -2, SHIP_turn_speed * 2);
			SHIP_turning_yaxis = Random.Range(SHIP_turn_speed * -2, SHIP_turn_speed * 2);
			SHIP_speed /= 1 + SHIP_brakes;
		}
	}
	public virtual void OnTriggerStay(Collider other) {
		// Inside a magweb field, speed is pinned to 1 on every trigger step; a nuke deals 3 damage
		// per step it overlaps.
		if (other.gameObject.tag == "MAGWEB") SHIP_speed = 1;
		if (other.gameObject.tag == "NUKE") takeDamage(3);
	}
	public virtual void takeDamage(float damage) {
		// A ship whose target is not a pirate switches to fighting on any damage and restarts the
		// timer, so the next Update picks a pirate target.
		if (target && target.tag != "PIRATE") {
			npc_mode = 5;
			npc_timer = 0;
		}
		// Health is floored at zero so the death branch can trigger; npc_dying stops a second
		// explosion and crate if more damage arrives before destruction completes.
		if (SHIP_health > 0) {
			SHIP_health -= damage;
			shield_is_hit = 0.5f;
			if (SHIP_health < 0) SHIP_health = 0;
		}
		if (SHIP_health <= 0 && !npc_dying) {
			Instantiate(small_explosion_0, gameObject.transform.position, gameObject.transform.rotation);
			Instantiate(crate_0, transform.position, Quaternion.identity);
			GLOBAL_VARS.STATS_npcs_killed++;
			npcDie();
		}
	}
	public virtual void npcDie() {
		// Destroy takes effect at the end of the frame, so the flag stops repeated calls from
		// docking, warping or damage in the meantime.
		if (!npc_dying) Destroy(gameObject);
		npc_dying = true;
	}
	public virtual void fireMiningLaser() {
		mining_laser_timer = 0;
		mining_laser_line.renderer.enabled = true;
		float decrease = 0;
		SCRIPT_asteroid script = (SCRIPT_asteroid)(target.GetComponent(typeof(SCRIPT_asteroid)));
		float add = 2;
		// Each shot drains 2 / (0.8 × price) from the asteroid's value, e.g. a price of 10 takes
		// 0.25 per shot; at or below 0.025 the asteroid is destroyed and the timer jumps to 999 to
		// end mining soon.
		decrease = add / (script.ASTEROID_price * 0.8f);
		script.ASTEROID_RUvalue = script.ASTEROID_RUvalue - decrease;
		if (script.ASTEROID_RUvalue <= 0.025f) {
			npc_timer = 999;
			mining_laser_line.renderer.enabled = false;
			Destroy(target);
		}
	}
	public virtual void fireWeapons() {
		mining_laser_timer = 0;
		mining_laser_line.renderer.enabled = true;
		if (target) {
			SCRIPT_pirate_ship script = (SCRIPT_pirate_ship)(target.GetComponent(typeof(SCRIPT_pirate_ship)));
			// Direct damage is a random value between half and full SHIP_damage; a missile is also
			// spawned aimed at the pirate and carries the full SHIP_damage.
			float dmg = Random.Range(SHIP_damage / 2, SHIP_damage);
			if (script) {
				script.takeDamage(dmg, "NPC");
				GameObject missile = (GameObject)Instantiate(missile_1, transform.position, Quaternion.identity);
				((SCRIPT_missile_0)(missile.GetComponent(typeof(SCRIPT_missile_0)))).damage = SHIP_damage;
				((SCRIPT_missile_0)(missile.GetComponent(typeof(SCRIPT_missile_0)))).target = target;
			}
		}
		mining_laser_line.renderer.enabled = false;
	}
}
