/*
 * Drives one spawned player mining laser. Each LateUpdate it sits on the player ship and charges a
 * timer while the game is unpaused and the player is alive. When the target is an Asteroid within
 * lock range, it draws a jittered four-point beam and calls fireLaser once the slot is on, the
 * timer passes rate_of_fire and energy suffices. fireLaser turns module strength, buffs and
 * asteroid price into harvested units, caps them to free cargo, and stacks them onto a matching
 * cargo row or appends a new row across the parallel cargo arrays. A switched-off slot, player
 * death or full cargo ends in wipeLaser.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_player_mining_laser_0 : MonoBehaviour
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
    public int module_id;
    public GameObject sparks;
    public GameObject asteroid;
    public float rate_of_fire;
    public float damage;
    public float energy_use;
    public float pos_x1;
    public float pos_y1;
    public float pos_z1;
    public float pos_x2;
    public float pos_y2;
    public float pos_z2;
    // Use this for initialization
    public virtual void Start()
    {
        laser_timer = 0;
        // The beam's visible window comes from the slot's special value rather than a constant.
        laser_fire_time = Convert.ToSingle(GLOBAL_VARS.MODULE_special[module_id]);
        laser_speed_control = 0.015f;
        laser_line.renderer.enabled = false;
        // Float arguments are used here, so offsets spread over ±0.5 on each axis.
        pos_x1 = UnityEngine.Random.Range(-0.5f, 0.5f);
        pos_y1 = UnityEngine.Random.Range(-0.5f, 0.5f);
        pos_z1 = UnityEngine.Random.Range(-0.5f, 0.5f);
        pos_x2 = UnityEngine.Random.Range(-0.5f, 0.5f);
        pos_y2 = UnityEngine.Random.Range(-0.5f, 0.5f);
        pos_z2 = UnityEngine.Random.Range(-0.5f, 0.5f);
        // Percentage buffs are applied once at spawn, so a rate buff of 20 turns 10 into 8. No
        // damage buff applies to this module.
        rate_of_fire -= rate_of_fire * (GLOBAL_VARS.SHIP_buff_mining_laser_rate * 0.010F);
        energy_use -= energy_use * (GLOBAL_VARS.SHIP_buff_mining_laser_energy * 0.010F);
    }

    // Update is called once per frame
    public virtual void LateUpdate()
    {
        if (GLOBAL_VARS.PLAYER_ship != null)
        {
            // No offset is applied, so the beam start and this object both sit at the ship centre.
            transform.position = GLOBAL_VARS.PLAYER_ship.transform.position;
            if (GLOBAL_VARS.PLAYER_alive)
            {
                laser_on = ((bool)GLOBAL_VARS.MODULE_state[module_id]);
                laser_gun_position = GLOBAL_VARS.PLAYER_ship.transform.position;
                if (GLOBAL_VARS.GAME_paused == false)
                {
                    // Unlike the combat laser, the timer charges whether or not the slot is on.
                    laser_timer += (Time.deltaTime + laser_speed_control) / 2;
                    GLOBAL_VARS.MODULE_charge[module_id] = laser_timer;
                    // Outside these conditions the sound flag is cleared and the beam hidden, but
                    // the instance is kept.
                    if (GLOBAL_VARS.TARGET && GLOBAL_VARS.TARGET_type == "Asteroid" && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range)
                    {
                        float tarx;
                        float tary;
                        float tarz;
                        tarx = GLOBAL_VARS.TARGET.transform.position.x + UnityEngine.Random.Range(0, 0.3f);
                        tary = GLOBAL_VARS.TARGET.transform.position.y + UnityEngine.Random.Range(0, 0.3f);
                        tarz = GLOBAL_VARS.TARGET.transform.position.z + UnityEngine.Random.Range(0, 0.3f);
                        laser_target_position = new Vector3(tarx, tary, tarz);
                        // Middle-point offsets random-walk up to ±0.05 per frame, clamped to
                        // [-0.5, 0.5], a wider wobble than the combat laser.
                        pos_x1 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_x1 > 0.5f)
                        {
                            pos_x1 = 0.5f;
                        }
                        if (pos_x1 < -0.5f)
                        {
                            pos_x1 = -0.5f;
                        }
                        pos_y1 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_y1 > 0.5f)
                        {
                            pos_y1 = 0.5f;
                        }
                        if (pos_y1 < -0.5f)
                        {
                            pos_y1 = -0.5f;
                        }
                        pos_z1 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_z1 > 0.5f)
                        {
                            pos_z1 = 0.5f;
                        }
                        if (pos_z1 < -0.5f)
                        {
                            pos_z1 = -0.5f;
                        }
                        pos_x2 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_x2 > 0.5f)
                        {
                            pos_x2 = 0.5f;
                        }
                        if (pos_x2 < -0.5f)
                        {
                            pos_x2 = -0.5f;
                        }
                        pos_y2 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_y2 > 0.5f)
                        {
                            pos_y2 = 0.5f;
                        }
                        if (pos_y2 < -0.5f)
                        {
                            pos_y2 = -0.5f;
                        }
                        pos_z2 += UnityEngine.Random.Range(-0.05f, 0.05f);
                        if (pos_z2 > 0.5f)
                        {
                            pos_z2 = 0.5f;
                        }
                        if (pos_z2 < -0.5f)
                        {
                            pos_z2 = -0.5f;
                        }
                        float l2x;
                        float l2y;
                        float l2z;
                        // Same construction as the combat beam: the second vertex is 80% of the
                        // way back from target to gun, and the third is halfway from there to the
                        // target, each with its own offset.
                        l2x = (laser_gun_position.x - GLOBAL_VARS.TARGET.transform.position.x) * 0.8f + GLOBAL_VARS.TARGET.transform.position.x + pos_x1;
                        l2y = (laser_gun_position.y - GLOBAL_VARS.TARGET.transform.position.y) * 0.8f + GLOBAL_VARS.TARGET.transform.position.y + pos_y1;
                        l2z = (laser_gun_position.z - GLOBAL_VARS.TARGET.transform.position.z) * 0.8f + GLOBAL_VARS.TARGET.transform.position.z + pos_z1;
                        laser_gun_position2 = new Vector3(l2x, l2y, l2z);
                        float l3x;
                        float l3y;
                        float l3z;
                        l3x = (laser_gun_position2.x - GLOBAL_VARS.TARGET.transform.position.x) * 0.5f + GLOBAL_VARS.TARGET.transform.position.x + pos_x2;
                        l3y = (laser_gun_position2.y - GLOBAL_VARS.TARGET.transform.position.y) * 0.5f + GLOBAL_VARS.TARGET.transform.position.y + pos_y2;
                        l3z = (laser_gun_position2.z - GLOBAL_VARS.TARGET.transform.position.z) * 0.5f + GLOBAL_VARS.TARGET.transform.position.z + pos_z2;
                        laser_gun_position3 = new Vector3(l3x, l3y, l3z);
                        transform.LookAt(GLOBAL_VARS.TARGET.transform);
                        // Vertices are set every frame, even while the renderer is disabled, so
                        // the beam is in place when fireLaser turns it on.
                        laser_line.SetPosition(0, laser_gun_position);
                        laser_line.SetPosition(1, laser_gun_position2);
                        laser_line.SetPosition(2, laser_gun_position3);
                        laser_line.SetPosition(3, laser_target_position);
                        if (laser_on && laser_timer > rate_of_fire)
                        {
                            // When charged but short of energy, only the sound flag clears. The
                            // timer keeps growing, so the laser fires on the first frame enough
                            // energy is available.
                            if (energy_use <= GLOBAL_VARS.SHIP_energy && GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range)
                            {
                                GLOBAL_VARS.SHIP_mining_laser_sound = true;
                                fireLaser();
                            }
                            else
                            {
                                GLOBAL_VARS.SHIP_mining_laser_sound = false;
                            }
                        }
                        // The timer resets on each shot, so the beam shows only until
                        // laser_fire_time. The positive offset scrolls the texture the opposite
                        // way to the combat laser.
                        if (laser_timer > laser_fire_time)
                        {
                            laser_line.renderer.enabled = false;
                        }
                        else
                        {
                            float offset;
                            offset = Time.time * 2;
                            laser_line.renderer.material.mainTextureOffset = new Vector2(offset, 0);
                        }
                        if (!laser_on)
                        {
                            // A switched-off slot destroys the instance here only while an
                            // asteroid target is in range. Other cases keep it alive.
                            wipeLaser();
                        }
                    }
                    else
                    {
                        GLOBAL_VARS.SHIP_mining_laser_sound = false;
                        laser_line.renderer.enabled = false;
                    }
                }
            }
            else
            {
                // Player death destroys the laser.
                wipeLaser();
            }
        }
    }

    public virtual void fireLaser()
    {
        laser_timer = 0;
        // Negative energy is clamped to zero before this shot's cost is taken.
        if (GLOBAL_VARS.SHIP_energy < 0)
        {
            GLOBAL_VARS.SHIP_energy = 0;
        }
        laser_line.renderer.enabled = true;
        float miner_strength;
        miner_strength = 0;
        SCRIPT_ship shipScript;
        shipScript = (SCRIPT_ship)GLOBAL_VARS.PLAYER_ship.GetComponent(typeof(SCRIPT_ship));
        SCRIPT_asteroid asteroidScript;
        asteroidScript = (SCRIPT_asteroid)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_asteroid));
        float strength;
        strength = Convert.ToSingle(GLOBAL_VARS.MODULE_strength[module_id]);
        strength += strength * (GLOBAL_VARS.SHIP_buff_mining * 0.010F);
        // Yield example: strength 10 with mining buff 20 becomes 12. A roll of 24 to 27 divided by
        // price 5 × 0.8 = 4 gives 6 to 6.75, and the second buff step (20 × 0.02 = 40%) gives 8.4
        // to 9.45. Dearer asteroids yield fewer units.
        miner_strength = UnityEngine.Random.Range(strength * 2, strength * 2.25f) / (asteroidScript.ASTEROID_price * 0.8f);
        miner_strength += miner_strength * (GLOBAL_VARS.SHIP_buff_mining * 0.020F);
        // One unit per drone plus one more stays reserved, so free space 10 with 2 drones caps the
        // yield at 7.
        if (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 <= miner_strength)
        {
            miner_strength = GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1;
        }
        // When that reserve leaves no room, the else branch switches the slot off and destroys the
        // laser instead of harvesting.
        if (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 > 0)
        {
            GLOBAL_VARS.STATS_Total_mining_shots++;
            GLOBAL_VARS.SHIP_energy -= energy_use;
            GLOBAL_VARS.SHIP_status = "The " + GLOBAL_VARS.MODULE_name[module_id] + " harvests " + miner_strength.ToString() + " " + asteroidScript.ASTEROID_name;
            GLOBAL_VARS.MODULE_last_stat[module_id] = miner_strength;
            // Harvested units are taken off the asteroid's remaining value.
            asteroidScript.ASTEROID_RUvalue = asteroidScript.ASTEROID_RUvalue - miner_strength;
            bool will_stack;
            will_stack = false;
            // A linear search by name runs here. The first matching cargo row gets the quantity
            // added, and no new row is made.
            for (int i = 0; i < GLOBAL_VARS.CARGO_name.length; i++)
            {
                if (object.Equals(asteroidScript.ASTEROID_name, GLOBAL_VARS.CARGO_name[i]))
                {
                    float stacked_qty;
                    stacked_qty = Convert.ToSingle(GLOBAL_VARS.CARGO_qty[i]);
                    GLOBAL_VARS.CARGO_qty[i] = stacked_qty + miner_strength;
                    will_stack = true;
                    break;
                }
            }
            if (will_stack == false)
            {
                // A new row is pushed onto all seven parallel cargo arrays in the same order, so
                // index i refers to one item in each.
                GLOBAL_VARS.CARGO_class.Push("Asteroid");
                GLOBAL_VARS.CARGO_name.Push(asteroidScript.ASTEROID_name);
                GLOBAL_VARS.CARGO_type.Push(asteroidScript.ASTEROID_type);
                GLOBAL_VARS.CARGO_price.Push(asteroidScript.ASTEROID_price);
                GLOBAL_VARS.CARGO_qty.Push(miner_strength);
                GLOBAL_VARS.CARGO_desc.Push(asteroidScript.ASTEROID_desc);
                GLOBAL_VARS.CARGO_sprite.Push(asteroidScript.ASTEROID_sprite);
            }
            GLOBAL_VARS.SHIP_cargo_space_used += miner_strength;
            // Free space is recomputed from the maximum, not decremented, so it stays consistent
            // with the used total.
            GLOBAL_VARS.SHIP_cargo_space_free = GLOBAL_VARS.SHIP_cargo_space_max - GLOBAL_VARS.SHIP_cargo_space_used;
        }
        else
        {
            GLOBAL_VARS.SHIP_status = "No room in cargo";
            GLOBAL_VARS.SHIP_mining_laser_sound = false;
            GLOBAL_VARS.MODULE_state[module_id] = false;
            wipeLaser();
        }
    }

    public virtual void wipeLaser()
    {
        laser_timer = 0;
        GLOBAL_VARS.MODULE_charge[module_id] = laser_timer;
        GLOBAL_VARS.MODULE_prefab_is_live[module_id] = false;
        // Besides resetting the slot's charge and live flag as the combat laser does, this also
        // clears the mining sound flag.
        GLOBAL_VARS.SHIP_mining_laser_sound = false;
        laser_line.renderer.enabled = false;
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
