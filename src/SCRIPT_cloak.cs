/*
 * Keeps a cloak field on the player ship. Its life drops 0.01 per unpaused frame from 10, so after
 * about 1000 frames it uncloaks the ship, posts a status line and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_cloak : MonoBehaviour {

public float damage = 0;
public float ball_size = 0;

public virtual void Start () 
{
ball_size = 10;
}

public virtual void Update () 
{

if(GLOBAL_VARS.GAME_paused == false)
{

if(GLOBAL_VARS.PLAYER_alive == true && GLOBAL_VARS.SHIP_docked == false && GLOBAL_VARS.GAME_paused == false) 
{
transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
}

ball_size = ball_size-0.01f;

// A load mode in the GUI ends the cloak at once, whatever life is left.
if(ball_size <= 0 || GLOBAL_GUI.gomode == "Load Warp" || GLOBAL_GUI.gomode == "Load Space" || GLOBAL_GUI.gomode == "Load Station")
{
GLOBAL_VARS.SHIP_cloaked = false;
GLOBAL_VARS.SHIP_status = "The cloak field has closed.";
Object.DestroyObject(gameObject);
}

}

}

public virtual void Awake()
{
}

public virtual void Main()
{

}
}
