/*
 * Flies a homing missile toward a target and applies its damage on impact. Start sets the speed
 * and turn rate from the generator's speed modifier and extends the lifetime. Each unpaused Update
 * burns lifetime, adds a random wobble, accelerates and turns toward the target. Within 2 units it
 * deals damage according to the target's tag and explodes through DestroyNow. A missile without a
 * target slows down and takes the global target only when that target is a pirate. Trigger
 * contacts can destroy or slow the missile, and pausing zeroes the velocity of a missile that has
 * a target.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SCRIPT_missile_0 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject small_explosion_1;
    public UnityEngine.GameObject target;
    public float target_distance;
    public float missile_speed;
    public float missile_speed_max;
    public float damage;
    public float damage_ammount;
    public float missile_turn_speed;
    /// <summary>
    /// This base value is read in Start, which adds the damage-based bonus and a random extra.
    /// </summary>
    public float missile_lifespan = 10;
    public float MISSILE_turning_xaxis;
    public float MISSILE_turning_yaxis;
    public UnityEngine.AudioClip sound_launch;
    /// <summary>
    /// Index into GLOBAL_VARS.MODULE_last_stat, where a pirate hit records its damage.
    /// </summary>
    public int player_module_id;

    public virtual void Start()
    {
        audio.clip = sound_launch;
        if (GLOBAL_MUSIC.sound_fx_state){ audio.Play();}
        // With a modifier of 1 the turn rate is 8, the top speed is 16 and the missile launches at
        // 8.
        missile_turn_speed = (8 * GENERATOR.genopt_ship_speed_modifier);
        missile_speed_max = (15 + GENERATOR.genopt_ship_speed_modifier);
        missile_speed = (missile_speed_max / 2);
        // The lifetime grows with damage: damage 80 adds 2, plus a random 0 to 2.
        missile_lifespan += (damage / 40 + UnityEngine.Random.Range(0f, 2f));
    }

    public virtual void Update()
    {
        if (!GLOBAL_VARS.GAME_paused)
        {
            // The lifetime is counted per unpaused frame, so a lifetime of 10 lasts about 500
            // frames.
            missile_lifespan -= 0.02f;
            // Expiry is checked with or without a target, so an untargeted missile runs out too.
            if (missile_lifespan < 0){ DestroyNow();}
            if (target)
            {
                // A roll of 10 or less out of 0 to 100 gives about a 10% chance each frame to pick
                // a new wobble within ±2.7 degrees.
                float wobble_roll = UnityEngine.Random.Range(0f, 100f);
                float turn_offset = 2.7f;
                if (wobble_roll <= 10)
                {
                    MISSILE_turning_xaxis = UnityEngine.Random.Range(-turn_offset, turn_offset);
                    MISSILE_turning_yaxis = UnityEngine.Random.Range(-turn_offset, turn_offset);
                }
                if (MISSILE_turning_xaxis < -turn_offset){ MISSILE_turning_xaxis = -turn_offset;}
                if (MISSILE_turning_yaxis < -turn_offset){ MISSILE_turning_yaxis = -turn_offset;}
                if (MISSILE_turning_xaxis > turn_offset){ MISSILE_turning_xaxis = turn_offset;}
                if (MISSILE_turning_yaxis > turn_offset){ MISSILE_turning_yaxis = turn_offset;}
                // The wobble decays toward zero by 0.001 per frame, so the missile drifts a little
                // between re-rolls.
                if (MISSILE_turning_xaxis < 0)
                {
                    MISSILE_turning_xaxis += 0.001f;
                }
                if (MISSILE_turning_xaxis > 0)
                {
                    MISSILE_turning_xaxis -= 0.001f;
                }
                if (MISSILE_turning_yaxis < 0)
                {
                    MISSILE_turning_yaxis += 0.001f;
                }
                if (MISSILE_turning_yaxis > 0)
                {
                    MISSILE_turning_yaxis -= 0.001f;
                }
                // The wobble is applied as yaw and then pitch, before the turn toward the target
                // below.
                transform.Rotate(0, MISSILE_turning_xaxis, 0);
                transform.Rotate(MISSILE_turning_yaxis, 0, 0);
                missile_speed += 0.1f;
                if (missile_speed > missile_speed_max){ missile_speed = missile_speed_max;}
                // The speed is scaled again by the modifier, so a top speed of 16 with a modifier
                // of 1 gives 16 units per second along the missile's forward direction.
                rigidbody.velocity = (transform.forward * (missile_speed * GENERATOR.genopt_ship_speed_modifier));
                UnityEngine.Quaternion rotation = UnityEngine.Quaternion.LookRotation((target.transform.position - transform.position));
                // Slerp covers deltaTime times the turn rate of the remaining angle per frame,
                // which is about 13% at 60 frames per second with a rate of 8.
                transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, rotation, (UnityEngine.Time.deltaTime * missile_turn_speed));
                target_distance = UnityEngine.Vector3.Distance(transform.position, target.transform.position);
                // Coming within 2 units counts as a hit, and the missile is destroyed after the
                // damage is applied.
                if (target_distance < 2)
                {
                    missile_speed -= 0.15f;
                    // The base hit is a random value between half and all of damage.
                    damage_ammount = UnityEngine.Random.Range((damage / 2), damage);
                    if (target.tag == "PIRATE")
                    {
                        // Pirates take the damage raised by the missile damage buff percentage, so
                        // a buff of 25 means 1.25 times the damage, and the stat is recorded.
                        SCRIPT_pirate_ship pirate_ship = (SCRIPT_pirate_ship)(target.GetComponent(typeof(SCRIPT_pirate_ship)));
                        //Buffs
                        damage_ammount += (damage_ammount * ((GLOBAL_VARS.SHIP_buff_missile_dmg) * 0.01f));
                        //Damage
                        pirate_ship.takeDamage(damage_ammount, "PLAYER");
                        // The stat slot stores the damage as a negative number.
                        GLOBAL_VARS.SHIP_status = ("A Missile strikes the " + pirate_ship.SHIP_name + " for " + (GLOBAL_GUI.roundDecimal(damage_ammount)) + " damage.");
                        //Stats
                        GLOBAL_VARS.MODULE_last_stat[player_module_id] = (damage_ammount * -1);
                    }
                    else
                    {
                        // NPC ships take the unbuffed damage with no status message.
                        if (target.tag == "NPC")
                        {
                            SCRIPT_npc_ship npc_ship = (SCRIPT_npc_ship)(target.GetComponent(typeof(SCRIPT_npc_ship)));
                            npc_ship.takeDamage(damage_ammount);
                        }
                        else
                        {
                            // Any other tag is treated as the player's ship, whose anti-missile
                            // buff cuts the damage by its percentage.
                            SCRIPT_ship ship = (SCRIPT_ship)(target.GetComponent(typeof(SCRIPT_ship)));
                            //Buffs
                            damage_ammount -= (damage_ammount * ((GLOBAL_VARS.SHIP_buff_anti_missile) * 0.01f));
                            // takeDamage returns a coroutine, so it must be started here rather
                            // than called directly.
                            StartCoroutine_Auto(ship.takeDamage(damage_ammount));
                            GLOBAL_VARS.SHIP_status = ("<color='#FF0000ff'>A Missile explodes for " + ((GLOBAL_GUI.roundDecimal(damage_ammount)) + " damage.</color>"));
                        }
                    }
                    DestroyNow();
                }
            }
            else
            {
                // The velocity is only set in the targeted branch, so this slowdown matters only
                // once a target is acquired.
                missile_speed -= 0.01f;
                if (GLOBAL_VARS.TARGET)
                {
                    // Only a global target of type "Pirate" is adopted, so other selections leave
                    // the missile without a target.
                    if (GLOBAL_VARS.TARGET_type == "Pirate")
                    {
                        target = GLOBAL_VARS.TARGET;
                    }
                }
            }
        }
        else
        {
            if (target)
            {
                // Only a missile with a target is frozen, and the next unpaused frame sets its
                // velocity again.
                rigidbody.velocity = new UnityEngine.Vector3(0, 0, 0);
            }
        }
    }

    public virtual void Awake()
    {
    }

    /// <summary>
    /// This runs on every physics step while the missile overlaps a trigger, so a MAGWEB cuts the
    /// speed by 90% each step, which the per-frame acceleration of 0.1 then rebuilds.
    /// </summary>
    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        if (other.gameObject.tag == "EMP")
        {
            DestroyNow();
        }
        if (other.gameObject.tag == "MAGWEB")
        {
            missile_speed *= 0.1f;
        }
        if (other.gameObject.tag == "NUKE")
        {
            DestroyNow();
        }
    }

    public virtual void DestroyNow()
    {
        // The explosion is spawned at the missile's position before the missile is removed.
        UnityEngine.Object.Instantiate(small_explosion_1, gameObject.transform.position, UnityEngine.Quaternion.identity);
        UnityEngine.Object.DestroyObject(gameObject);
    }

    public virtual void Main(){}
}
