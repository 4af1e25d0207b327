/*
 * Spawns as a tiny sphere, grows to full scale after a four-second fuse that counts only while
 * unpaused, and destroys itself ten seconds after Awake through Invoke.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_nuke : MonoBehaviour {
	public  int  timeOut = 10;
	public  float  damage;
	public  float  ball_size;
	public  float  detonator_delay;
	public virtual void Awake() {
		// timeOut counts from Awake and is separate from the pause-aware fuse in Update.
		Invoke("DestroyNow",timeOut);
	}
	public virtual void Start() {
		ball_size = 0.01f;
		transform.localScale = new Vector3(ball_size, ball_size, ball_size);
		detonator_delay = 4;
	}
	public virtual void Update() {
		if (!GLOBAL_VARS.GAME_paused) {
			detonator_delay -= Time.deltaTime;
			if (detonator_delay < 0) {
				ball_size = 1;
				transform.localScale = new Vector3(ball_size, ball_size, ball_size);
			}
		}
	}
	public virtual void DestroyNow() {
		DestroyObject(gameObject);
	}
}
