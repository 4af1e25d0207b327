/*
 * Plays a game into a known state and saves it to PlayerPrefs under main_data_ plus the slot
 * number. It then checks that loading, importing and docking reproduce that record. PlayAndSave
 * writes to a prefs file that a later Host.Start can reopen, so quit followed by a fresh start
 * stands for a relaunch. Records are compared through Timeless because their first field changes
 * with play time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Saving a game into its slot, loading it back, importing it, and the title's slot list.</summary>
public class SaveLoadTests
{
    /// <summary>The save with the play time (the first field, which loading runs on) left out.</summary>
    static string Timeless(string save) => save.Substring(save.IndexOf('~'));

    /// <summary>
    /// Puts a value into each part of the game the save holds: credits, two cargo rows, a module,
    /// station 0's hangar lease and its stored row, stats, generator options and the ship's
    /// position. It then saves and returns slot 1's record.
    /// </summary>
    static string PlayAndSave(string prefs)
    {
        Host.NewGame("Ripley", prefs);
        GLOBAL_VARS.PLAYER_credits = 12345;
        GLOBAL_VARS.getCargoItem("Asteroid", "Asteroid", "Adamyte", 9, 0, "ore", 3);
        GLOBAL_VARS.CARGO_class.Push("Asteroid"); GLOBAL_VARS.CARGO_name.Push("Gradeon"); GLOBAL_VARS.CARGO_type.Push("Asteroid");
        GLOBAL_VARS.CARGO_price.Push(17.5f); GLOBAL_VARS.CARGO_qty.Push(4); GLOBAL_VARS.CARGO_desc.Push("ore"); GLOBAL_VARS.CARGO_sprite.Push(12);
        GENERATOR.addModule(24, false);
        GLOBAL_VARS.DB_STATION_desc[0] = "1000,3,-1,-1";
        GLOBAL_VARS.STATS_Total_laser_shots = 7;
        GLOBAL_VARS.STATS_ship_kill_dogtags = 2;
        GENERATOR.genopt_pirate_strength = 9;
        GENERATOR.genopt_stations_prices = 0; // no price drift between the load and the second save
        // Pushes one row across the eight parallel hangar tables; its last field ties the row to
        // station 0.
        foreach (var (table, value) in new (UnityScript.Lang.Array, object)[] { (GLOBAL_VARS.HCARGO_class, "Cargo"), (GLOBAL_VARS.HCARGO_name, "Iron"), (GLOBAL_VARS.HCARGO_type, "Trade Good"),
            (GLOBAL_VARS.HCARGO_price, 20), (GLOBAL_VARS.HCARGO_qty, 5), (GLOBAL_VARS.HCARGO_desc, "goods"), (GLOBAL_VARS.HCARGO_sprite, 40), (GLOBAL_VARS.HCARGO_station, 0) })
            table.Push(value);
        GLOBAL_VARS.PLAYER_ship.transform.position = new Vector3(12, -34, 5);
        GLOBAL_VARS.updateShipStats();
        GLOBAL_VARS.saveGame();
        return PlayerPrefs.GetString("main_data_1");
    }

    [Fact]
    public void ALoadedGameSavesBackTheSameRecord()
    {
        string prefs = Host.NewPrefsFile();
        string saved = PlayAndSave(prefs);
        // The record has nine '^'-separated parts.
        Assert.Equal(9, saved.Split('^').Length);
        // quit ends this run; starting again on the same prefs file makes the next part read the
        // save as a new launch would.
        Program.Command("quit");

        Host.Start(prefs);
        Host.Do("click Load Game", "frames");
        Assert.Contains("button Ripley", Host.Drawn);
        Assert.Contains("$12,345", Host.Drawn);
        Host.Do("click Ripley", "frames 150");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
        Assert.Equal(12345, GLOBAL_VARS.PLAYER_credits);
        // Cargo keeps its order through the load: the row pushed last is still last.
        Assert.Equal("Gradeon", GLOBAL_VARS.CARGO_name[GLOBAL_VARS.CARGO_name.length - 1]);
        Assert.Equal(new Vector3(12, -34, 5), GLOBAL_VARS.PLAYER_ship.transform.position);
        Assert.Equal(1, GLOBAL_VARS.PLAYER_save_slot);

        GLOBAL_VARS.saveGame();
        // Saving the loaded game again gives the same record apart from the play time.
        Assert.Equal(Timeless(saved), Timeless(PlayerPrefs.GetString("main_data_1")));
    }

    [Fact]
    public void AnImportLoadsAndIsKeptInSlot3()
    {
        string saved = PlayAndSave(Host.NewPrefsFile());
        Host.Start();
        // Pastes the exported record into the import box for slot 3.
        Host.Do("click Load Game", "click Import to 3", "type " + saved, "click Import", "frames 200");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Equal(12345, GLOBAL_VARS.PLAYER_credits);
        Assert.Equal(3, GLOBAL_VARS.PLAYER_save_slot);
        Assert.Equal(Timeless(saved), Timeless(PlayerPrefs.GetString("main_data_3")));
    }

    [Fact]
    public void DockingSavesTheGame()
    {
        string prefs = Host.NewPrefsFile();
        Host.NewGame("Ripley", prefs);
        // Removing the key makes any record found after docking come from the dock itself.
        PlayerPrefs.DeleteKey("main_data_1");
        GLOBAL_VARS.PLAYER_credits = 777;
        Host.Do("pick STATION");
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
        Assert.Equal("Game Saved", GLOBAL_VARS.SHIP_status);
        // Field 2 of the '~' split holds the credits.
        Assert.Equal("777", PlayerPrefs.GetString("main_data_1").Split('~')[2]);

        // Loaded in a fresh start, the game flies to a picked station and docks (before the
        // station's orbit would bring it round to a ship that stands still).
        Program.Command("quit");
        Host.Start(prefs);
        Host.Do("click Load Game", "click Ripley", "frames 150", "pick STATION");
        // Here the frame limit is 1000 rather than Host.Until's default of 20000.
        Assert.True(Host.Until(() => Application.loadedLevelName == "station", 1000));
    }
}
