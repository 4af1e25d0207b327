/*
 * xUnit tests that each begin with Host.NewGame, stage a scene by writing the shared static
 * GLOBAL_VARS fields directly, then drive the game through Host.Until, Host.Do, Engine.Frame and
 * SendMessage, and assert on GLOBAL_VARS counters and on objects found by tag or name. Pirate,
 * Install and Carry are the shared setup: Pirate waits for a non-boss pirate and clicks it,
 * Install adds and switches on a module, and Carry puts an item in the hold. A destroyed object is
 * detected through UnityEngine.Object's implicit bool, which is false once the engine marks it
 * destroyed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Pirates and the player's weapons, damage to the ship, bounties, loot and levels.</summary>
public class CombatTests
{
    /// <summary>
    /// Waits, with a bound of 100, for a PIRATE-tagged object, then takes the first that is not a
    /// boss; First throws if only bosses exist. OnMouseDown is the message a mouse click on the
    /// pirate would send.
    /// </summary>
    static SCRIPT_pirate_ship Pirate()
    {
        Host.Until(() => Host.Tagged("PIRATE").Length > 0, 100);
        GameObject pirate = Host.Tagged("PIRATE").First(p => !p.GetComponent<SCRIPT_pirate_ship>().SHIP_isboss);
        pirate.SendMessage("OnMouseDown");
        return pirate.GetComponent<SCRIPT_pirate_ship>();
    }

    /// <summary>
    /// Treats the last MODULE_name row as the new module's row, so it depends on addModule
    /// appending there; that row is switched on, SHIP_slot is set to 9, and updateShipStats runs
    /// before the caller relies on the ship.
    /// </summary>
    static int Install(int module)
    {
        GENERATOR.addModule(module, true);
        int row = GLOBAL_VARS.MODULE_name.length - 1;
        GLOBAL_VARS.MODULE_state[row] = true;
        GLOBAL_VARS.SHIP_slot = 9;
        GLOBAL_VARS.updateShipStats();
        return row;
    }

    [Fact]
    public void ALaserKillsAPirateForBountyXpAndCrates()
    {
        Host.NewGame();
        Install(24);
        GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max = 1e6f; // the pirates fire back
        SCRIPT_pirate_ship pirate = Pirate();
        float credits = GLOBAL_VARS.PLAYER_credits;
        // !pirate turns true once the pirate is destroyed, because a destroyed Object converts to
        // false; 40000 bounds the wait.
        Assert.True(Host.Until(() => !pirate, 40000));
        Assert.Equal(1, GLOBAL_VARS.STATS_Total_pirates_killed);
        Assert.True(GLOBAL_VARS.PLAYER_credits > credits);
        Assert.Equal(1, GLOBAL_VARS.STATS_ship_kill_dogtags);
        Assert.True(GLOBAL_VARS.PLAYER_xp > 0);
        Host.Do("frames");
        Assert.NotEmpty(Host.Tagged("CRATE"));
        Assert.Empty(Engine.errors);
    }

    /// <summary>
    /// Appends one value to each of seven CARGO_ tables: class "Utility", the name, type, price and
    /// sprite from the DB_MODULE_ tables at index item, the given qty and an empty description.
    /// Each Push adds at the end, so the new values share one row index only while the tables start
    /// out equally long.
    /// </summary>
    static void Carry(int item, int qty)
    {
        foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Utility"), (GLOBAL_VARS.CARGO_name, GLOBAL_VARS.DB_MODULE_name[item]), (GLOBAL_VARS.CARGO_type, GLOBAL_VARS.DB_MODULE_type[item]),
            (GLOBAL_VARS.CARGO_price, GLOBAL_VARS.DB_MODULE_price[item]), (GLOBAL_VARS.CARGO_qty, qty), (GLOBAL_VARS.CARGO_desc, ""), (GLOBAL_VARS.CARGO_sprite, GLOBAL_VARS.DB_MODULE_sprite[item]) })
            table.Push(value);
        GLOBAL_VARS.updateShipStats();
    }

    [Fact]
    public void AProjectileWeaponFiresLoadedAmmoAndClicksWithout()
    {
        Host.NewGame();
        Install(66);
        Carry(63, 3);
        GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max = 1e6f; // the pirates fire back
        Pirate();
        // The no-ammo sound must play while the three rounds still sit unloaded in the hold.
        Assert.True(Host.Until(() => GLOBAL_VARS.PLAYER_ship.GetComponent<SCRIPT_ship>().noammo_sound.isPlaying, 20000));
        Assert.Equal(0, GLOBAL_VARS.STATS_Total_projectile_shots); // nothing loaded yet

        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[63]);
        Assert.Equal("Projectile Ammo loaded.", GLOBAL_VARS.SHIP_status);
        Assert.True(Host.Until(() => GLOBAL_VARS.STATS_Total_projectile_shots > 0, 20000));
        // No frame runs between reading the shot count and the cargo count, so they agree: with 3
        // carried and 2 shots, hasCargo(63) must be 1.
        Assert.Equal(3 - GLOBAL_VARS.STATS_Total_projectile_shots, GLOBAL_VARS.hasCargo(63));
    }

    [Fact]
    public void SniperAmmoBulletsFlyAtOneSpeed()
    {
        Host.NewGame();
        Install(66);
        Carry(99, 3);
        GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max = 1e6f; // the pirates fire back
        Pirate();
        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[99]);
        // The first live bullet_0 clone fired with ammo 99, or null while there is none.
        SCRIPT_bullet_0 Bullet() => Engine.objects.Where(g => g && g.name == "bullet_0(Clone)").Select(g => g.GetComponent<SCRIPT_bullet_0>()).FirstOrDefault(b => b.ammo_id == 99);
        Assert.True(Host.Until(() => Bullet() != null, 20000));
        SCRIPT_bullet_0 bullet = Bullet();
        // Checks up to three frames, stopping early if the bullet is destroyed; 240.01 sits just
        // above 240, so rounding in magnitude at a speed of 240 still passes.
        for (int i = 0; i < 3 && bullet; i++, Engine.Frame())
            Assert.InRange(bullet.rigidbody.velocity.magnitude, 0, 240.01f);
    }

    [Fact]
    public void AMissileThatLosesItsTargetRunsOut()
    {
        Host.NewGame();
        Install(72);
        Carry(64, 3);
        GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max = 1e6f; // the pirates fire back
        SCRIPT_pirate_ship pirate = Pirate();
        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[64]);
        GameObject Missile() => Engine.objects.FirstOrDefault(g => g && g.name == "missile_0(Clone)");
        Assert.True(Host.Until(() => Missile() != null, 20000));
        // Destroy only queues the pirate, so it is gone once the destroy queue is processed; with
        // TARGET also cleared, the missile gets a bound of 2000 to vanish, far below the 20000
        // allowed for its launch.
        UnityEngine.Object.Destroy(pirate.gameObject); // shot down by another
        GLOBAL_VARS.TARGET = null;
        Assert.True(Host.Until(() => Missile() == null, 2000));
    }

    [Fact]
    public void TheShieldTakesAHitBeforeTheHullAndAnEmptyHullEndsTheShip()
    {
        Host.NewGame();
        SCRIPT_ship ship = GLOBAL_VARS.PLAYER_ship.GetComponent<SCRIPT_ship>();
        // Each hit is asserted with no frame run in between: 6 against shield 10 leaves shield 4
        // and hull 25; 10 more spends the last 4 of shield and puts 6 on the hull, 25 - 6 = 19;
        // 100 more exceeds the hull and ends the player with one death.
        GLOBAL_VARS.SHIP_shield = 10; GLOBAL_VARS.SHIP_hull = 25;
        ship.StartCoroutine(ship.takeDamage(6));
        Assert.Equal(4, GLOBAL_VARS.SHIP_shield);
        Assert.Equal(25, GLOBAL_VARS.SHIP_hull);
        ship.StartCoroutine(ship.takeDamage(10));
        Assert.Equal(0, GLOBAL_VARS.SHIP_shield);
        Assert.Equal(19, GLOBAL_VARS.SHIP_hull);
        ship.StartCoroutine(ship.takeDamage(100));
        Assert.False(GLOBAL_VARS.PLAYER_alive);
        Assert.Equal(1, GLOBAL_VARS.STATS_deaths);
    }

    [Fact]
    public void XpPastTheThresholdRaisesTheLevelOnce()
    {
        Host.NewGame();
        // 99 keeps level 1 and 100 raises it, so the first threshold is 100; the rise grants one
        // skill point, sets the next threshold to 125 and appends the level pop-up as the newest
        // title.
        GLOBAL_VARS.PLAYER_xp = 99;
        GLOBAL_VARS.checkPlayerLevel();
        Assert.Equal(1, GLOBAL_VARS.PLAYER_level);
        GLOBAL_VARS.PLAYER_xp = 100;
        GLOBAL_VARS.checkPlayerLevel();
        Assert.Equal(2, GLOBAL_VARS.PLAYER_level);
        Assert.Equal(1, GLOBAL_VARS.PLAYER_skill_points);
        Assert.Equal(125, GLOBAL_VARS.PLAYER_next_level);
        Assert.Equal("Level 2 Achieved!", GLOBAL_VARS.PU_pop_up_box_title[GLOBAL_VARS.PU_pop_up_box_title.length - 1]);
        Host.Do("frames");
        Assert.NotNull(Host.Named("lvl_up_fx(Clone)"));
    }

    [Fact]
    public void AClickedCrateOpensIntoTheHold()
    {
        Host.NewGame();
        // The hold is enlarged and recomputed first, then a special is placed 30 units along x
        // from the player, which the test expects to be a pickable CRATE.
        GLOBAL_VARS.SHIP_cargo_space_max = 500;
        GLOBAL_VARS.updateShipStats();
        GENERATOR.makeSpecial(0, 2, GLOBAL_VARS.PLAYER_ship.transform.position + new Vector3(30, 0, 0));
        Host.Do("frames", "pick CRATE");
        Assert.Equal("Crate", GLOBAL_VARS.TARGET_type);
        Assert.True(Host.Until(() => GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range));
        float credits = GLOBAL_VARS.PLAYER_credits;
        Host.Do("click Open Crate", "frames");
        Assert.Empty(Host.Tagged("CRATE"));
        Assert.Equal(1, GLOBAL_VARS.STATS_crates_recovered);
        // Any of more credits, a cargo row or a second module is accepted as the crate's contents
        // arriving.
        Assert.True(GLOBAL_VARS.PLAYER_credits > credits || GLOBAL_VARS.CARGO_name.length > 0 || GLOBAL_VARS.MODULE_name.length > 1);
    }

    [Fact]
    public void ACrateThatTheHoldCannotTakeAddsNothing()
    {
        Host.NewGame();
        GLOBAL_VARS.SHIP_cargo_space_free = 10;
        GLOBAL_VARS.SHIP_drone_count = 9; // a slot kept for each drone and a spare: no roll fits
        int full = 0;
        // Twelve random rolls: at least one must report the full bay, and none may add a
        // CARGO_name row.
        for (int i = 0; i < 12; i++)
        {
            GLOBAL_VARS.getCargoItem("random", "", "", 0, 0, "", 0);
            if (GLOBAL_VARS.SHIP_status == "Cargo bay is full, make room in the bay.") full++;
        }
        Assert.True(full > 0);
        Assert.Equal(0, GLOBAL_VARS.CARGO_name.length);
    }

    [Fact]
    public void ANukeFromTheHoldHurtsThePiratesAround()
    {
        Host.NewGame();
        SCRIPT_pirate_ship pirate = Pirate();
        // Moved 5 units from the player and stopped, so it stays beside the ship for the 300
        // frames; the check passes if the pirate was destroyed or its health fell.
        pirate.transform.position = GLOBAL_VARS.PLAYER_ship.transform.position + new Vector3(5, 0, 0);
        pirate.rigidbody.velocity = Vector3.zero;
        Carry(94, 1);
        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[94]);
        Assert.NotNull(Host.Named("nuke(Clone)"));
        Assert.Equal(0, GLOBAL_VARS.hasCargo(94));
        float health = pirate.SHIP_health;
        Host.Do("frames 300");
        Assert.True(!pirate || pirate.SHIP_health < health);
    }

    [Fact]
    public void ACloakKeepsThePeaceUntilItCloses()
    {
        Host.NewGame();
        // With the tutorial off, PLAYER_peace is expected to hold only while cloaked and to be
        // gone one Host.Do("frames") after the closing message.
        GLOBAL_VARS.PLAYER_tutorial = false;
        Carry(126, 1);
        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[126], "frames");
        Assert.True(GLOBAL_VARS.SHIP_cloaked);
        Assert.True(GLOBAL_VARS.PLAYER_peace);
        Assert.True(Host.Until(() => !GLOBAL_VARS.SHIP_cloaked, 2000));
        Assert.Equal("The cloak field has closed.", GLOBAL_VARS.SHIP_status);
        Host.Do("frames");
        Assert.False(GLOBAL_VARS.PLAYER_peace);
    }

    [Fact]
    public void AnOfficerComesOnceTheSectorIsClearOfPirates()
    {
        Host.NewGame();
        Host.Until(() => Host.Tagged("PIRATE").Length > 0, 100);
        // With every pirate removed and the clock values set as shown, two frames must flag a boss
        // on the map and post its status; Single then requires exactly one boss, named with "
        // Officer".
        foreach (GameObject pirate in Host.Tagged("PIRATE")) UnityEngine.Object.Destroy(pirate);
        GLOBAL_VARS.GAME_time = 21;
        GLOBAL_VARS.GAME_pirate_timer = 1e6f;
        Host.Do("frames 2");
        Assert.True(GLOBAL_VARS.GAME_boss_on_map);
        Assert.Equal("Pirate Officer has entered this sector.", GLOBAL_VARS.SHIP_status);
        Assert.True(Host.Until(() => Host.Tagged("PIRATE").Any(p => p.GetComponent<SCRIPT_pirate_ship>().SHIP_isboss), 120));
        SCRIPT_pirate_ship boss = Host.Tagged("PIRATE").Select(p => p.GetComponent<SCRIPT_pirate_ship>()).Single(p => p.SHIP_isboss);
        Assert.EndsWith(" Officer", boss.SHIP_name);
    }

    [Fact]
    public void APiratesLaserTakesTheShieldThenTheHull()
    {
        Host.NewGame();
        GLOBAL_VARS.PLAYER_tutorial = false; // no newcomer's peace
        SCRIPT_pirate_ship pirate = Pirate();
        // Close moves the pirate 4 units from the player on every check and returns true, so it
        // can head the && condition. The first wait needs the shield to drop while the hull stays
        // full; the second needs the hull to drop, with the shield then below 1.
        bool Close() { pirate.transform.position = GLOBAL_VARS.PLAYER_ship.transform.position + new Vector3(4, 0, 0); return true; }
        Assert.True(Host.Until(() => Close() && GLOBAL_VARS.SHIP_shield < GLOBAL_VARS.SHIP_shield_max, 5000));
        Assert.Equal(GLOBAL_VARS.SHIP_hull_max, GLOBAL_VARS.SHIP_hull);
        Assert.True(Host.Until(() => Close() && GLOBAL_VARS.SHIP_hull < GLOBAL_VARS.SHIP_hull_max, 20000));
        Assert.True(GLOBAL_VARS.SHIP_shield < 1);
    }

    [Fact]
    public void NpcTrafficDocksAndMines()
    {
        Host.NewGame();
        SCRIPT_npc_ship[] npcs = Host.Tagged("NPC").Select(n => n.GetComponent<SCRIPT_npc_ship>()).ToArray();
        Assert.NotEmpty(npcs);
        SCRIPT_npc_ship docking = npcs[0];
        docking.npc_mode = 2; docking.npc_timer = 0; // off to a station, where it leaves the system
        Assert.True(Host.Until(() => !docking, 30000));

        GENERATOR.makeNpc(1);
        Host.Do("frames");
        // The last NPC in Host.Tagged's order is taken as the one makeNpc just added; any asteroid
        // below its ASTEROID_RUvalue_max shows that mining happened.
        SCRIPT_npc_ship miner = Host.Tagged("NPC").Select(n => n.GetComponent<SCRIPT_npc_ship>()).Last();
        miner.npc_mode = 1; miner.npc_timer = 0; // off to mine a rock
        Assert.True(Host.Until(() => Host.Tagged("ASTEROID").Any(a => { var r = a.GetComponent<SCRIPT_asteroid>(); return r.ASTEROID_RUvalue < r.ASTEROID_RUvalue_max; }), 30000));
    }

    [Fact]
    public void AClickedNpcTalksOnceAndItsRecipeHintIsLearned()
    {
        Host.NewGame();
        SCRIPT_npc_ship npc = Host.Tagged("NPC")[0].GetComponent<SCRIPT_npc_ship>();
        npc.SendMessage("OnMouseDown");
        npc.SendMessage("OnMouseDown");
        // Two clicks must leave a single pop-up title, the NPC's name; the cast goes through
        // Array's conversion to object[].
        Assert.Equal(new object[] { npc.SHIP_name }, (object[])GLOBAL_VARS.PU_pop_up_box_title);

        // Lines 18 to 42 of the chat are recipe hints: NPCs come in until one gives a hint.
        for (int n = 0; n < 20 && !GLOBAL_VARS.PLAYER_recipes.Contains("1"); n++)
        {
            GENERATOR.makeNpc(1);
            Host.Tagged("NPC").Last().SendMessage("OnMouseDown");
        }
        // The learned recipe's position in the '-'-separated PLAYER_recipes plus 18 picks its chat
        // line, e.g. position 0 gives npc_chat[18], which must appear in the joined pop-up
        // descriptions.
        int learned = Array.IndexOf(GLOBAL_VARS.PLAYER_recipes.Split('-'), "1");
        Assert.Contains((string)GENERATOR.npc_chat[learned + 18], string.Join("", (object[])GLOBAL_VARS.PU_pop_up_box_desc));
    }

    [Fact]
    public void AHideoutCallsItsCaptainWhenThePlayerStaysNear()
    {
        Host.NewGame();
        GLOBAL_VARS.PLAYER_tutorial = false;
        GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max = 1e6f;
        // Placed 3 units from the player; it must become the Pirate Hideout with SCRIPT_den and
        // health max 25000, and within a bound of 5000 a pirate named with " Captain" must appear,
        // ?? "" covering a null SHIP_name.
        GENERATOR.makeSpecial(0, 11, GLOBAL_VARS.PLAYER_ship.transform.position + new Vector3(3, 0, 0));
        Host.Do("frames");
        SCRIPT_pirate_ship den = Host.Named("Pirate Hideout").GetComponent<SCRIPT_pirate_ship>();
        Assert.NotNull(den.GetComponent<SCRIPT_den>());
        Assert.Equal("Hideout", den.SHIP_name);
        Assert.Equal(25000, den.SHIP_health_max);
        Assert.True(Host.Until(() => Host.Tagged("PIRATE").Any(p => (p.GetComponent<SCRIPT_pirate_ship>().SHIP_name ?? "").EndsWith(" Captain")), 5000));
    }
}
