/*
 * Shrinks its object evenly by 0.015 per unpaused frame from its starting x scale and destroys it
 * once below zero; from 3, that takes about 200 frames.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_emp_bomb: MonoBehaviour {

public float damage = 0;
public float ball_size = 0;

public virtual void Start () 
{
ball_size = transform.localScale.x;
}

public virtual void Update () 
{

if(GLOBAL_VARS.GAME_paused == false)
{
ball_size = ball_size-0.015f;

transform.localScale = new Vector3(ball_size, ball_size, ball_size);

if(ball_size < 0)
{
Object.DestroyObject (gameObject);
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
