/*
 * Keeps one music player alive across scenes and loops through its songs, reading static volume
 * and on/off settings each frame.
 */
using UnityEngine;

[System.Serializable]
public class GLOBAL_MUSIC : MonoBehaviour {
	[System.NonSerialized] 
	public static int sid;
	public AudioClip[] song;
	[System.NonSerialized] 
	public static float music_vol;
	[System.NonSerialized] 
	public static float sound_fx_vol;
	[System.NonSerialized] 
	public static bool music_state = true;
	[System.NonSerialized] 
	public static bool sound_fx_state = true;
	public int total_songs = 3;
	[System.NonSerialized] 
	public static bool music_obj = false;
	
	public virtual void Awake () { 
		DontDestroyOnLoad(transform.gameObject); 
		// The first instance claims the static flag; any later copy, such as one from a reloaded
		// scene, destroys itself.
		if(music_obj == false) { 
			music_obj = true; 
		} else { 
			Destroy(this.gameObject); 
		} 
	}
	public virtual void Start () {
		music_vol = 1;
		sid = Random.Range(0,3); 
	}
	
	public virtual void Update () { 
		jukebox(); 
	}
	
	public virtual void jukebox () { 
		if(music_state) { 
			if(audio.isPlaying == false) { 
				// When a clip ends, sid advances and wraps to 0 after total_songs - 1, so a
				// starting sid of 2 with 3 songs plays song[0] first.
				if(sid < total_songs - 1) { 
					sid += 1; 
				} else { 
					sid = 0; 
				} 
				audio.clip = song[sid]; 
				audio.volume = music_vol; 
				audio.Play(); 
			} else { 
				audio.volume = music_vol;
			} 
		} else { 
			audio.Stop(); 
		} 
	}
	
	public virtual void Main () {}
}
