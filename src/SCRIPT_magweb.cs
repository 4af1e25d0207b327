/*
 * Shrinks ball_size each unpaused frame by the average of 0.1 and frame time (about 0.058 at 60
 * fps), cutting lightning below 10 and swirl below 20, and destroying the web below 1, about 1700
 * frames after starting at 100.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_magweb : MonoBehaviour
{
	public float damage;

	public float ball_size;

	public ParticleSystem lightning_fx;

	public ParticleSystem swirl_fx;

	public virtual void Start()
	{
		ball_size = 100f;
		damage = 0.1f;
	}

	public virtual void Update()
	{
		if (!GLOBAL_VARS.GAME_paused)
		{
			ball_size -= (0.1f + Time.deltaTime) / 2f;
			if (ball_size < 10f)
			{
				lightning_fx.enableEmission = false;
			}
			if (ball_size < 20f)
			{
				swirl_fx.enableEmission = false;
			}
			if (ball_size < 1f)
			{
				UnityEngine.Object.DestroyObject(gameObject);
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
