/*
 * Docks a new game at a station and works each station window through its drawn buttons. Each test
 * checks the credits, cargo, module and hangar tables against prices taken from the station's own
 * catalogue rows. Docked builds the starting state and flies in, and Modifier reads the docked
 * station's price factor, which most expected sums are multiplied by. Host.ClickAt finds a row by
 * its label and clicks the first button drawn after it; this is how the tests press a row's own
 * SELL, Load or Unload.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Docking and the station's windows, each on the station's own data.</summary>
public class StationTests
{
    /// <summary>A new game docked at the nearest station, with the given ore in the hold.</summary>
    static void Docked(float ore = 0, float credits = 2500)
    {
        Host.NewGame();
        GLOBAL_VARS.PLAYER_credits = credits;
        // Ore goes in as one row across the seven CARGO tables at a price of 9, and
        // updateShipStats then counts it in the hold. With ore at 0, the hold stays as the new
        // game made it.
        if (ore > 0)
        {
            foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Asteroid"), (GLOBAL_VARS.CARGO_name, "Adamyte"), (GLOBAL_VARS.CARGO_type, "Asteroid"),
                (GLOBAL_VARS.CARGO_price, 9f), (GLOBAL_VARS.CARGO_qty, ore), (GLOBAL_VARS.CARGO_desc, "ore"), (GLOBAL_VARS.CARGO_sprite, GLOBAL_VARS.DB_ASTEROID_sprite[0]) })
                table.Push(value);
            GLOBAL_VARS.updateShipStats();
        }
        // Flies to the picked station and waits up to 20000 frames for the station level; the
        // extra frame lets its first OnGUI pass draw.
        Host.Do("pick STATION");
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
        Host.Do("frames");
    }

    /// <summary>
    /// Read afresh each time, because it depends on whichever station the ship is docked with.
    /// </summary>
    static float Modifier => Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]);

    [Fact]
    public void FlyingIntoTheTargetedStationDocksAndUndockingReturns()
    {
        Host.NewGame();
        int rocks = Host.Tagged("ASTEROID").Length;
        Host.Do("pick STATION");
        // The target's name is read right after the pick, before docking.
        string station = GLOBAL_VARS.TARGET_name;
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
        Assert.True(GLOBAL_VARS.SHIP_docked);
        Assert.Equal(station, GLOBAL_VARS.SHIP_docked_with_name);
        // The docked id indexes the same station row that the name came from.
        Assert.Equal(station, GLOBAL_VARS.DB_STATION_name[GLOBAL_VARS.SHIP_docked_with_id]);
        Host.Do("frames");
        Assert.Contains("button Undock", Host.Drawn);

        Host.Do("click Undock", "frames 30");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.False(GLOBAL_VARS.SHIP_docked);
        // Undocking restores the system with as many asteroids as it had before docking.
        Assert.Equal(rocks, Host.Tagged("ASTEROID").Length);

        // The station is still there to dock at again, and its windows open the second time.
        Host.Do("pick STATION");
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
        Host.Do("click Refinery", "frames");
        Assert.True(GLOBAL_VARS.WINDOW_refinery);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void EachMenuButtonOpensItsWindowAndItsCloseButtonClosesIt()
    {
        Docked();
        foreach (string window in new[] { "Refinery", "Market", "Shipyard", "Garage", "News", "Library", "Lounge", "Hangar", "Jobs", "Laboratory" })
        {
            Host.Do("click " + window, "frames");
            // The window's name is the assert message, so a failure names the window.
            Assert.True(GLOBAL_VARS.isWindowOpen(), window);
            Host.Do("clickat 870 95", "frames"); // every window's close icon
            Assert.False(GLOBAL_VARS.isWindowOpen(), window);
        }
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheRefinerySellsOreAtTheStationsPrice()
    {
        Docked(ore: 8);
        Host.Do("click Refinery", "frames");
        Host.Do(Host.ClickAt("label Adamyte"), "frames"); // the row's SELL
        // Eight units at 9 each, times the modifier, then rounded: with a modifier of 1.1, 72 ×
        // 1.1 = 79.2 gives 2579. The sale also clears the only cargo row.
        Assert.Equal(2500 + Mathf.Round(8 * 9 * Modifier), GLOBAL_VARS.PLAYER_credits, 0);
        Assert.Equal(0, GLOBAL_VARS.CARGO_name.length);
    }

    [Fact]
    public void TheMarketSellsAModuleAndTheGarageInstallsIt()
    {
        Docked();
        string[] market = ((string)GLOBAL_VARS.DB_STATION_market[GLOBAL_VARS.SHIP_docked_with_id]).Split(',');
        // The first market id whose price times the modifier fits within 2500 credits. BUY is not
        // drawn for rows the player cannot afford, so the first BUY belongs to this module.
        int item = market.Select(int.Parse).First(m => Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[m]) * Modifier <= 2500);
        int rows = GLOBAL_VARS.MODULE_name.length;
        // Two BUY clicks make the purchase, which appends one module row at index rows.
        Host.Do("click Market", "frames", "click BUY", "frames", "click BUY", "frames");
        Assert.Equal(rows + 1, GLOBAL_VARS.MODULE_name.length);
        Assert.Equal(item, GLOBAL_VARS.MODULE_id[rows]);
        Assert.Equal(2500 - Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[item]) * Modifier, GLOBAL_VARS.PLAYER_credits, 0);
        // The module with id 1 stays installed, while the new one is held uninstalled.
        Assert.True(GLOBAL_VARS.isInstalledModule(1));
        Assert.False(GLOBAL_VARS.isInstalledModule(item));

        // The garage fits it from the unused modules' grid, and the ship's stats take it in.
        Assert.Equal("Static", GLOBAL_VARS.DB_MODULE_class[item]);
        // Reads seven stats into one array, so a change in any of them makes the arrays differ.
        float[] Stats() => new[] { GLOBAL_VARS.SHIP_speed_max, GLOBAL_VARS.SHIP_cargo_space_max, GLOBAL_VARS.SHIP_fuel_max, GLOBAL_VARS.SHIP_lock_range, GLOBAL_VARS.SHIP_shield_max, GLOBAL_VARS.SHIP_hull_max, GLOBAL_VARS.SHIP_energy_max };
        float[] before = Stats();
        // The first click closes the market with the shared close icon before the garage opens;
        // the last click is a fixed point in the module grid.
        Host.Do("clickat 870 95", "click Garage", "frames", "click Module Configuration", "frames", "clickat 350 420", "frames");
        Assert.True(GLOBAL_VARS.isInstalledModule(item));
        Assert.NotEqual(before, Stats());
    }

    [Fact]
    public void TheStartClicksATwoLineButtonAndScrollsTheMarketToAHiddenRow()
    {
        Docked(credits: 100000);
        string[] market = ((string)GLOBAL_VARS.DB_STATION_market[GLOBAL_VARS.SHIP_docked_with_id]).Split(',');
        // The button is matched by its two lines joined with ' / ', and its filter shows 'Active
        // Modules'.
        Host.Do("click Market", "frames", "click Active / Modules", "frames");
        Assert.Contains("label Showing 'Active Modules' Items", Host.Drawn);

        // ninth is market entry 8, and rows marks where the bought module's row will land.
        int ninth = int.Parse(market[8]), rows = GLOBAL_VARS.MODULE_name.length;
        Host.Do("click All", "frames");
        // At 55 per market row, the ninth row starts 440 below the top of the list.
        Assert.DoesNotContain("label " + GLOBAL_VARS.DB_MODULE_name[ninth], GUI.drawn); // below the list's frame
        Host.Do("scroll 0 200");
        // The scroll view reports its offset and its content height of 55 per market row, for
        // example 660 for 12 rows.
        Assert.Contains("scroll 0 200 of " + market.Length * 55, Host.Drawn);
        // Clicks the row that is now visible, then buys it.
        Host.Do(Host.ClickAt("label " + GLOBAL_VARS.DB_MODULE_name[ninth]), "frames", "click BUY", "frames");
        Assert.Equal(ninth, GLOBAL_VARS.MODULE_id[rows]);
    }

    [Fact]
    public void TheMarketBuysBackNoMoreThanIsHeld()
    {
        Docked();
        // With only module 60 left in the market, the one SELL button belongs to it.
        GLOBAL_VARS.DB_STATION_market[GLOBAL_VARS.SHIP_docked_with_id] = "60";
        foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Cargo"), (GLOBAL_VARS.CARGO_name, GLOBAL_VARS.DB_MODULE_name[60]), (GLOBAL_VARS.CARGO_type, "Trade Good"),
            (GLOBAL_VARS.CARGO_price, GLOBAL_VARS.DB_MODULE_price[60]), (GLOBAL_VARS.CARGO_qty, 5), (GLOBAL_VARS.CARGO_desc, ""), (GLOBAL_VARS.CARGO_sprite, GLOBAL_VARS.DB_MODULE_sprite[60]) })
            table.Push(value);
        GLOBAL_VARS.updateShipStats();
        // The first SELL asks for a quantity. 9 is more than the 5 held, so the sale is refused
        // and credits stay at 2500.
        Host.Do("click Market", "frames", "click SELL", "frames", "type 9", "click SELL", "frames");
        Assert.Equal(5, GLOBAL_VARS.hasCargo(60));
        Assert.Equal(2500, GLOBAL_VARS.PLAYER_credits);
        // A quantity of 3 does sell, leaving 2.
        Host.Do("type 3", "click SELL", "frames");
        Assert.Equal(2, GLOBAL_VARS.hasCargo(60));
        Assert.True(GLOBAL_VARS.PLAYER_credits > 2500);
    }

    [Fact]
    public void TheMarketShowsNoBuyWithoutTheCredits()
    {
        Docked(credits: 10);
        Host.Do("click Market", "frames");
        Assert.DoesNotContain("button BUY", Host.Drawn);
    }

    [Fact]
    public void TheGarageRefuelsForCredits()
    {
        Docked();
        GLOBAL_VARS.SHIP_fuel = 40;
        Host.Do("click Garage", "frames", "click Refuel Ship", "frames", "click CONFIRM", "frames");
        Assert.Equal(GLOBAL_VARS.SHIP_fuel_max, GLOBAL_VARS.SHIP_fuel);
        // The expected cost counts 60 units at 2 credits times the modifier: with a modifier of 1
        // that is 120, leaving 2380.
        Assert.Equal(2500 - 60 * 2 * Modifier, GLOBAL_VARS.PLAYER_credits, 0);
    }

    [Fact]
    public void TheShipyardSellsAShipAndStoresTheOldOne()
    {
        Docked(credits: 100000);
        Host.Do("click Shipyard", "frames");
        // The shipyard's first listed ship is the one that the BUY SHIP clicks buy.
        int ship = int.Parse(((string)GLOBAL_VARS.DB_STATION_shipyard[GLOBAL_VARS.SHIP_docked_with_id]).Split(',')[0]);
        Host.Do("click BUY SHIP", "frames", "click BUY SHIP", "frames 2");
        Assert.Equal(ship, GLOBAL_VARS.SHIP_id);
        Assert.Equal(GLOBAL_VARS.DB_SHIP_name[ship], GLOBAL_VARS.SHIP_name);
        Assert.Equal(GLOBAL_VARS.DB_SHIP_name[ship], GLOBAL_VARS.PLAYER_ship.name);
        // The old hull's id, 0, is stored in field 1 of the station's hangar desc.
        Assert.Equal(0, int.Parse(((string)GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id]).Split(',')[1]));
        // Only one PLAYER object exists after the swap.
        Assert.Single(Host.Tagged("PLAYER"));
    }

    [Fact]
    public void TheLibrarySellsASkill()
    {
        Docked(credits: 100000);
        Host.Do("click Library", "frames", "click BUY", "frames");
        // Skills are dash-separated levels, and exactly one of them reaches level 1.
        Assert.Equal(1, GLOBAL_VARS.PLAYER_skills.Split('-').Count(l => l == "1"));
        // The price of the first level is read from the credits it took.
        float basePrice = 100000 - GLOBAL_VARS.PLAYER_credits;
        Assert.True(basePrice > 0);

        // Level 2 costs the base price x 2 and a skill point.
        GLOBAL_VARS.PLAYER_skill_points = 1;
        // The button is matched by its label, which carries double the base price in the current
        // culture's currency format.
        Host.Do("frames", "click +TRAIN LVL / " + (basePrice * 2).ToString("C0"), "frames");
        Assert.Equal(1, GLOBAL_VARS.PLAYER_skills.Split('-').Count(l => l == "2"));
        // Both levels together cost three times the base price: with a base of 400, 100000 − 1200
        // = 98800.
        Assert.Equal(100000 - basePrice * 3, GLOBAL_VARS.PLAYER_credits);
    }

    [Fact]
    public void AMiningJobIsCompletedWithTheOreItAsks()
    {
        Docked(ore: 9);
        // Clearing all nine JOB tables before pushing one row keeps them aligned, so the only job
        // is the one built here and COMPLETE acts on it.
        GLOBAL_VARS.JOB_name.Clear();
        foreach (var table in new[] { GLOBAL_VARS.JOB_type, GLOBAL_VARS.JOB_price, GLOBAL_VARS.JOB_sprite, GLOBAL_VARS.JOB_desc, GLOBAL_VARS.JOB_value_0, GLOBAL_VARS.JOB_value_1, GLOBAL_VARS.JOB_value_2, GLOBAL_VARS.JOB_value_3 }) table.Clear();
        GLOBAL_VARS.JOB_name.Push("Mine some Ore - " + GLOBAL_VARS.SHIP_docked_with_name); GLOBAL_VARS.JOB_type.Push("Mine"); GLOBAL_VARS.JOB_price.Push(300f);
        GLOBAL_VARS.JOB_sprite.Push(102); GLOBAL_VARS.JOB_desc.Push("Harvest"); GLOBAL_VARS.JOB_value_0.Push(0); GLOBAL_VARS.JOB_value_1.Push("Adamyte");
        GLOBAL_VARS.JOB_value_2.Push(5); GLOBAL_VARS.JOB_value_3.Push(GLOBAL_VARS.SHIP_docked_with_name);

        // The first element stays 0 while the amount held is short of the amount asked; the second
        // element is the amount held.
        UnityScript.Lang.Array tooMuch = GLOBAL_VARS.isJobComplete("Mine", "Adamyte", 12, GLOBAL_VARS.SHIP_docked_with_name);
        Assert.Equal(0, tooMuch[0]); // 9 held of 12 asked: nothing to hand in yet
        Assert.Equal(9, tooMuch[1]);
        Host.Do("click Jobs", "frames", "click COMPLETE", "frames");
        // The job pays 300 on top of 2500 and takes the 5 units it asked for, leaving 4 of the 9.
        Assert.Equal(2800, GLOBAL_VARS.PLAYER_credits);
        Assert.Equal(4f, Convert.ToSingle(GLOBAL_VARS.CARGO_qty[0]));
        Assert.Equal(1, GLOBAL_VARS.STATS_Total_jobs_completed);
        Assert.DoesNotContain("Mine some Ore", Enumerable.Range(0, GLOBAL_VARS.JOB_name.length).Select(i => (string)GLOBAL_VARS.JOB_name[i]));
    }

    [Fact]
    public void TheHangarLeasesSpaceAndKeepsCargo()
    {
        Docked(ore: 6);
        int id = GLOBAL_VARS.SHIP_docked_with_id;
        // The lease costs 500 per station id plus 500, so station 2 pays 1500; the label uses the
        // current culture's currency format.
        Host.Do("click Hangar", "frames", "click Lease 1k Space / " + (id * 500 + 500).ToString("C0"), "frames");
        Assert.Equal(2500 - (id * 500 + 500), GLOBAL_VARS.PLAYER_credits);
        // The station's desc now starts with the leased space, 1000.
        Assert.StartsWith("1000,", (string)GLOBAL_VARS.DB_STATION_desc[id]);
        // Moving all 6 units to the hangar clears the hold's only row, and moving them back
        // restores it.
        GLOBAL_VARS.moveCargoToHangar(0, 6);
        Assert.Equal("Adamyte", GLOBAL_VARS.HCARGO_name[0]);
        Assert.Equal(0, GLOBAL_VARS.CARGO_name.length);
        GLOBAL_VARS.moveHangarToCargo(0, 6);
        Assert.Equal("Adamyte", GLOBAL_VARS.CARGO_name[0]);
    }

    [Fact]
    public void ALoadOrUnloadClickOnAnotherRowOnlyCancelsTheSelectedRow()
    {
        Docked(ore: 6);
        foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Cargo"), (GLOBAL_VARS.CARGO_name, "Material"), (GLOBAL_VARS.CARGO_type, "Trade Good"),
            (GLOBAL_VARS.CARGO_price, 10), (GLOBAL_VARS.CARGO_qty, 3), (GLOBAL_VARS.CARGO_desc, ""), (GLOBAL_VARS.CARGO_sprite, 193) })
            table.Push(value);
        GLOBAL_VARS.updateShipStats();
        // Leases directly and moves part of each row, so both the hold and the hangar hold two
        // rows.
        GLOBAL_VARS.leaseHangarSpace();
        GLOBAL_VARS.moveCargoToHangar(1, 1);
        GLOBAL_VARS.moveCargoToHangar(0, 2);
        object[] Held() => new object[] { GLOBAL_VARS.CARGO_qty[0], GLOBAL_VARS.CARGO_qty[1], GLOBAL_VARS.HCARGO_qty[0], GLOBAL_VARS.HCARGO_qty[1] };
        object[] held = Held(); // the hold: Adamyte 4, Material 2; the hangar: Material 1, Adamyte 2

        // The ship's cargo: Adamyte's Unload selects 4, then Material's Unload (2 held) moves nothing.
        Host.Do("click Ship", "frames", "click Cargo", "frames");
        // The Unload clicks must leave all four counts unchanged.
        OtherRowAfterSelected();
        // The hangar: Adamyte's Load selects 2, then Material's Load (1 stored) moves nothing.
        Host.Do("clickat 870 95", "click Hangar", "frames");
        OtherRowAfterSelected();
        // The selected row's own second click still moves it.
        Host.Do(Host.ClickAt("label Material"), "frames");
        Host.Do(Host.ClickAt("label Material"), "frames");
        Assert.Equal(3, GLOBAL_VARS.CARGO_qty[1]);

        // Clicks a row button on Adamyte and then on Material, and checks that the four counts are
        // unchanged.
        void OtherRowAfterSelected()
        {
            Host.Do(Host.ClickAt("label Adamyte"), "frames");
            Host.Do(Host.ClickAt("label Material"), "frames");
            Assert.Equal(held, Held());
        }
    }

    [Fact]
    public void TheLaboratoryUpgradesAModuleWithTwoMaterials()
    {
        Docked(credits: 100000);
        // Three material rows: 10 of sprite 193, and 50 each of sprites 196 and 197.
        foreach (int sprite in new[] { 193, 196, 197 })
            foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.CARGO_class, "Cargo"), (GLOBAL_VARS.CARGO_name, "Material " + sprite), (GLOBAL_VARS.CARGO_type, "Trade Good"),
                (GLOBAL_VARS.CARGO_price, 10), (GLOBAL_VARS.CARGO_qty, sprite == 193 ? 10 : 50), (GLOBAL_VARS.CARGO_desc, ""), (GLOBAL_VARS.CARGO_sprite, sprite) })
                table.Push(value);
        Host.Do("click Laboratory", "frames");
        Host.Do(Host.ClickAt("label Basic Miner B12"), "frames");
        Host.Do(Host.ClickAt("label Material 193"), "frames");
        Assert.Contains("Invalid Configuration.", Host.Drawn); // the second material's slot is empty
        Assert.DoesNotContain("Complete Research", Host.Drawn);

        // Records the module's special value before research so it can be compared afterwards.
        float special = Convert.ToSingle(GLOBAL_VARS.MODULE_special[0]);
        Host.Do(Host.ClickAt("label Material 196"), "frames");
        Host.Do(Host.ClickAt("button Complete Research"), "frames");
        Assert.Equal("Basic Miner B12*1", GLOBAL_VARS.MODULE_name[0]);
        // Research renames the module with a '*1' suffix and scales special by 0.98; the
        // comparison is to three decimal places.
        Assert.Equal(special * 0.98f, Convert.ToSingle(GLOBAL_VARS.MODULE_special[0]), 3);
        Assert.True(GLOBAL_VARS.PLAYER_credits < 100000);
        Assert.True(GLOBAL_VARS.CARGO_name.length < 2 || Convert.ToSingle(GLOBAL_VARS.CARGO_qty[0]) < 50);

        // The 10 of Material 193 are used up: its slot empties, and the other slot keeps Material 196.
        GLOBAL_GUI gui = Host.Script<GLOBAL_GUI>();
        // An empty lab slot holds -1, and a filled one holds a cargo index.
        Assert.Equal(-1, gui.lab_slot_2);
        Assert.Equal("Material 196", GLOBAL_VARS.CARGO_name[gui.lab_slot_3]);
    }
}
