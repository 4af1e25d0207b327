/*
 * A loot crate that survives scene loads, spins while the camera is within 250 and tracks its
 * distance to the player ship. Once CRATE_open is set, as auto-collect does within lock range, and
 * cargo has room, it adds a random cargo item, refreshes ship stats, counts the recovery and
 * destroys itself. A mouse click makes it a target in one of three ways, chosen by the modifier
 * key held.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_crate : MonoBehaviour {

public float SHIP_target_distance = 0;

public string CRATE_name = null;
public string CRATE_type = null;
public int CRATE_sprite = 0;
public int CRATE_item_id = 0;
public int CRATE_id = 0;
public bool CRATE_open = false;

public bool mouse_over_sound_state = false;
/// <summary>
/// Nothing in this class sets it back to false, so each crate plays the click sound on its first
/// click only.
/// </summary>
public bool mouse_click_sound_state = false;

public virtual void Awake() 
{
DontDestroyOnLoad(transform.gameObject);
}

public virtual void Start () 
{
CRATE_id = 0;
CRATE_name = "Crate";
CRATE_type = "Crate";
CRATE_sprite = 85;
// The int overload of Random.Range excludes the upper bound, so the id is 1 to 99.
CRATE_item_id = Random.Range(1,100);
CRATE_open = false;
}

public virtual void Update () 
{

if(SCRIPT_camera.distance < 250)
{
transform.Rotate(0.1f, 0.1f, 0.1f);	
}

GameObject target = GLOBAL_VARS.PLAYER_ship;

if(target)
{
SHIP_target_distance = Vector3.Distance(transform.position, target.transform.position);   
}

// SHIP_target_distance keeps its last value when the player ship is gone, so auto-collect waits
// for the ship.
if(GLOBAL_VARS.GAME_crate_auto_collect && target && SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range)
{
CRATE_open = true;
}

// Free cargo minus drones minus one must exceed 1. With 5 free and 2 drones that gives 2 and the
// crate is collected; with 4 free and 2 drones it gives 1, so the crate stays open and retries
// each frame.
if(CRATE_open && (GLOBAL_VARS.SHIP_cargo_space_free-GLOBAL_VARS.SHIP_drone_count-1 > 1))
{
if(GLOBAL_MUSIC.sound_fx_state){GLOBAL_GUI.beep_click_sound.Play();}

GLOBAL_VARS.getCargoItem("random", "", "", 0, 0, "", 0);
 
GLOBAL_VARS.updateShipStats();

GLOBAL_VARS.STATS_crates_recovered = GLOBAL_VARS.STATS_crates_recovered+1;

Destroy(gameObject);
}
}

public virtual void OnMouseDown() 
{

if(!GLOBAL_VARS.isWindowOpen())
{
bool isSelected = false;

if(Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
{

if(mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound != null)
{

if(GLOBAL_MUSIC.sound_fx_state){GLOBAL_GUI.mouse_click_sound.Play();}
mouse_click_sound_state = true;

}

// x is declared outside the loop so that, on a match, it holds the index removed from both
// parallel target lists.
int x = 0;
for (; x < GLOBAL_VARS.ALL_TARGETS.length; x++) 
{

if(GLOBAL_VARS.ALL_TARGETS[x] == gameObject)
{
isSelected = true;
break;
}

}

if(isSelected == false)
{

GLOBAL_VARS.ALL_TARGETS.Push(gameObject);
// The name entry keeps the same index as the object; with Start's values it reads
// Crate,Crate,0,85.
GLOBAL_VARS.ALL_TARGETS_name.push(CRATE_name+","+CRATE_type+","+CRATE_id+","+CRATE_sprite);

}
else
{
GLOBAL_VARS.ALL_TARGETS.RemoveAt(x);
GLOBAL_VARS.ALL_TARGETS_name.RemoveAt(x);
}

}
else
if(Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.LeftControl))
{

GLOBAL_VARS.targetAll("CRATE", "");

}
else
if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
{

GLOBAL_VARS.targetAll("CRATE", "");

}
else
{

GLOBAL_VARS.TARGET = gameObject;

if(mouse_click_sound_state == false && GLOBAL_GUI.mouse_click_sound != null)
{

if(GLOBAL_MUSIC.sound_fx_state){GLOBAL_GUI.mouse_click_sound.Play();}
mouse_click_sound_state = true;

}

GLOBAL_VARS.TARGET_id = CRATE_id;
GLOBAL_VARS.TARGET_sprite = CRATE_sprite;
GLOBAL_VARS.TARGET_name = CRATE_name;
GLOBAL_VARS.TARGET_type = CRATE_type;

GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
}
}

}

public virtual void Main()
{

}
}
