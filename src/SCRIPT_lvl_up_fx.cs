/*
 * Keeps a level-up effect on the player's ship and destroys it after timeOut seconds (5 by
 * default), detaching children first if asked so they survive.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_lvl_up_fx : MonoBehaviour
{
	public float timeOut;

	public bool detachChildren;

	public SCRIPT_lvl_up_fx()
	{
		timeOut = 5f;
	}

	public virtual void Start()
	{
	}

	public virtual void Awake()
	{
		// Scheduled in Awake, so changing timeOut later has no effect.
		Invoke("DestroyNow", timeOut);
	}

	public virtual void Update()
	{
		transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
	}

	public virtual void DestroyNow()
	{
		if (detachChildren)
		{
			transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(gameObject);
	}

	public virtual void Main()
	{
	}
}
