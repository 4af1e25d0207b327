/*
 * Drives one spawned player combat laser. Each LateUpdate it follows the player ship at a small
 * fixed offset, charges a timer while its module slot is on, and calls fireLaser on a Pirate or
 * NPC target once the timer passes rate_of_fire, energy suffices and the target is in range.
 * fireLaser rolls hit and damage, applies damage through the target's ship script and logs the
 * result. After each shot the beam is drawn briefly as a four-point line with jittered middle
 * points. State is shared through GLOBAL_VARS arrays indexed by module, and wipeLaser clears that
 * slot and destroys the object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SCRIPT_player_laser_0 : MonoBehaviour
{
    public Vector3 lasergun_position;
    public Vector3 target_position;
    public bool laser_on;
    public Vector3 laser_gun_position;
    public Vector3 laser_gun_position2;
    public Vector3 laser_gun_position3;
    public Vector3 laser_target_position;
    public LineRenderer laser_line;
    public ParticleSystem laser_energy_balls;
    public float laser_timer;
    public float laser_fire_time;
    public float laser_speed_control;
    public int module;
    public GameObject sparks;
    public float rate_of_fire;
    public float damage;
    public float energy_use;
    public int laser_range;
    public float laser_width;
    public float pos_x1;
    public float pos_y1;
    public float pos_z1;
    public float pos_x2;
    public float pos_y2;
    public float pos_z2;
    public float spos_x1;
    public float spos_y1;
    public float spos_z1;
    // Use this for initialization
    public virtual void Start()
    {
        laser_timer = 0;
        laser_fire_time = 0.2f;
        // Each frame the timer grows by (deltaTime + this) / 2, about 0.0158 at 60 fps. The random
        // value lets several lasers drift out of step.
        laser_speed_control = UnityEngine.Random.Range(0.0145f, 0.0155f);
        // The beam stays hidden until fireLaser enables it.
        laser_line.renderer.enabled = false;
        // The range bonus uses the unbuffed rate_of_fire, because the buff below is applied
        // afterwards. For example, rate_of_fire 10 gives 33 after the int cast truncates.
        laser_range = ((int)(rate_of_fire * 3.3f));
        // Fixed offset of the gun point from the ship centre, within ±0.2 on each axis. It sets
        // both this object's position and the beam start.
        spos_x1 = UnityEngine.Random.Range(-0.2f, 0.2f);
        spos_y1 = UnityEngine.Random.Range(-0.2f, 0.2f);
        spos_z1 = UnityEngine.Random.Range(-0.2f, 0.2f);
        // With integer arguments Random.Range returns -1 or 0. The jitter steps clamp these into
        // [-0.1, 0.1] before they first shape the beam.
        pos_x1 = UnityEngine.Random.Range(-1, 1);
        pos_y1 = UnityEngine.Random.Range(-1, 1);
        pos_z1 = UnityEngine.Random.Range(-1, 1);
        pos_x2 = UnityEngine.Random.Range(-1, 1);
        pos_y2 = UnityEngine.Random.Range(-1, 1);
        pos_z2 = UnityEngine.Random.Range(-1, 1);
        // Buffs are percentages applied once at spawn. A rate buff of 20 turns rate_of_fire 10
        // into 8, and a damage buff of 50 turns damage 4 into 6.
        rate_of_fire -= rate_of_fire * (GLOBAL_VARS.SHIP_buff_laser_rate * 0.010F);
        energy_use -= energy_use * (GLOBAL_VARS.SHIP_buff_laser_energy * 0.010F);
        damage += damage * (GLOBAL_VARS.SHIP_buff_laser_dmg * 0.010F);
    }

    // Update is called once per frame
    public virtual void LateUpdate()
    {
        // Nothing runs, not even charging, outside the level named game or without a player ship.
        if (GLOBAL_VARS.PLAYER_ship && Application.loadedLevelName == "game")
        {
            Vector3 laserPosition = transform.position;
            laserPosition.x = GLOBAL_VARS.PLAYER_ship.transform.position.x + spos_x1;
            laserPosition.y = GLOBAL_VARS.PLAYER_ship.transform.position.y + spos_y1;
            laserPosition.z = GLOBAL_VARS.PLAYER_ship.transform.position.z + spos_z1;
            transform.position = laserPosition;
            // The slot's on/off flag is read every frame, and switching it off leads to wipeLaser,
            // which destroys this instance.
            laser_on = ((bool)GLOBAL_VARS.MODULE_state[module]);
            if (GLOBAL_VARS.GAME_paused == false)
            {
                if (laser_on)
                {
                    // Charge grows only while the slot is on and is mirrored into the shared
                    // per-slot array.
                    laser_timer += (Time.deltaTime + laser_speed_control) / 2;
                    GLOBAL_VARS.MODULE_charge[module] = laser_timer;
                }
                else
                {
                    // Object.Destroy is deferred until after the current update loop, so the rest
                    // of this LateUpdate still runs this frame.
                    wipeLaser();
                }
                // fireLaser resets the timer to 0, so the beam is visible only while the timer is
                // below laser_fire_time (0.2) after a shot.
                if (laser_timer > laser_fire_time)
                {
                    laser_line.renderer.enabled = false;
                }
                if (GLOBAL_VARS.PLAYER_alive && GLOBAL_VARS.TARGET)
                {
                    // Only these two target types are engaged. Any other target, or a dead player,
                    // falls through to the final hide.
                    if (GLOBAL_VARS.TARGET_type == "Pirate" || GLOBAL_VARS.TARGET_type == "NPC")
                    {
                        laser_gun_position.x = GLOBAL_VARS.PLAYER_ship.transform.position.x + spos_x1;
                        laser_gun_position.y = GLOBAL_VARS.PLAYER_ship.transform.position.y + spos_y1;
                        laser_gun_position.z = GLOBAL_VARS.PLAYER_ship.transform.position.z + spos_z1;
                        // Fires only when charged past rate_of_fire, the shot is affordable in
                        // energy and the target is within reach. For example, lock range 20, range
                        // buff 5 and laser_range 33 allow distances up to 58.
                        if (laser_on && laser_timer > rate_of_fire && energy_use <= GLOBAL_VARS.SHIP_energy && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range + GLOBAL_VARS.SHIP_buff_laser_range + laser_range)
                        {
                            fireLaser();
                        }
                        // The beam path is rebuilt every frame inside the visible window,
                        // including before the first shot while the renderer is still disabled.
                        if (laser_timer < laser_fire_time)
                        {
                            float offset;
                            offset = Time.time * -2;
                            laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
                            float tarx;
                            float tary;
                            float tarz;
                            // The end point is re-rolled each frame to land up to 0.3 past the
                            // target centre on each axis.
                            tarx = GLOBAL_VARS.TARGET.transform.position.x + UnityEngine.Random.Range(0, 0.3f);
                            tary = GLOBAL_VARS.TARGET.transform.position.y + UnityEngine.Random.Range(0, 0.3f);
                            tarz = GLOBAL_VARS.TARGET.transform.position.z + UnityEngine.Random.Range(0, 0.3f);
                            laser_target_position = new Vector3(tarx, tary, tarz);
                            // Each middle-point offset does a random walk of up to ±0.01 per
                            // frame, clamped to [-0.1, 0.1].
                            pos_x1 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_x1 > 0.1f)
                            {
                                pos_x1 = 0.1f;
                            }
                            if (pos_x1 < -0.1f)
                            {
                                pos_x1 = -0.1f;
                            }
                            pos_y1 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_y1 > 0.1f)
                            {
                                pos_y1 = 0.1f;
                            }
                            if (pos_y1 < -0.1f)
                            {
                                pos_y1 = -0.1f;
                            }
                            pos_z1 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_z1 > 0.1f)
                            {
                                pos_z1 = 0.1f;
                            }
                            if (pos_z1 < -0.1f)
                            {
                                pos_z1 = -0.1f;
                            }
                            pos_x2 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_x2 > 0.1f)
                            {
                                pos_x2 = 0.1f;
                            }
                            if (pos_x2 < -0.1f)
                            {
                                pos_x2 = -0.1f;
                            }
                            pos_y2 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_y2 > 0.1f)
                            {
                                pos_y2 = 0.1f;
                            }
                            if (pos_y2 < -0.1f)
                            {
                                pos_y2 = -0.1f;
                            }
                            pos_z2 += UnityEngine.Random.Range(-0.01f, 0.01f);
                            if (pos_z2 > 0.1f)
                            {
                                pos_z2 = 0.1f;
                            }
                            if (pos_z2 < -0.1f)
                            {
                                pos_z2 = -0.1f;
                            }
                            float l2x;
                            float l2y;
                            float l2z;
                            // The second vertex sits 80% of the way from the target back toward
                            // the gun, plus jitter. With gun x 10, target x 0 and pos_x1 0.05, the
                            // result is 8.05.
                            l2x = (laser_gun_position.x - GLOBAL_VARS.TARGET.transform.position.x) * 0.8f + GLOBAL_VARS.TARGET.transform.position.x + pos_x1;
                            l2y = (laser_gun_position.y - GLOBAL_VARS.TARGET.transform.position.y) * 0.8f + GLOBAL_VARS.TARGET.transform.position.y + pos_y1;
                            l2z = (laser_gun_position.z - GLOBAL_VARS.TARGET.transform.position.z) * 0.8f + GLOBAL_VARS.TARGET.transform.position.z + pos_z1;
                            laser_gun_position2 = new Vector3(l2x, l2y, l2z);
                            float l3x;
                            float l3y;
                            float l3z;
                            // The third vertex is halfway between the second vertex and the
                            // target, plus its own jitter, so 8.05 gives 4.025 + pos_x2.
                            l3x = (laser_gun_position2.x - GLOBAL_VARS.TARGET.transform.position.x) * 0.5f + GLOBAL_VARS.TARGET.transform.position.x + pos_x2;
                            l3y = (laser_gun_position2.y - GLOBAL_VARS.TARGET.transform.position.y) * 0.5f + GLOBAL_VARS.TARGET.transform.position.y + pos_y2;
                            l3z = (laser_gun_position2.z - GLOBAL_VARS.TARGET.transform.position.z) * 0.5f + GLOBAL_VARS.TARGET.transform.position.z + pos_z2;
                            laser_gun_position3 = new Vector3(l3x, l3y, l3z);
                            // The width pulses 0, 0.15, 0.30 and so on up to about 0.75, then
                            // drops back to 0, one step per frame.
                            if (laser_width < 0.75f)
                            {
                                laser_width += 0.15f;
                            }
                            else
                            {
                                laser_width = 0;
                            }
                            laser_line.SetWidth(laser_width, laser_width);
                            transform.LookAt(GLOBAL_VARS.TARGET.transform);
                            laser_line.SetPosition(0, laser_gun_position);
                            laser_line.SetPosition(1, laser_gun_position2);
                            laser_line.SetPosition(2, laser_gun_position3);
                            laser_line.SetPosition(3, laser_target_position);
                        }
                        if (!laser_on)
                        {
                            wipeLaser();
                        }
                        // Moving out of range hides the beam even inside the visible window.
                        if (GLOBAL_VARS.SHIP_target_distance > GLOBAL_VARS.SHIP_lock_range + GLOBAL_VARS.SHIP_buff_laser_range + laser_range)
                        {
                            laser_line.renderer.enabled = false;
                        }
                        return;
                    }
                }
                laser_line.renderer.enabled = false;
            }
        }
    }

    public virtual void fireLaser()
    {
        GameObject myTarget;
        myTarget = GLOBAL_VARS.TARGET;
        // A destroyed target GameObject compares as false in Unity, so no energy is spent on it.
        if (myTarget)
        {
            laser_timer = 0;
            // Energy is spent on every shot, whether it hits or misses.
            GLOBAL_VARS.SHIP_energy -= energy_use;
            laser_line.renderer.enabled = true;
            SCRIPT_ship playerShipScript;
            playerShipScript = (SCRIPT_ship)GLOBAL_VARS.PLAYER_ship.GetComponent(typeof(SCRIPT_ship));
            if (GLOBAL_MUSIC.sound_fx_state)
            {
                playerShipScript.laser_sound.Play();
            }
            float hit_roll;
            // Both arguments are ints, so the integer overload returns laser_range up to 99 +
            // laser_range, and the shot hits when the roll is at least the target distance. With
            // laser_range 33 and distance 80, rolls 80–132 hit, which is 53 of 100 values, and
            // distances up to 33 always hit.
            hit_roll = UnityEngine.Random.Range(laser_range, 100 + laser_range);
            float dmgAdd;
            // Damage is uniform between half and full damage, with a floor of 1, so damage 6 gives
            // 3 to 6.
            dmgAdd = UnityEngine.Random.Range(damage / 2, damage);
            string message;
            message = string.Empty;
            if (dmgAdd < 1)
            {
                dmgAdd = 1;
            }
            if (hit_roll >= GLOBAL_VARS.SHIP_target_distance)
            {
                GameObject.Instantiate(sparks, GLOBAL_VARS.TARGET.gameObject.transform.position, Quaternion.identity);
                // The tags checked here are uppercase PIRATE and NPC, separate from the
                // TARGET_type strings tested in LateUpdate.
                if (myTarget.tag == "PIRATE")
                {
                    SCRIPT_pirate_ship pirateShipScript;
                    pirateShipScript = (SCRIPT_pirate_ship)myTarget.GetComponent(typeof(SCRIPT_pirate_ship));
                    message = "The " + GLOBAL_VARS.MODULE_name[module] + " strikes the " + pirateShipScript.SHIP_name + " for " + GLOBAL_GUI.roundDecimal(dmgAdd) + " damage.";
                    GLOBAL_VARS.SHIP_status_fade = 1;
                    pirateShipScript.takeDamage(dmgAdd, "PLAYER");
                    // Only pirate hits record the last stat, stored as negative damage.
                    GLOBAL_VARS.MODULE_last_stat[module] = dmgAdd * -1;
                }
                if (myTarget.tag == "NPC")
                {
                    SCRIPT_npc_ship npcShipScript;
                    npcShipScript = (SCRIPT_npc_ship)myTarget.GetComponent(typeof(SCRIPT_npc_ship));
                    message = "The " + GLOBAL_VARS.MODULE_name[module] + " strikes the " + npcShipScript.SHIP_name + " for " + GLOBAL_GUI.roundDecimal(dmgAdd) + " damage.";
                    GLOBAL_VARS.SHIP_status_fade = 1;
                    npcShipScript.takeDamage(dmgAdd);
                }
                GLOBAL_VARS.STATS_Total_laser_shots++;
            }
            else
            {
                message = "The " + GLOBAL_VARS.MODULE_name[module] + " failed to strike.";
            }
            GLOBAL_VARS.AddShipStatusLog(message);
            GLOBAL_VARS.SHIP_status = message;
        }
    }

    public virtual void wipeLaser()
    {
        // Resets the slot's charge and marks its prefab as no longer live before hiding the beam
        // and destroying this object.
        laser_timer = 0;
        GLOBAL_VARS.MODULE_charge[module] = laser_timer;
        GLOBAL_VARS.MODULE_prefab_is_live[module] = false;
        laser_line.renderer.enabled = false;
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual IEnumerator delayModuleFire()
    {
        yield return new WaitForSeconds(0.3f);
    }

    public virtual void Main()
    {
    }
}
