/*
 * Plays its explosion clip when sound effects are on and spawns smoke in place. After timeOut
 * seconds, timed from Awake, it destroys itself, detaching its children first when detachChildren
 * is set.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_explosion : MonoBehaviour {

public float timeOut = 6;
public bool detachChildren = false;

public GameObject fx_smoke_dmg;
public AudioClip sound_explode;

public virtual void Start () 
{
audio.clip = sound_explode;
if(GLOBAL_MUSIC.sound_fx_state){audio.Play();}

Instantiate(fx_smoke_dmg, gameObject.transform.position, Quaternion.identity);
}

public virtual void Awake () 
{
Invoke("DestroyNow", timeOut);
}
 
public virtual void DestroyNow () 
{
 if (detachChildren)
 {
 	transform.DetachChildren ();
 }
 
 Object.DestroyObject (gameObject);
}

public virtual void Main()
{

}
}
