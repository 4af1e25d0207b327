using UnityEngine;
using System;
using System.Collections;

/// <summary>The player's ship.</summary>
[Serializable]
public partial class SCRIPT_ship : MonoBehaviour
{
	public AudioSource noammo_sound, laser_sound;

	public virtual IEnumerator takeDamage(float damage) { throw new NotImplementedException(); }
}
