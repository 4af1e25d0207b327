/*
 * Drives a fresh game through flight, targeting and the HUD's module buttons, then checks the
 * game's global tables. PickAsteroid targets the asteroid nearest the player ship, and Cargo
 * totals the hold by ore name. The mining tests combine the two: they switch module 0 on by
 * clicking its sprite, then run frames through Host.Until until ore arrives or the hold fills. The
 * other tests check the target lists, the drawn labels, and the ship's speed and fuel after a
 * pick.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Flying to a target, targeting, the HUD's module switches, mining and drones.</summary>
public class FlightTests
{
    /// <summary>
    /// Orders every ASTEROID-tagged object by distance to the player ship and sends the nearest one
    /// OnMouseDown, the message a mouse click gives, so it becomes the target; First throws if the
    /// system has no asteroid.
    /// </summary>
    static SCRIPT_asteroid PickAsteroid()
    {
        GameObject rock = Host.Tagged("ASTEROID").OrderBy(a => Vector3.Distance(a.transform.position, GLOBAL_VARS.PLAYER_ship.transform.position)).First();
        rock.SendMessage("OnMouseDown");
        return rock.GetComponent<SCRIPT_asteroid>();
    }

    /// <summary>
    /// CARGO_name and CARGO_qty are parallel tables, one row per index, and one name can fill
    /// several rows: rows of 3 and 4 under one name give 7, and a name with no row gives 0.
    /// </summary>
    static float Cargo(string name) =>
        Enumerable.Range(0, GLOBAL_VARS.CARGO_name.length).Where(i => (string)GLOBAL_VARS.CARGO_name[i] == name).Sum(i => Convert.ToSingle(GLOBAL_VARS.CARGO_qty[i]));

    [Fact]
    public void MiningLaserFillsCargoWithTheAsteroidsOre()
    {
        Host.NewGame();
        GLOBAL_VARS.SHIP_cargo_space_max = 1000;
        GLOBAL_VARS.updateShipStats();
        SCRIPT_asteroid rock = PickAsteroid();
        Host.Do("click sprites_" + GLOBAL_VARS.MODULE_sprite[0]);
        Assert.True((bool)GLOBAL_VARS.MODULE_state[0]);
        // Host.Until runs at most 20000 frames by default and then returns false, so the test
        // fails rather than hangs if no ore arrives.
        Assert.True(Host.Until(() => Cargo(rock.ASTEROID_name) > 0));
        Assert.True(GLOBAL_VARS.SHIP_target_distance <= GLOBAL_VARS.SHIP_lock_range);

        // Each shot gives 2 to 2.25 times the laser's strength over 80% of the ore's price, and the
        // rock loses what the hold gains.
        float strength = Convert.ToSingle(GLOBAL_VARS.MODULE_strength[0]);
        float shot = Convert.ToSingle(GLOBAL_VARS.MODULE_last_stat[0]);
        // With strength 10 and an ore price of 9, the bounds are 20 / 7.2 ≈ 2.78 and 22.5 / 7.2 =
        // 3.125, each widened by 0.01 for float rounding.
        Assert.InRange(shot, strength * 2 / (rock.ASTEROID_price * 0.8f) - 0.01f, strength * 2.25f / (rock.ASTEROID_price * 0.8f) + 0.01f);
        // Compared to two decimal places, because both the rock's loss and the hold's gain are
        // sums of float shots.
        Assert.Equal(rock.ASTEROID_RUvalue_max - rock.ASTEROID_RUvalue, Cargo(rock.ASTEROID_name), 2);
        Assert.StartsWith("The Basic Miner B12 harvests", GLOBAL_VARS.SHIP_status);
    }

    [Fact]
    public void AFullHoldSwitchesTheLaserOff()
    {
        Host.NewGame();
        PickAsteroid();
        Host.Do("click sprites_" + GLOBAL_VARS.MODULE_sprite[0]);
        Assert.True(Host.Until(() => GLOBAL_VARS.SHIP_status == "No room in cargo"));
        Assert.False((bool)GLOBAL_VARS.MODULE_state[0]);
        // Free space need not reach zero: the check passes once it is at most the drone count plus
        // one.
        Assert.True(GLOBAL_VARS.SHIP_cargo_space_free - GLOBAL_VARS.SHIP_drone_count - 1 <= 0);
    }

    [Fact]
    public void AMinedOutAsteroidIsDestroyedAndCounted()
    {
        Host.NewGame();
        SCRIPT_asteroid rock = PickAsteroid();
        rock.ASTEROID_RUvalue = 0;
        Host.Do("frames 2");
        // Unity's bool conversion of a destroyed GameObject is false, so this checks that the rock
        // was removed once its value was set to zero.
        Assert.False(rock.gameObject);
        Assert.Equal(1, GLOBAL_VARS.STATS_Total_rocks_mined);
        Assert.Equal("Asteroid Destroyed", GLOBAL_VARS.SHIP_status);
    }

    [Fact]
    public void TargetAllListsTheObjectsOfATagOrOfOneName()
    {
        Host.NewGame();
        Host.Do("click Asteroid");
        // Clicking the Asteroid button lists every object tagged ASTEROID.
        Assert.Equal(Host.Tagged("ASTEROID").Length, GLOBAL_VARS.ALL_TARGETS.length);
        // Every ALL_TARGETS_name entry must be a comma-joined record of exactly four fields.
        Assert.All(Enumerable.Range(0, GLOBAL_VARS.ALL_TARGETS_name.length), i => Assert.Equal(4, ((string)GLOBAL_VARS.ALL_TARGETS_name[i]).Split(',').Length));

        string ore = Host.Tagged("ASTEROID")[0].GetComponent<SCRIPT_asteroid>().ASTEROID_name;
        // Narrowing by ore name keeps only the asteroids whose ASTEROID_name matches the first
        // one's; that includes the first one itself, so the expected count is at least 1.
        GLOBAL_VARS.targetAll("ASTEROID", ore);
        Assert.Equal(Host.Tagged("ASTEROID").Count(a => a.GetComponent<SCRIPT_asteroid>().ASTEROID_name == ore), GLOBAL_VARS.ALL_TARGETS.length);

        // Hovering shows the object's label.
        Host.Do("hover ASTEROID", "frames");
        SCRIPT_asteroid hovered = Host.Named("ASTEROID").GetComponent<SCRIPT_asteroid>();
        // The label's counts are cast to int, so 12.7 of 40.0 reads 12 / 40.
        Assert.Contains("label " + hovered.ASTEROID_name + " " + (int)hovered.ASTEROID_RUvalue + " / " + (int)hovered.ASTEROID_RUvalue_max, Host.Drawn);

        // Alt-click lists the asteroids of the picked one's kind.
        Host.Do("key left alt", "pick ASTEROID", "release left alt");
        // The list is non-empty after the alt-held pick, because the picked asteroid is itself of
        // its own kind.
        Assert.True(GLOBAL_VARS.ALL_TARGETS.length > 0);
    }

    [Fact]
    public void APickedPlanetIsTargetedAndFlownTo()
    {
        Host.NewGame();
        Host.Do("pick PLANET", "frames 60");
        Assert.Equal("Planet", GLOBAL_VARS.TARGET_type);
        // Sixty frames after the pick, the ship is moving and has burned fuel, so the flight
        // toward the planet has begun.
        Assert.True(GLOBAL_VARS.SHIP_speed > 0);
        Assert.True(GLOBAL_VARS.SHIP_fuel < GLOBAL_VARS.SHIP_fuel_max);
    }

    [Fact]
    public void ARightClickedDroneLeavesTheHoldAndMines()
    {
        Host.NewGame();
        GLOBAL_VARS.SHIP_id = 4; // a hull with room for one drone
        // Pushes one value into each of the seven parallel CARGO tables, so index by index they
        // form one row: a stack of two drones shown with module 104's sprite.
        foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Utility"), (GLOBAL_VARS.CARGO_name, "Mining Drone"), (GLOBAL_VARS.CARGO_type, "Utility"),
            (GLOBAL_VARS.CARGO_price, 100), (GLOBAL_VARS.CARGO_qty, 2), (GLOBAL_VARS.CARGO_desc, ""), (GLOBAL_VARS.CARGO_sprite, GLOBAL_VARS.DB_MODULE_sprite[104]) })
            table.Push(value);
        // Recomputes the ship's stats after the hold changed.
        GLOBAL_VARS.updateShipStats();
        string slot = "sprites_" + GLOBAL_VARS.DB_MODULE_sprite[104];
        // A plain click on the drone's slot launches nothing; only the right clicks below launch.
        Host.Do("click " + slot);
        Assert.Empty(Host.Tagged("DRONE"));
        Host.Do("rclick " + slot, "frames");
        Assert.Single(Host.Tagged("DRONE"));
        // The launch takes one drone from the stack of two.
        Assert.Equal(1, Cargo("Mining Drone"));
        Host.Do("rclick " + slot, "frames");
        Assert.Single(Host.Tagged("DRONE"));
        // The second right click is refused while one drone is still in the hold, because this
        // hull has room for a single drone out.
        Assert.Equal("No more drones can be launched from this ship.", GLOBAL_VARS.SHIP_status);

        SCRIPT_asteroid rock = PickAsteroid();
        // Holding the ship still means any ore that reaches the hold comes from the drone; the
        // 30000-frame limit gives it time to fly out and mine.
        GLOBAL_VARS.SHIP_set_speed = 0;
        Assert.True(Host.Until(() => Cargo(rock.ASTEROID_name) > 0, 30000));
        Assert.StartsWith("The Mining Drone harvests", GLOBAL_VARS.SHIP_status);
    }
}
