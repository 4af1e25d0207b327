/*
 * Draws and times a pirate ship's laser beam, copying its on/off state and endpoints from the
 * parent ship component each frame. Update advances laser_timer by laser_speed_control on each
 * unpaused frame, calls fireLaser once the timer passes rate_of_fire, and hides the beam once it
 * passes laser_fire_time. fireLaser resets the timer, plays the sound, rolls for a hit and damages
 * either an NPC or the player ship.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_pirate_laser_0 : MonoBehaviour {

	//SCRIPT ID:pirate_laser_0

	public Vector3 lasergun_position;
	public Vector3 target_position;
	public bool laser_on;

	public Vector3 laser_gun_position;
	public Vector3 laser_target_position;
	
	public LineRenderer laser_line;
	public float rate_of_fire;
	public float laser_timer;
	public float laser_fire_time;
	public float laser_speed_control;
	
	public GameObject sparks;
	public GameObject PLAYER_ship;
	
	public float laser_width;
	
	public virtual void Start () 
	{
		laser_timer = 0;
		// With these defaults the timer gains 0.035 per frame, so a shot fires after 86 frames
		// (3.01 > 3) and the beam stays visible for about nine frames.
		rate_of_fire = 3;
		laser_fire_time = 0.3f;
		laser_speed_control = 0.035f;
	}
	
	public virtual void Update () 
	{

		SCRIPT_pirate_ship THIS_pirate_ship = (SCRIPT_pirate_ship)this.transform.parent.GetComponent(typeof(SCRIPT_pirate_ship));

		if(THIS_pirate_ship && THIS_pirate_ship.target){
			
			laser_on = THIS_pirate_ship.laser_on;
			laser_gun_position = THIS_pirate_ship.laser_gun_position;
			laser_target_position = THIS_pirate_ship.laser_target_position;
			
			laser_line.SetPosition (0, laser_gun_position);
			laser_line.SetPosition (1, laser_target_position);
		}
		else {
			laser_on = false;
			laser_line.renderer.enabled = false;
		}

		if(!GLOBAL_VARS.GAME_paused){
			
			if(laser_on && laser_timer > rate_of_fire){
				 fireLaser();
			} 
			
			if(laser_timer > laser_fire_time){
				
				laser_line.renderer.enabled = false;
			}else {
				// Scrolling the texture animates the beam while it is visible.
				float offset = (Time.time * -5);
				laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
			}

			laser_timer = laser_timer + laser_speed_control;
			
			// Width climbs in 0.15 steps to about 0.75 and then drops to 0, so the beam pulses.
			if(laser_width < 0.75f){
				laser_width = laser_width + 0.15f;
			} else {
				laser_width = 0;
			}
			
			laser_line.SetWidth(laser_width,laser_width);

			// Resetting here makes the next shot wait a full rate_of_fire after the laser turns
			// back on.
			if(!laser_on){
				laser_timer = 0;
				laser_line.renderer.enabled = false;
			}
		}

	}

	public virtual void fireLaser () 
	{
		SCRIPT_pirate_ship THIS_pirate_ship = (SCRIPT_pirate_ship)this.transform.parent.GetComponent(typeof(SCRIPT_pirate_ship));

		if(THIS_pirate_ship.target){
		
			laser_timer = 0;
			laser_line.renderer.enabled = true;
			if(GLOBAL_MUSIC.sound_fx_state)
			{
				THIS_pirate_ship.laser_sound.Play();
			}
			// The roll is an integer from 0 to 99, and the hit chance works out to the target
			// distance itself, so a distance of 40 hits on rolls of 40 to 99, about 60%.
			float laserHIT = Random.Range (0,100);
			float laserHitChance = ((THIS_pirate_ship.SHIP_target_distance)  / 100) * 100;

			float laserDamageAmount = Random.Range (1f,THIS_pirate_ship.SHIP_damage);
			
			if(laserHIT >= laserHitChance){
				if(THIS_pirate_ship.target){
					Instantiate(sparks, THIS_pirate_ship.laser_target_position, Quaternion.identity);
					
					if(THIS_pirate_ship.target.tag == "NPC"){
						SCRIPT_npc_ship THIS_npc_ship = (SCRIPT_npc_ship)THIS_pirate_ship.target.GetComponent(typeof(SCRIPT_npc_ship));
						 THIS_npc_ship.takeDamage(laserDamageAmount);
					}else {

						// The anti-laser buff is a percentage cut: a buff of 25 turns 20 damage
						// into 15. The status line below shows the amount after this cut.
						laserDamageAmount = laserDamageAmount - (laserDamageAmount * (GLOBAL_VARS.SHIP_buff_anti_laser * 0.01f));
						
						GLOBAL_VARS.SHIP_status = "<color='#FF0000ff'>A Laser blasts your ship for "+GLOBAL_GUI.roundDecimal(laserDamageAmount)+" damage.</color>";

						StartCoroutine(((SCRIPT_ship)THIS_pirate_ship.target.GetComponent(typeof(SCRIPT_ship))).takeDamage(laserDamageAmount));
					}
				}
			}

		}else{
			// Without a target, the shot is cancelled and the cycle restarts.
			laser_timer = 0;
			laser_line.renderer.enabled = false;
		}
	}
}
