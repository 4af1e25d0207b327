/*
 * Moves a projectile toward an assigned target and applies damage on contact. Awake schedules
 * self-removal after two seconds. Start aims the bullet and plays the launch sound, and Update
 * resizes and pushes it forward until a hit zeroes bullet_speed. The spawner must set target,
 * damage, pirate, ammo_id and player_module_id before Start, which already aims at target.
 * bulletHits sends damage to a pirate, NPC or player ship script, chosen by the target's tag.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_bullet_0 : MonoBehaviour
{
	public AudioClip sound_launch;
	public GameObject bullet_sparks;
	
	public ParticleSystem bullet_glow;
	
	public GameObject target;
	public float damage;
	public float range;
	private float target_distance;
	private float bullet_speed;
	private float bullet_lifespan;
	private float distance;
	public int ammo_id;
	public int player_module_id;
	public bool pirate;

	public virtual void Start()
	{
		audio.clip = sound_launch;
		if (GLOBAL_MUSIC.sound_fx_state) audio.Play();
		transform.LookAt(target.transform);
		// Default speed, kept for ammo ids that Update does not match.
		bullet_speed = 100;
		
		// Raise the bullet pitch for lower damage bullets
		audio.pitch = 1.2f - (damage / 400);
	}


	public virtual void Update()
	{
		if (GLOBAL_VARS.GAME_paused == false) {
			if (target != null) {
				// Adjust bullet size depending on ammo type
				int bullet_size = 0;
				// Kin
				if (ammo_id == 63 && bullet_speed > 0) {
					bullet_size = 10;
					bullet_speed = 120;
				}
				// EMP
				if (ammo_id == 98 && bullet_speed > 0) {
					bullet_size = 20;
					bullet_speed = 60;
				}
				// Lazar
				if (ammo_id == 99 && bullet_speed > 0) {
					bullet_size = 5;
					bullet_speed = 60 * 4;
				}
					
				// Apply Bullet size
				transform.localScale = new Vector3(bullet_size,bullet_size,bullet_size);
				
				// Velocity follows the current facing, which is set once in Start.
				rigidbody.velocity = (transform.forward * (bullet_speed));
				distance = Vector3.Distance(transform.position,target.transform.position);
			} else {
				// Losing the target removes the bullet at once.
				Object.DestroyObject(this.gameObject);
			}
		}
	}



	public virtual void Awake ()
	{	
			bullet_lifespan = 2f;
			// Invoke calls DestroyNow by name after two seconds, whether or not anything was hit.
			Invoke("DestroyNow", bullet_lifespan);
	}

	public virtual void DestroyNow()
	{
		Object.DestroyObject(this.gameObject);
	}


		public virtual void OnTriggerEnter (Collider collide_object)
	{
		// The pirate flag picks the side: player bullets hit only PIRATE colliders, pirate bullets
		// only the PLAYER's ship.
		if (target != null && pirate == false) {
			if (collide_object.gameObject.tag == "PIRATE") {
				// The bullet snaps onto the struck object, so the stopped bullet rests there while
				// the glow fades.
				transform.position = collide_object.transform.position;
				bulletHits();
			}
		}
		if (target != null && pirate == true) {
			if (collide_object.gameObject.tag == "PLAYER") {
				transform.position = collide_object.transform.position;
				bulletHits();
			}
		}
	}


	public virtual void bulletHits ()
	{
		// Bullet stops moving
		bullet_speed = 0;
		// Roll the damage
		float weapon_damage = Random.Range((damage/2),damage);
		if (target) {
		if (target.tag == "PIRATE") {
			SCRIPT_pirate_ship pirate_script = (SCRIPT_pirate_ship)target.GetComponent(typeof(SCRIPT_pirate_ship));
			GLOBAL_VARS.SHIP_status = "A bullet strikes the "+pirate_script.SHIP_name+" for "+GLOBAL_GUI.roundDecimal(weapon_damage)+" damage.";
			// The firing module's last stat records the unbuffed roll as a negative number, before
			// the projectile buff is added.
			GLOBAL_VARS.MODULE_last_stat[player_module_id] = weapon_damage * -1;
			// The buff is a percentage: buff 25 turns 20 into 25.
			weapon_damage += weapon_damage * (GLOBAL_VARS.SHIP_buff_projectile_dmg*0.01f);
			pirate_script.takeDamage(weapon_damage, "PLAYER");

			Instantiate (bullet_sparks, target.gameObject.transform.position, Quaternion.identity);

		} else if (target.tag == "NPC") {
			// NPC hits take the rolled damage with no buff and no status message.
			SCRIPT_npc_ship npc_script = (SCRIPT_npc_ship)target.GetComponent(typeof(SCRIPT_npc_ship));
			npc_script.takeDamage(weapon_damage);
			Instantiate (bullet_sparks, target.gameObject.transform.position, Quaternion.identity);
		} else {
			SCRIPT_ship player_script = (SCRIPT_ship)target.GetComponent(typeof(SCRIPT_ship));
			// The anti-ammo buff cuts incoming damage by a percentage before the status message, so
			// the reported figure is the amount taken.
			weapon_damage -= weapon_damage * (GLOBAL_VARS.SHIP_buff_anti_ammo*0.01f);
			GLOBAL_VARS.SHIP_status = "<color='#FF0000ff'>A bullet strikes your ship for "+GLOBAL_GUI.roundDecimal(weapon_damage)+" damage.</color>";
			// The player's takeDamage is a coroutine, so it has to be started here rather than
			// called.
			StartCoroutine(player_script.takeDamage(weapon_damage));
			Instantiate (bullet_sparks, target.gameObject.transform.position, Quaternion.identity);
		}
		}
		// Turn off the glow
		bullet_glow.Clear();
		// Stopping emission and jumping the particle time ends the glow, while the object stays
		// until the scheduled DestroyNow.
		bullet_glow.enableEmission = false;
		bullet_glow.time = 2f;
		}
}
