/*
 * Colours a persistent warp-gate line between two maps each frame while the camera is farther than
 * 2000, hides it when the camera is closer, and destroys it once the title scene is loaded.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_galaxy_lines : MonoBehaviour {

 public LineRenderer lineRenderer;

 public int warpgate_from = 0;
 public int warpgate_to = 0;
 public Color c1;
 public Color c2;

public virtual void Awake() 
{
DontDestroyOnLoad(transform.gameObject);
}

public virtual void Start () 
{

}

public virtual void Update () 
{

if(SCRIPT_camera.distance > 2000)
{
gameObject.renderer.enabled = true;

//if selected highlight
if(warpgate_from == GLOBAL_VARS.PLAYER_map_id || warpgate_to == GLOBAL_VARS.PLAYER_map_id)
{
    c1 = new Color(1,1,0,1);
    c2 = new Color(1,1,0,1);

    // The offset grows by half a texture width per second, so highlighted lines appear to flow.
    float offset = Time.time * 0.5f;
     lineRenderer.renderer.material.mainTextureOffset = new Vector2(offset, 0);
}
else
//if both stars unlocked, show green line
if(GLOBAL_VARS.STATS_Highest_boss_commander_destroyed >= warpgate_from+1 && GLOBAL_VARS.STATS_Highest_boss_commander_destroyed >= warpgate_to+1)
{
    c1 = new Color(0,1,0,1);
    c2 = new Color(0,1,0,1);
}
else
{
    c1 = new Color(1,1,1,0.1f);
    c2 = new Color(1,1,1,0.1f);
}

lineRenderer.SetColors(c1, c2);

}
else
{
gameObject.renderer.enabled = false;	
}

// Persistent map lines are removed when the title scene loads, as their stars are.
if(Application.loadedLevelName == "title"){Destroy(gameObject);}

}

public virtual void Main()
{

}
}
