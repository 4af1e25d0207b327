/*
 * A weapon module that follows the player ship each frame and charges a timer while its slot is
 * switched on. When charge, energy, range and ammo allow, it spawns a bullet aimed at the current
 * Pirate or NPC target. Start applies the ship's percentage buffs once. LateUpdate then reads the
 * slot's on state, ammo type and ammo bonuses from global arrays indexed by module. fireGun spends
 * energy and one unit of ammo from cargo, and wipeGun clears the slot's shared charge and destroys
 * this object once the slot is switched off.
 */
using UnityEngine;

public class SCRIPT_projectile_0 : MonoBehaviour
{
    // proj
    public Vector3 gun_position;
    public Vector3 target_position;
    public bool gun_on;
    public Vector3 projectile_gun_position;
    public Vector3 gun_target_position;
    public ParticleSystem gun_energy_balls;
    public float gun_timer;
    public float gun_fire_time;
    public float gun_speed_control;
    public int module;
    public GameObject sparks;
    public GameObject bullet_0;

    // inventory module props
    public float rate_of_fire;
    public float damage;
    public float energy_use;

    // ammo
    public int ammo_id;
    public float ammo_damage_bonus;
    public float ammo_range_bonus;

    void Start()
    {
        gun_timer = 0;
        gun_fire_time = 0.3f;
        gun_speed_control = 0.015f;
        gun_energy_balls.enableEmission = false;
        // add the modules buffs
        rate_of_fire -= rate_of_fire * (GLOBAL_VARS.SHIP_buff_projectile_rate * 0.01f);
        energy_use -= energy_use * (GLOBAL_VARS.SHIP_buff_projectile_energy * 0.01f);
        damage += (damage) * (GLOBAL_VARS.SHIP_buff_projectile_dmg * 0.01f);
    }

    void LateUpdate()
    {
        if (Application.loadedLevelName == "game" && GLOBAL_VARS.PLAYER_ship)
        {
            transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
            // update params from player global // inherit player ship params from the script
            gun_on = System.Convert.ToBoolean(GLOBAL_VARS.MODULE_state[module]);
            // update ammo params from player global // ammo id for ammo type
            ammo_id = System.Convert.ToInt32(GLOBAL_VARS.MODULE_ammo[module]);
            // The ammo id indexes the module database: its special value becomes the range bonus
            // and its strength becomes the damage bonus.
            ammo_range_bonus = System.Convert.ToSingle(GLOBAL_VARS.DB_MODULE_special[ammo_id]);
            ammo_damage_bonus = System.Convert.ToSingle(GLOBAL_VARS.DB_MODULE_strength[ammo_id]);
            // update
            if (!GLOBAL_VARS.GAME_paused)
            {
                // load container
                if (gun_on)
                {
                    // The timer grows by the average of frame time and gun_speed_control. At 60
                    // fps that is about (0.0167+0.015)/2 ≈ 0.016 per frame, and the shared charge
                    // value mirrors it.
                    gun_timer = gun_timer + (Time.deltaTime + gun_speed_control) / 2;
                    GLOBAL_VARS.MODULE_charge[module] = gun_timer;
                }
                else
                {
                    // Switching the slot off resets the charge and destroys this gun object, so no
                    // further update runs.
                    wipeGun();
                }
                // fade out the container
                if (gun_timer > gun_fire_time)
                {
                    gun_energy_balls.enableEmission = false;
                }
                // fire
                if (GLOBAL_VARS.PLAYER_alive && GLOBAL_VARS.TARGET)
                if (GLOBAL_VARS.TARGET_type == "Pirate" || GLOBAL_VARS.TARGET_type == "NPC")
                {
                    projectile_gun_position = GLOBAL_VARS.PLAYER_ship.transform.position;
                    gun_target_position = GLOBAL_VARS.TARGET.transform.position;
                    // turret look at target
                   transform.LookAt(GLOBAL_VARS.TARGET.transform);
                    // A shot needs charge above rate_of_fire, enough ship energy for one shot, and
                    // a target distance within lock range plus the ammo and buff range bonuses.
                    if (gun_on && gun_timer > rate_of_fire
                       && energy_use <= GLOBAL_VARS.SHIP_energy
                       && GLOBAL_VARS.SHIP_target_distance <= (GLOBAL_VARS.SHIP_lock_range+ammo_range_bonus+GLOBAL_VARS.SHIP_buff_projectile_range)
                        )
                    {
                        fireGun(ammo_id);
                    }
                    if (!gun_on)
                    {
                        wipeGun();
                    }
                }
            }
        }
    }

    public void fireGun(int ammo_id)
    {
        GameObject target = GLOBAL_VARS.TARGET;
        if(target != null)
        {
            // Charge and energy are spent before the cargo check, so a shot attempted without ammo
            // still costs energy and restarts the charge.
            gun_timer = 0;
            GLOBAL_VARS.SHIP_energy -= energy_use;
            SCRIPT_ship scr_ship = (SCRIPT_ship)GLOBAL_VARS.PLAYER_ship.GetComponent(typeof(SCRIPT_ship));
            if (GLOBAL_VARS.hasCargo(ammo_id) > 0)
            {
                GLOBAL_VARS.reduceCargo(ammo_id, "Module", 1);
                // The bullet spawns at this object, which LateUpdate has placed at the ship's
                // position.
                GameObject bullet = (GameObject)Instantiate(bullet_0, transform.position, Quaternion.identity);
                ((SCRIPT_bullet_0)bullet.GetComponent(typeof(SCRIPT_bullet_0))).target = GLOBAL_VARS.TARGET;
                ((SCRIPT_bullet_0)bullet.GetComponent(typeof(SCRIPT_bullet_0))).damage = damage + ammo_damage_bonus;
                ((SCRIPT_bullet_0)bullet.GetComponent(typeof(SCRIPT_bullet_0))).range = ammo_range_bonus;
                ((SCRIPT_bullet_0)bullet.GetComponent(typeof(SCRIPT_bullet_0))).ammo_id = ammo_id;
                ((SCRIPT_bullet_0)bullet.GetComponent(typeof(SCRIPT_bullet_0))).player_module_id = module;
                GLOBAL_VARS.STATS_Total_projectile_shots++;
            }
            else if (GLOBAL_MUSIC.sound_fx_state == true)
            {
                // Without ammo only a sound plays, and only when sound effects are on.
                scr_ship.noammo_sound.Play();
            }
        }
    }

    public void wipeGun()
    {
        gun_timer = 0;
        GLOBAL_VARS.MODULE_charge[module] = gun_timer;
        // The slot is marked as no longer having a live gun object before this one is destroyed.
        GLOBAL_VARS.MODULE_prefab_is_live[module] = false;
        gun_energy_balls.enableEmission = false;
        Destroy(gameObject);
    }
}
