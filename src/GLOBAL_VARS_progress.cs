/*
 * Tracks the player's medals and wins, level-ups, bounties, score and a capped status log, all as
 * static methods over shared GLOBAL_VARS fields. checkAchievements reads the dash-separated flag
 * string STATS_achievements and flips "0" flags to "1" when the related STATS_ counters pass their
 * thresholds. For each award it queues a popup and, for most awards, reports a key through
 * KONG_API.send, then writes the string back. A popup is queued by pushing a title, a description
 * and a sprite number onto PU_pop_up_box_title, PU_pop_up_box_desc and PU_pop_up_box_sprite
 * together, as npcChat and checkPlayerLevel also do. calculateScore turns the same counters into
 * STATS_Highscore, and getBounty feeds the credit counter that the credit medals test.
 */
using UnityEngine;

public partial class GLOBAL_VARS : MonoBehaviour {

    /// <summary>
    /// Every check runs on each call, but a medal fires only while its flag is "0", so calling this
    /// often repeats nothing already awarded. Indexes 0 to 25 are read, so the split string must
    /// hold at least 26 fields. Checks run in index order on one array, so a flag set earlier in a
    /// call already counts for later checks in the same call.
    /// </summary>
    public static void checkAchievements()
    {
        // StringSplitOptions.None keeps empty fields, so each position stays tied to its medal
        // index even when a field is blank; for example "1-0-0-..." gives achieve[0] == "1" and
        // achieve[1] == "0".
        string[] achieve = STATS_achievements.Split(new string[] { "-" }, System.StringSplitOptions.None);

        // Set by any award in this call; only then is STATS_achievements rebuilt and
        // STATS_Total_badges recounted.
        bool aw = false;

        // A PLAYER_plot of 44 or more counts as a finished tutorial. This medal sends two KONG_API
        // keys, and index 17 below sends the same badge key again under its own flag.
        if (achieve[ 0 ] == "0" && PLAYER_plot >= 44) {aw = true; achieve[0] = "1"; PU_pop_up_box_title.Push("Medal Awarded! Tutorial Completed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>I may not be a perfect instructor, but finishing the tutorial will definitely help you better understand the mechanics involved here. Good luck out there.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_0_tutorial", 1);
                       KONG_API.send("BADGE_EASY_tutorial", 1);
                       }

        // A test of greater than zero means at least one rock; index 2 applies the same rule to
        // pirates.
        if (achieve[ 1 ] == "0" && STATS_Total_rocks_mined > 0){aw = true; achieve[1] = "1"; PU_pop_up_box_title.Push("Medal Awarded! First Rock Mined."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_1_first_rock_mined", 1);
                       }
        if (achieve[ 2 ] == "0" && STATS_Total_pirates_killed > 0){aw = true; achieve[2] = "1"; PU_pop_up_box_title.Push("Medal Awarded! First Pirate Killed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_2_first_pirate_killed", 1);
                       }
        // The comparison is strict, so this medal needs 101 rocks and index 4 needs 101 pirates,
        // while the credit and shot medals below use greater-or-equal.
        if (achieve[ 3 ] == "0" && STATS_Total_rocks_mined > 100) {aw = true; achieve[3] = "1"; PU_pop_up_box_title.Push("Medal Awarded! x100 Rocks Mined."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                      KONG_API.send("ACHIEVEMENT_3_100_rocks_mined", 1);
                      }
        if (achieve[ 4 ] == "0" && STATS_Total_pirates_killed > 100){aw = true; achieve[4] = "1"; PU_pop_up_box_title.Push("Medal Awarded! x100  Pirates Killed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                      KONG_API.send("ACHIEVEMENT_4_100_pirate_killed", 1);
                      }
        if (achieve[ 5 ] == "0" && STATS_Total_credits_earned >= 50000) {aw = true; achieve[5] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 50,000 Credits Earned."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_5_50k_credits", 1);
                       }
        if (achieve[ 6 ] == "0" && TMP_carrier_purchased == true) { aw = true; achieve[6] = "1"; PU_pop_up_box_title.Push("Medal Awarded! Carrier Purchased."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_6_carrier_purchased", 1);
                       }
        if (achieve[ 7 ] == "0" && STATS_Total_missiles_fired >= 1000) { aw = true; achieve[7] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 1000 Missiles Fired."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_7_1k_missiles", 1);
                       }
        if (achieve[ 8 ] == "0" && STATS_Total_laser_shots >= 5000) { aw = true; achieve[8] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 5000 Laser Fired."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_8_5k_lasers", 1);
                       }
        if (achieve[ 9 ] == "0" && STATS_Total_projectile_shots >= 5000) { aw = true; achieve[9] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 5000 Projectiles Fired."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_9_5k_projectiles", 1);
                       }
        if (achieve[ 10 ] == "0" && STATS_Total_mining_shots >= 10000) { aw = true; achieve[10] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 10000 Mining Lasers Fired."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_10_10k_mining_lasers", 1);

                       }
        if (achieve[ 11 ] == "0" && STATS_Total_commanders_destroyed >= 10) { aw = true; achieve[11] = "1"; PU_pop_up_box_title.Push("Medal Awarded! 10 Officers Destroyed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_11_10_bosses_killed", 1);
                       }
        // Both counters must pass in the same call: at least 100000 mining shots and at least 1000
        // rocks.
        if (achieve[ 12 ] == "0" && STATS_Total_mining_shots >= 100000 && STATS_Total_rocks_mined >= 1000) { aw = true; achieve[12] =  "1"; PU_pop_up_box_title.Push("Medal Awarded! Super Miner."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_12_super_miner", 1);
                       }
        if (achieve[ 13 ] == "0" && STATS_Total_credits_earned >= 500000){ aw = true; achieve[13] =  "1"; PU_pop_up_box_title.Push("Medal Awarded! 500,000 Credits Earned."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_13_500k_credits", 1);
                       }
        if (achieve[ 14  ] == "0" && STATS_Total_pirates_killed > 1000){ aw = true; achieve[14] =  "1"; PU_pop_up_box_title.Push("Medal Awarded! x1000  Pirates Killed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have done well serving the Astrox Corporation. For your exemplary duty, in service of your debt, accept the award as a token of our continued commitment towards your financial rehabilitation.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       KONG_API.send("ACHIEVEMENT_14_1000_pirate_killed", 1);
                       }
        // The comparison is strict: with GENERATOR.number_of_systems at 10,
        // STATS_Highest_boss_commander_destroyed must reach 11. Besides the medal, this turns
        // PLAYER_tutorial off.
        if (achieve[ 15 ] == "0" && STATS_Highest_boss_commander_destroyed > GENERATOR.number_of_systems){ aw = true; achieve[15] =  "1"; PU_pop_up_box_title.Push("Medal Awarded! Final Officer Killed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have destroyed the Astrox Commander! Amidst the wreckage, you recover the Access Key to the Oasis system. Congratulations, This Astrox System is once again a safe place for all inmates and scoundrel alike.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       PLAYER_tutorial = false;
                       KONG_API.send("ACHIEVEMENT_15_final_boss_killed", 1);
                       }

        // The win for the "Destroy" mode needs flag 15 as well, which may have been set a few
        // lines up in this same call. It also needs a total commander count of at least the number
        // of systems. A win bumps STATS_tours_completed, which index 20 tests.
        if (achieve[ 16 ] == "0" && achieve[ 15 ] == "1" && STATS_Total_commanders_destroyed >= GENERATOR.number_of_systems && GENERATOR.genopt_game_win == "Destroy"){ aw = true; achieve[16] =  "1"; PU_pop_up_box_title.Push("You have WON!."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have completed the objectives outlined by your financial rehab sentence. By opening your options and creating a new galaxy, You can continue playing on with all the goodies you have earned.</size></color>"); PU_pop_up_box_sprite.Push(127);
                       PLAYER_tutorial = false;
                       STATS_tours_completed ++;
                       KONG_API.send("ACHIEVEMENT_16_final_wingame", 1);
                       }

        // The "Earn" mode picks its goal from genopt_game_win_b and its target from
        // genopt_game_win_a. The inner tests compare genopt_game_win_b with four different
        // strings, so at most one of them can match. Because genopt_game_win cannot be both
        // "Destroy" and "Earn", flag 16 is set by only one of the two modes.
        if (achieve[ 16 ] == "0" && GENERATOR.genopt_game_win == "Earn")
           {
            // The goal is tested against lifetime STATS_Total_credits_earned, not the spendable
            // PLAYER_credits, so spending credits does not undo progress toward it.
            if (GENERATOR.genopt_game_win_b == "Credits" &&STATS_Total_credits_earned >= GENERATOR.genopt_game_win_a )
                {
                  aw = true;
                  achieve[16] =  "1";
                  PU_pop_up_box_title.Push("Your Debt has been paid!.");
                  PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Watching those last few credits tick by was almost surreal. All this hard work has finally earned you a ticket to the next system.</size></color>");
                  PU_pop_up_box_sprite.Push(127);
                  PLAYER_tutorial = false;
                  STATS_tours_completed ++;
                  KONG_API.send("ACHIEVEMENT_16_final_wingame", 1);
                  }

           // The kill, boss-kill and rock goals below repeat the credit block with their own
           // counters, and each puts the target count into the popup title. For example, a target
           // of 200 gives "You killed 200 Pirate Ships!".
           if (GENERATOR.genopt_game_win_b == "Kills" && STATS_Total_pirates_killed >= GENERATOR.genopt_game_win_a )
                {
                  aw = true;
                  achieve[16] =  "1";
                  PU_pop_up_box_title.Push("You killed " + GENERATOR.genopt_game_win_a + " Pirate Ships!");
                  PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>It was only a matter of time before those pirate scum fell victim to your superb combat skills. I guess those fancy weapons helped a little.</size></color>");
                  PU_pop_up_box_sprite.Push(127);
                  PLAYER_tutorial = false;
                  STATS_tours_completed ++;
                  KONG_API.send("ACHIEVEMENT_16_final_wingame", 1);
                  }

           if (GENERATOR.genopt_game_win_b == "Boss Kills" && STATS_Total_commanders_destroyed >= GENERATOR.genopt_game_win_a )
                {
                  aw = true;
                  achieve[16] =  "1";
                  PU_pop_up_box_title.Push("You killed " + GENERATOR.genopt_game_win_a + " Pirate Officers!");
                  PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Only a true space ninja can pull that one off without a scratch. Well done, you are a true master of combat.</size></color>");
                  PU_pop_up_box_sprite.Push(127);
                  PLAYER_tutorial = false;
                  STATS_tours_completed ++;
                  KONG_API.send("ACHIEVEMENT_16_final_wingame", 1);
                  }

           if (GENERATOR.genopt_game_win_b == "Rocks Mined" && STATS_Total_rocks_mined >= GENERATOR.genopt_game_win_a )
                {
                  aw = true;
                  achieve[16] =  "1";
                  PU_pop_up_box_title.Push("You Mined " + GENERATOR.genopt_game_win_a + " Asteroids!");
                  PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>One must wonder, all those countless hours of mining in the quite darkness of space. Surely you entertained yourself once or twice.</size></color>");
                  PU_pop_up_box_sprite.Push(127);
                  PLAYER_tutorial = false;
                  STATS_tours_completed ++;
                  KONG_API.send("ACHIEVEMENT_16_final_wingame", 1);
                  }
           }

        // Flags 17 to 19 can only be set inside this block, so when VALID_KONG_DISTRO is 1 or
        // difficulty_rating is not above zero they stay "0" and add nothing to the badge count.
        if (TITLE_SCREEN.VALID_KONG_DISTRO != 1 && TITLE_SCREEN.difficulty_rating > 0)
        {
            // These popups use sprite 189 instead of the 127 used by the medals.
            if (achieve[17] == "0" && PLAYER_plot >= 44  ){ aw = true;  achieve[17] =  "1"; PU_pop_up_box_title.Push("Kongregate Badge Awarded! Tutorial Complete."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Well done! You have earned a special badge for your Kongregate account. It may take a moment for the Kongregate servers to update your account with this new badge. </size></color>"); PU_pop_up_box_sprite.Push(189);
                          KONG_API.send("BADGE_EASY_tutorial", 1);
                         }
            if (achieve[18] == "0" && STATS_Total_credits_earned  >= 25000  ) { aw = true;  achieve[18] =  "1"; PU_pop_up_box_title.Push("Kongregate Badge Awarded! 25k Credits Earned."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Well done! You have earned a special badge for your Kongregate account. It may take a moment for the Kongregate servers to update your account with this new badge. </size></color>"); PU_pop_up_box_sprite.Push(189);
                           KONG_API.send("BADGE_MEDIUM_credits_25k", 1);
                          }
            // Both the total and the highest commander counters must be at least 5.
            if (achieve[19] == "0" && STATS_Total_commanders_destroyed >= 5 && STATS_Highest_boss_commander_destroyed >= 5) { aw = true;  achieve[19] =  "1"; PU_pop_up_box_title.Push("Kongregate Badge Awarded! 5 Officers killed."); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Well done! You have earned a special badge for your Kongregate account. It may take a moment for the Kongregate servers to update your account with this new badge. </size></color>"); PU_pop_up_box_sprite.Push(189);
                           KONG_API.send("BADGE_HARD_kill_5", 1);
                          }
        }

       // Flag 20 also needs flag 16 to be "1", so it can fire in the same call as a win, since
       // every winning branch sets flag 16 and bumps STATS_tours_completed first. This and the
       // medals up to index 25 send nothing through KONG_API.
       if (achieve[20] == "0" && STATS_tours_completed > 0 && achieve[16] == "1") { aw = true;  achieve[20] =  "1"; PU_pop_up_box_title.Push("Completed Tour of Duty"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have earned a special medal for completing a tour of duty in the Astrox system. May all your future endeavours be as successful as your last! </size></color>"); PU_pop_up_box_sprite.Push(127); }
       // 86400 is 24 × 3600, which matches the 24 hours named in the title when GAME_time counts
       // seconds.
       if (achieve[21] == "0" && GAME_time > 86400) { aw = true;  achieve[21] =  "1"; PU_pop_up_box_title.Push("Served 24 Hour Sentence"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have successfully served over 24 hours in the Astrox system. Congratulations, at $5 an hour, you get $120 bucks! </size></color>"); PU_pop_up_box_sprite.Push(127); }
       if (achieve[22] == "0" &&  STATS_Total_commanders_destroyed >= 500) { aw = true;  achieve[22] =  "1"; PU_pop_up_box_title.Push("Officer Assassin"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>You have successfully killed over 500 pirate officers. This is quite an incredible feat, accept this medal as a token of appreciation. </size></color>"); PU_pop_up_box_sprite.Push(127); }
       if (achieve[23] == "0" &&  STATS_Total_dens_destroyed >= 50) { aw = true;  achieve[23] =  "1"; PU_pop_up_box_title.Push("50 Hideouts Destroyed"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>With countless raids against the pirate strongholds, you have somehow managed to single handedly take down over 50 of these rat infested hideouts. well done! </size></color>"); PU_pop_up_box_sprite.Push(127); }
       if (achieve[24] == "0" &&  STATS_Total_jobs_completed >= 500) { aw = true;  achieve[24] =  "1"; PU_pop_up_box_title.Push("500 Jobs Completed"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Your tireless efforts have not gone unnoticed. Accept this medal as a token of our gratitude towards your undying commitment to the CoFed shareholders. </size></color>"); PU_pop_up_box_sprite.Push(127); }
       if (achieve[25] == "0" &&  STATS_Total_credits_earned >= 1000000000) { aw = true;  achieve[25] =  "1"; PU_pop_up_box_title.Push("1 Billion credits earned"); PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Your hard work has caught the eye of some very interested investors. They have graciously purchased your contract in order to maximize profits from your labor. </size></color>"); PU_pop_up_box_sprite.Push(127); }


       if (aw)
           {
            // Only fields 0 to 25 are written back, joined with "-". Any fields past index 25 in
            // the old string are dropped here.
            STATS_achievements = achieve[ 0 ] + "-" + achieve[ 1 ] + "-" + achieve[ 2 ] + "-" + achieve[ 3 ] + "-" + achieve[ 4 ]
                                 + "-" + achieve[ 5 ] + "-" + achieve[ 6 ] + "-" + achieve[ 7 ] + "-" + achieve[ 8 ] + "-" + achieve[ 9 ]
                                 + "-" + achieve[ 10 ] + "-" + achieve[ 11 ] + "-" + achieve[ 12 ] + "-" + achieve[ 13 ] + "-" + achieve[ 14 ]
                                 + "-" + achieve[ 15 ] + "-" + achieve[ 16 ] + "-" + achieve[ 17 ] + "-" + achieve[ 18 ] + "-" + achieve[ 19 ]
                                 + "-" + achieve[ 20 ] + "-" + achieve[ 21 ] + "-" + achieve[ 22 ] + "-" + achieve[ 23 ] + "-" + achieve[ 24 ]  + "-" + achieve[ 25 ];
            // The badge total is rebuilt from scratch by counting "1" flags rather than adding new
            // awards, so it cannot drift from the flag string. The loop runs over the whole split
            // array, so any fields past 25 are counted too.
            STATS_Total_badges = 0;
            for (int i=0 ; i < achieve.Length ; i++){ if (achieve[i] == "1"){ STATS_Total_badges ++; } }
            }
    }

    /// <summary>
    /// Shows a random line from GENERATOR.npc_chat as a popup titled with the NPC's name and drawn
    /// with the given sprite.
    /// </summary>
    public static void npcChat(string npc_name, int npc_sprite)
           {
             // Random.Range with ints excludes its upper bound, so the index goes up to length-1
             // and any chat line can be picked. An empty array yields 0, and indexing it then
             // throws.
             int m = Random.Range(0,GENERATOR.npc_chat.length);

             PU_pop_up_box_title.Push( npc_name );
             PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>" + GENERATOR.npc_chat[m] + "</size></color>" );
             PU_pop_up_box_sprite.Push (npc_sprite);
             if (m >= 18 && m <= 42){ updateRecipes(m); }

           }

    /// <summary>
    /// Appends a status entry and keeps only the newest 20 entries.
    /// </summary>
    public static void AddShipStatusLog(string entry)
           {
            SHIP_status_log.Push(entry);
            // One push adds one entry, so one removal from the front is enough. For example, a
            // 21st entry makes the length 21, and RemoveAt(0) drops the oldest to return to 20.
            if (SHIP_status_log.length > 20)
                {
                 SHIP_status_log.RemoveAt(0);
                }
           }


    /// <summary>
    /// Sums weighted lifetime counters into a float, scales the sum by difficulty and stores the
    /// result as the high score. Worked example: 20 rocks give 200, 4 pirates give 100, 1000
    /// credits earned give 100, so the sum is 400; a GAME_difficulty of 50 then gives 200.
    /// </summary>
    public static int calculateScore()
    {
         float score = 0;

         score += STATS_Total_rocks_mined * 10;
         score += STATS_Total_pirates_killed * 25;
         // Credits and mining shots are weighted at a tenth each, so they only move the score in
         // tens. Shots, missiles and crates count one point apiece.
         score += STATS_Total_credits_earned * 0.1f;
         score += STATS_Highest_boss_commander_destroyed * 50;
         score += STATS_Total_badges * 100;
         score += STATS_Total_missiles_fired;
         score += STATS_Total_laser_shots;
         score += STATS_Total_projectile_shots;
         score += STATS_Total_mining_shots * 0.1f;
         score += STATS_Total_commanders_destroyed * 25;
         score += STATS_Total_dens_destroyed * 1000;
         score += STATS_Highest_den_destroyed * 100;
         score += STATS_tours_completed * 10000;
         score += STATS_Total_jobs_completed * 15;
         score += STATS_npcs_helped * 20;
         score += STATS_npcs_recruited * 50;
         score += STATS_crates_recovered;
         // GAME_difficulty acts as a percentage: 100 leaves the score unchanged, 150 multiplies it
         // by 1.5 and 0 drops it to zero.
         score *= GAME_difficulty * 0.01f;

        // The negated comparison also turns NaN into 0, which a plain "score < 0" would miss.
        if (!(score >0)) score = 0;

        // The int cast truncates toward zero, so 199.9 becomes 199. STATS_Highscore is overwritten
        // with the current value on every call, not kept as a maximum of past values.
        STATS_Highscore = (int)score;
        return (int)score;
    }

    /// <summary>
    /// Pays the bounty for a destroyed pirate or den: 100 credits and 50 more a level, and a dog
    /// tag that the hunting jobs ask for.
    /// </summary>
    public static void getBounty(string name, int level)
    {
        // Mathf.Max keeps the floor at 100 credits for level zero or below. For example, level 3
        // pays 250, and level -5 would give -150, which is raised to 100.
        int bounty = Mathf.Max(100, 100 + level * 50);
        PLAYER_credits += bounty;
        STATS_Total_credits_earned += bounty;
        STATS_ship_kill_dogtags++;
        // The "C0" format writes the bounty as currency with no decimals, using the current
        // culture's currency symbol.
        SHIP_status = name + " destroyed. Bounty: " + bounty.ToString("C0");
    }

    /// <summary>
    /// Advances at most one level per call, even when PLAYER_xp has passed several thresholds, so
    /// later calls must catch up on the rest.
    /// </summary>
    public static void checkPlayerLevel()
    {
       // A zero or negative gap means the player has reached or passed PLAYER_next_level.
       int xp_to_next = PLAYER_next_level - PLAYER_xp;
       // Integer division gives 1 point below level 10, 2 points from 10 to 19, and so on. It uses
       // the level before the increment, so leaving level 9 still pays 1.
       int skill_points_gained = (PLAYER_level / 10 +1);

       if (xp_to_next <= 0)
           {
            PLAYER_last_level = PLAYER_next_level;
            // Each step grows by 25 times the old level. For example, at level 4 with
            // PLAYER_next_level at 300, the last threshold becomes 300, the next one 400, and the
            // level becomes 5.
            PLAYER_next_level = PLAYER_last_level + PLAYER_level * 25;
            PLAYER_level +=1;
            PLAYER_skill_points += skill_points_gained;

            PU_pop_up_box_title.Push("Level " + PLAYER_level + " Achieved!" );
            // The XP figure shown is the width of the new step, not the amount still missing. In
            // the example above it reads 100.
            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>Your countless efforts and successful endeavours have bestowed upon you a great and timeless wisdom.\n\nYou have gained </size></color><color='lime'><size='13'>" + skill_points_gained + " Skill Points.</size></color>\nYou will need <color='cyan'><size='13'>" + (PLAYER_next_level - PLAYER_last_level) + " Experience Points</size></color><color='#FFFFFFff'><size='13'> to reach the next level. </size></color>");
            PU_pop_up_box_sprite.Push (190);
            // Hands the current map id, the value 14 and the ship's world position to
            // GENERATOR.makeSpecial, so PLAYER_ship must have a transform when a level is gained.
            GENERATOR.makeSpecial(PLAYER_map_id, 14, PLAYER_ship.transform.position);
           }
    }
}
