/*
 * Spins a body about its own axis, orbits it around the world origin at a speed fixed in Start by
 * its distance, and makes it the global target when clicked while no window is open.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_planet : MonoBehaviour
{
    public string PLANET_name = "Jacelor";
    public string PLANET_type = "Planet";
    public float PLANET_rotation_speed = 0.2f;
    public float PLANET_orbit_speed;
    public float PLANET_dist_to_sun;

    public virtual void Awake()
    {
        // Stations and planets outlive the station level, as the other space objects do.
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    public virtual void Start()
    {
        PLANET_dist_to_sun = Vector3.Distance(transform.position, Vector3.zero);
        // Closer bodies orbit faster. At distance 10 the speed is (100 − 10) / (10 × 10 × 0.01) =
        // 90 degrees per second, and beyond distance 100 the speed turns negative and the orbit
        // reverses.
        PLANET_orbit_speed = (100 - PLANET_dist_to_sun) / (PLANET_dist_to_sun * PLANET_dist_to_sun * 0.010F);
    }

    // Update is called once per frame
    public virtual void Update()
    {
        // The spin is in degrees per frame, while the orbit below is scaled to per second.
        transform.Rotate(0, PLANET_rotation_speed, 0);
        transform.RotateAround(Vector3.zero, Vector3.up, PLANET_orbit_speed * Time.deltaTime);
    }

    public virtual void OnMouseDown()
    {
        if (GLOBAL_VARS.isWindowOpen() == false)
        {
            GLOBAL_VARS.TARGET = gameObject;
            GLOBAL_VARS.TARGET_name = PLANET_name;
            GLOBAL_VARS.TARGET_type = PLANET_type;
        }
    }

    public virtual void Main()
    {
    }
}
