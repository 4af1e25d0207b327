/*
 * Runs each frame after updates, but only while the "game" level is loaded and neither paused nor
 * in galaxy editing. It recounts tagged pirates, drones and NPCs and advances GAME_time. It then
 * checks a set of timers stored on GLOBAL_VARS to pace jobs, price changes, NPC top-ups, pirate
 * waves, boss spawns and deadspace events, handing the spawning itself to GENERATOR. When a timer
 * fires, it is reset to GAME_time plus a random delay. Pop-ups are queued by pushing a title, a
 * description and a sprite id onto three parallel collections together.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

public partial class GLOBAL_VARS : MonoBehaviour
{
    public virtual void LateUpdate()
    {
        if (!GAME_paused && !WINDOW_galaxy_edit && Application.loadedLevelName == "game")
        {
            // Counts come from live tagged objects each frame, so they already reflect anything
            // destroyed since the last frame.
            GameObject[] pirates = GameObject.FindGameObjectsWithTag("PIRATE");
            GameObject[] drones = GameObject.FindGameObjectsWithTag("DRONE");
            GameObject[] npcs = GameObject.FindGameObjectsWithTag("NPC");
            GAME_pirates_on_map = pirates.Length;
            GAME_npc_on_map = npcs.Length;
            SHIP_drone_count = drones.Length;
            GAME_time += Time.deltaTime;
            // Peace holds during the first 300 seconds of a tutorial game, or at any time while
            // cloaked.
            if ((GAME_time < 300f && PLAYER_tutorial) || SHIP_cloaked)
            {
                PLAYER_peace = true;
            }
            else
            {
                PLAYER_peace = false;
            }
            // Besides the timer, a job name shorter than eight characters forces a new job once
            // five seconds have passed.
            if (GAME_job_timer <= GAME_time || (JOB_name.length < 8 && GAME_time > 5f))
            {
                GAME_job_timer = GAME_time + UnityEngine.Random.Range(100, 200 * GENERATOR.genopt_game_price_speed);
                GENERATOR.makeJob();
            }
            if (GAME_price_timer <= GAME_time)
            {
                GAME_price_timer = GAME_time + UnityEngine.Random.Range(90, 100 * GENERATOR.genopt_game_price_speed);
                GENERATOR.adjustPrices();
                // The NPC top-up is checked only on price ticks, so it runs at most once per price
                // interval rather than every frame.
                if (GAME_npc_on_map < 2)
                {
                    GENERATOR.makeNpc(1);
                }
            }
            // Regular pirate waves are suppressed while a boss is on the map. The wave size is an
            // int draw with an exclusive maximum: with genopt_pirate_count 2 it gives 1 to 3
            // pirates.
            if (GAME_pirate_timer <= GAME_time && !GAME_boss_on_map)
            {
                GAME_pirate_timer = GAME_time + UnityEngine.Random.Range(400, 401 * GENERATOR.genopt_pirate_spawn_rate);
                int level = GENERATOR.systemLevel(PLAYER_map_id);
                int count = UnityEngine.Random.Range(1, 2 * GENERATOR.genopt_pirate_count);
                GENERATOR.makePirate(count, level, new Vector3(UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200)));
            }
            // This needs 20 seconds of play and an empty map of pirates. It also needs either the
            // commander stat to equal the current map id or the respawn option to be 1. Setting
            // GAME_boss_on_map keeps it from firing again until that flag is cleared.
            if (GAME_time > 20f && GAME_pirates_on_map <= 0 && !GAME_boss_on_map && (STATS_Highest_boss_commander_destroyed == PLAYER_map_id || GENERATOR.genopt_pirate_respawn == 1))
            {
                Vector3 spawnPosition = new Vector3(UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200));
                int bossLevel = GENERATOR.systemLevel(PLAYER_map_id);
                // The escort count grows with the map id, for example map id 3 gives 2 to 6
                // escorts.
                int escortCount = UnityEngine.Random.Range(2, 4 + PLAYER_map_id);
                // The count is zeroed at once, so later checks in this frame see no pirates; the
                // real count is taken again next frame.
                GAME_pirates_on_map = 0;
                GENERATOR.makePirate(escortCount, bossLevel, spawnPosition);
                this.StartCoroutine(GENERATOR.makeBoss(string.Empty, bossLevel, spawnPosition));
                SHIP_status = "Pirate Officer has entered this sector.";
                GAME_boss_on_map = true;
            }
            // Because the branch above sets GAME_boss_on_map first, at most one boss spawn can
            // happen per frame. This commander wave uses fixed levels, 13 for the escorts and 16
            // for the boss.
            if (GAME_time > 20f && STATS_Highest_boss_commander_destroyed == GENERATOR.number_of_systems && !GAME_boss_on_map)
            {
                Vector3 position = new Vector3(UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200), UnityEngine.Random.Range(-200, 200));
                int commanderEscortCount = UnityEngine.Random.Range(2, 4 + PLAYER_map_id);
                GAME_pirates_on_map = 0;
                GENERATOR.makePirate(commanderEscortCount, 13, position);
                this.StartCoroutine(GENERATOR.makeBoss("Astrox Commander", 16, position));
                SHIP_status = "A Pirate Commander has entered this sector.";
                GAME_boss_on_map = true;
            }
            if (PLAYER_ship != null)
            {
                // Deadspace is anything outside the cube from -800 to 800 on every axis, so one
                // axis past that limit is enough.
                if (PLAYER_ship.transform.position.x > 800f || PLAYER_ship.transform.position.x < -800f || PLAYER_ship.transform.position.y > 800f || PLAYER_ship.transform.position.y < -800f || PLAYER_ship.transform.position.z > 800f || PLAYER_ship.transform.position.z < -800f)
                {
                    GAME_player_in_deadspace = true;
                    float distanceFromLastEvent = Vector3.Distance(PLAYER_ship.transform.position, GAME_last_deadspace_xyz);
                    // An event needs more than 120 seconds of play, an expired deadspace timer,
                    // and more than 600 units of distance from the last event's position. That
                    // spacing stops events from repeating in the same spot.
                    if (GAME_time > 120f && GAME_deadspace_timer <= GAME_time && distanceFromLastEvent > 600f)
                    {
                        GAME_last_deadspace_xyz = PLAYER_ship.transform.position;
                        GAME_deadspace_timer = GAME_time + UnityEngine.Random.Range(60, 120);
                        // The roll is 1 to 99, so the bands below split it into 49 values for an
                        // ambush, 15 for asteroids, and 10 each for an NPC, a hideout and crates.
                        // The rogue commander gets the remaining 5.
                        int roll = UnityEngine.Random.Range(1, 100);
                        // The event point lies within -400 to 399 units of the ship on each axis.
                        float x = PLAYER_ship.transform.position.x + UnityEngine.Random.Range(-400, 400);
                        float y = PLAYER_ship.transform.position.y + UnityEngine.Random.Range(-400, 400);
                        Vector3 shipPosition = PLAYER_ship.transform.position;
                        Vector3 eventPosition = new Vector3(x, y, shipPosition.z + UnityEngine.Random.Range(-400, 400));
                        int eventLevel = 0;
                        int rogueEscortCount;
                        if (roll >= 0 && roll < 50)
                        {
                            eventLevel = GENERATOR.systemLevel(PLAYER_map_id);
                            int ambushCount = UnityEngine.Random.Range(1, 3 * GENERATOR.genopt_pirate_count);
                            GENERATOR.makePirate(ambushCount, eventLevel, eventPosition);
                        }
                        if (roll >= 50 && roll < 65)
                        {
                            GENERATOR.makeAsteroids(UnityEngine.Random.Range(1, 10), 6, eventPosition, 100);
                            PU_pop_up_box_title.Push("Valuable Asteroids Detected!");
                            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Your ship has stumbled upon some drifting deadspace asteroids. It is highly recommended that you fill you cargo bay with these resources. If you can, that is.</size></color>");
                            PU_pop_up_box_sprite.Push(215);
                        }
                        if (roll >= 65 && roll < 75)
                        {
                            GENERATOR.makeNpc(UnityEngine.Random.Range(1, 3));
                            PU_pop_up_box_title.Push("Non-Agressive Ship Detected!");
                            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You sensors have picked up a signal from a nearby traveler. It is important to work together with those who travel the same path as yourself. It is often, the destination you seek, is also the same.</size></color>");
                            PU_pop_up_box_sprite.Push(216);
                        }
                        if (roll >= 75 && roll < 85)
                        {
                            GENERATOR.makeSpecial(PLAYER_map_id, 11, eventPosition);
                            PU_pop_up_box_title.Push("Pirate Hideout Discovered!");
                            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Pirate Hideouts can be very dangerous to any unskilled pilot. Be sure you are prepared for a fight before appraoching this hideout. They can produce very skilled pirates with very big ships.</size></color>");
                            PU_pop_up_box_sprite.Push(217);
                            eventLevel = GENERATOR.systemLevel(PLAYER_map_id);
                            int hideoutCount = UnityEngine.Random.Range(1, 3 * GENERATOR.genopt_pirate_count);
                            GENERATOR.makePirate(hideoutCount, eventLevel, eventPosition);
                        }
                        if (roll >= 85 && roll < 90)
                        {
                            this.StartCoroutine(GENERATOR.makeBoss("Rogue Commander", 16, eventPosition));
                            eventLevel = GENERATOR.systemLevel(PLAYER_map_id);
                            rogueEscortCount = UnityEngine.Random.Range(1, 3 * GENERATOR.genopt_pirate_count);
                            GENERATOR.makePirate(rogueEscortCount, eventLevel, eventPosition);
                        }
                        if (roll >= 90 && roll < 100)
                        {
                            // Between 3 and 9 crates are scattered within about 20 units of the
                            // event point on each axis.
                            int crateCount = UnityEngine.Random.Range(3, 10);
                            for (int i = 0; i < crateCount; i++)
                            {
                                GENERATOR.makeSpecial(PLAYER_map_id, 2, new Vector3(eventPosition.x + UnityEngine.Random.Range(-20, 20), eventPosition.y + UnityEngine.Random.Range(-20, 20), eventPosition.z + UnityEngine.Random.Range(-20, 20)));
                            }
                            PU_pop_up_box_title.Push("Abandoned Crates Found!");
                            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Looks like who ever left these crates behind, left in a hurry. Most of the time, it is just junk... but you never know unless you check.</size></color>");
                            PU_pop_up_box_sprite.Push(85);
                        }
                    }
                }
                else
                {
                    GAME_player_in_deadspace = false;
                }
            }
            // Achievements are not checked for a player named "cheater".
            if (PLAYER_name != "cheater")
            {
                checkAchievements();
            }
            if (SHIP_status_log != null)
            {
                // The index must be above zero, so nothing is logged until the log holds at least
                // two entries.
                int index = SHIP_status_log.length - 1;
                // The status is compared with the newest log entry, so a status that stays set
                // across many frames is logged only once.
                if (index > 0 && !string.IsNullOrEmpty(SHIP_status) && !RuntimeServices.EqualityOperator(SHIP_status, SHIP_status_log[index]))
                {
                    AddShipStatusLog(SHIP_status);
                }
            }
        }
    }
}
