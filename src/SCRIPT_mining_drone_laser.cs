/*
 * Steers a mining drone's beam at the globally selected asteroid and turns its shots into cargo.
 * Each frame Update copies the parent drone's laser_on flag and draws the line from the drone to
 * the target. It also advances a frame-counted timer and calls fireLaser once the timer passes the
 * fire interval while cargo has room. fireLaser takes the harvested units off the asteroid's RU
 * value and adds them to the shared GLOBAL_VARS cargo arrays, either in a slot with the same name
 * or as a new row. It destroys the asteroid once the asteroid is nearly empty.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SCRIPT_mining_drone_laser : UnityEngine.MonoBehaviour
{
    public bool laser_on;
    public UnityEngine.Vector3 laser_gun_position;
    public UnityEngine.Vector3 laser_target_position;
    public UnityEngine.LineRenderer laser_line;
    public float rate_of_fire;
    public float laser_timer;
    public float laser_fire_time;
    public float laser_speed_control;

    public SCRIPT_mining_drone_laser(){}

    public virtual void Start()
    {
        laser_timer = 0;
        // With integer arguments Unity's Random.Range excludes the maximum, so this yields 3
        // before the buff is applied.
        rate_of_fire = UnityEngine.Random.Range(3, 4);
        laser_fire_time = 0.95f;
        laser_speed_control = 0.035f;
        // The buff is a percentage cut to the interval: a buff of 20 turns 3 into 3 - 0.6 = 2.4.
        rate_of_fire -= (rate_of_fire * ((GLOBAL_VARS.SHIP_buff_mining_laser_rate) * 0.01f));
    }

    public virtual void Update()
    {
        if (GLOBAL_VARS.TARGET)
        {
            if (GLOBAL_VARS.TARGET.tag == "ASTEROID")
            {
                // Assumes this object is parented to a drone carrying SCRIPT_mining_drone; the
                // beam goes to the target, which the drone copies as its own.
                SCRIPT_mining_drone mining_drone = (SCRIPT_mining_drone)transform.parent.GetComponent(typeof(SCRIPT_mining_drone));
                laser_on = mining_drone.laser_on;
                laser_gun_position = transform.parent.position;
                laser_target_position = GLOBAL_VARS.TARGET.transform.position;
                laser_line.SetPosition(0, laser_gun_position);
                laser_line.SetPosition(1, laser_target_position);
                if (!GLOBAL_VARS.GAME_paused)
                {
                    // The timer grows by laser_speed_control per unpaused frame, not per second,
                    // so with 0.035 and an interval of 3 a shot comes after about 86 frames.
                    if (laser_on && laser_timer > rate_of_fire)
                    {
                        // One cargo unit per drone plus one more is held back, so 10 free with 3
                        // drones leaves 6 usable.
                        if (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 > 0)
                        {
                            fireLaser();
                        }
                        else
                        {
                            laser_on = false;
                        }
                    }
                    // After a shot resets the timer, the beam stays visible with a scrolling
                    // texture while the timer is at most 0.95, which is about 28 frames at 0.035
                    // per frame.
                    if (laser_timer <= laser_fire_time)
                    {
                        float offsetting_tex = UnityEngine.Time.time * -5;
                        laser_line.renderer.material.mainTextureOffset = new UnityEngine.Vector2(offsetting_tex, 0);
                    }
                    else
                    {
                        laser_line.renderer.enabled = false;
                    }
                    laser_timer += laser_speed_control;
                    // With the drone's laser off the timer restarts at zero, so the next shot
                    // waits a full interval.
                    if (!laser_on)
                    {
                        laser_timer = 0;
                        laser_line.renderer.enabled = false;
                    }
                }
            }
            else
            {
                laser_on = false;
                laser_line.renderer.enabled = false;
            }
        }
        else
        {
            laser_on = false;
            laser_line.renderer.enabled = false;
        }
    }

    public virtual void fireLaser()
    {
        // Resetting here restarts both the visible-beam window and the wait for the next shot.
        laser_timer = 0;
        laser_line.renderer.enabled = true;
        float amount = 0;
        SCRIPT_asteroid asteroid_target = (SCRIPT_asteroid)GLOBAL_VARS.TARGET.GetComponent(typeof(SCRIPT_asteroid));
        float amount_max = 8;
        // Yield falls as price rises: price 5 gives 8 / 4 = 2 units. A price of 0 gives infinity,
        // which the cap below replaces with the usable space.
        amount = (amount_max / (asteroid_target.ASTEROID_price * 0.8f));
        if (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 <= amount)
        {
            amount = (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1);
        }
        // With no usable space nothing goes into cargo, but the depletion check below still runs.
        if (GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 > 0)
        {
            GLOBAL_VARS.SHIP_status = ("The Mining Drone harvests " + amount.ToString() + " " + asteroid_target.ASTEROID_name);
            asteroid_target.ASTEROID_RUvalue = (asteroid_target.ASTEROID_RUvalue - amount);
            bool found = false;
            int _slot = 0;
            // The CARGO arrays are parallel, so one index refers to the same item in each of them.
            int _slot_limit = GLOBAL_VARS.CARGO_name.length;
            while (_slot < _slot_limit)
            {
                // Items are matched by name alone, and the first matching slot takes the whole
                // amount.
                if (RuntimeServices.EqualityOperator(asteroid_target.ASTEROID_name, GLOBAL_VARS.CARGO_name[_slot]))
                {
                    float qty = RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[_slot]);
                    GLOBAL_VARS.CARGO_qty[_slot] = qty + amount;
                    found = true;
                    break;
                }
                ++_slot;
            }
            // A new item is pushed onto every parallel array so their indices stay aligned.
            if (!found)
            {
                GLOBAL_VARS.CARGO_class.Push("Asteroid");
                GLOBAL_VARS.CARGO_name.Push(asteroid_target.ASTEROID_name);
                GLOBAL_VARS.CARGO_type.Push(asteroid_target.ASTEROID_type);
                GLOBAL_VARS.CARGO_price.Push(asteroid_target.ASTEROID_price);
                GLOBAL_VARS.CARGO_qty.Push(amount);
                GLOBAL_VARS.CARGO_desc.Push(asteroid_target.ASTEROID_desc);
                GLOBAL_VARS.CARGO_sprite.Push(asteroid_target.ASTEROID_sprite);
            }
            GLOBAL_VARS.SHIP_cargo_space_used += amount;
            // The free space is recomputed from max and used rather than decremented.
            GLOBAL_VARS.SHIP_cargo_space_free = (GLOBAL_VARS.SHIP_cargo_space_max - GLOBAL_VARS.SHIP_cargo_space_used);
        }
        else
        {
            GLOBAL_VARS.SHIP_status = "No room in cargo";
        }
        // A remainder of 0.025 or less counts as empty, so the asteroid is removed, the ship stops
        // and the mining sound flag clears.
        if (asteroid_target.ASTEROID_RUvalue <= 0.025f)
        {
            //Destroy asteroid
            UnityEngine.Object.Destroy(GLOBAL_VARS.TARGET);
            GLOBAL_VARS.SHIP_status = "Asteroid Destroyed";
            GLOBAL_VARS.SHIP_set_speed = 0;
            GLOBAL_VARS.SHIP_mining_laser_sound = false;
            GLOBAL_VARS.STATS_Total_rocks_mined++;
        }
    }

    public virtual void Main(){}
}
