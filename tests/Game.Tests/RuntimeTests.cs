/*
 * Builds a bare runtime with Host.Start and adds a GLOBAL_VARS component by hand. It checks the
 * catalogue tables that component fills, the ship stats updateShipStats derives from them, and the
 * music script's hand-over from one clip to the next.
 */
using UnityEngine;
using Xunit;

/// <summary>What the jobs rest on in the runtime replacement and the frame loop.</summary>
public class RuntimeTests
{
    [Fact]
    public void MainFillsTheCatalogue()
    {
        Host.Start();
        var vars = new GameObject("vars").AddComponent<GLOBAL_VARS>();
        // These fixed catalogue sizes are what other tests rely on, such as module ids 1 to 143 in
        // station markets.
        Assert.Equal(3, GLOBAL_VARS.DB_JOB_name.length);
        Assert.Equal(7, GLOBAL_VARS.DB_ASTEROID_name.length);
        Assert.Equal(33, GLOBAL_VARS.DB_SHIP_name.length);
        Assert.Equal(144, GLOBAL_VARS.DB_MODULE_name.length);
        Assert.Equal(25, GLOBAL_VARS.DB_SKILL_name.length);
        Assert.Equal(25, GLOBAL_VARS.DB_LAB_recipe.length);
    }

    [Fact]
    public void ShipStatsAddTheInstalledModuleToTheHull()
    {
        Host.Start();
        new GameObject("vars").AddComponent<GLOBAL_VARS>();
        GLOBAL_VARS.SHIP_id = 0;
        // One zero level for each of the 25 skills, joined with dashes.
        GLOBAL_VARS.PLAYER_skills = string.Join("-", System.Linq.Enumerable.Repeat("0", 25));
        int cargo = 12;
        // Copies catalogue row 12 into six MODULE tables, then pushes its id, installed flag and
        // state, so index 0 is one installed, switched-off module.
        foreach (var (table, db) in new[] {
            (GLOBAL_VARS.MODULE_type, GLOBAL_VARS.DB_MODULE_type), (GLOBAL_VARS.MODULE_class, GLOBAL_VARS.DB_MODULE_class),
            (GLOBAL_VARS.MODULE_name, GLOBAL_VARS.DB_MODULE_name), (GLOBAL_VARS.MODULE_strength, GLOBAL_VARS.DB_MODULE_strength),
            (GLOBAL_VARS.MODULE_special, GLOBAL_VARS.DB_MODULE_special), (GLOBAL_VARS.MODULE_energy_use, GLOBAL_VARS.DB_MODULE_energy_use) })
            table.Push(db[cargo]);
        GLOBAL_VARS.MODULE_id.Push(cargo);
        GLOBAL_VARS.MODULE_installed.Push(true);
        GLOBAL_VARS.MODULE_state.Push(false);

        GLOBAL_VARS.updateShipStats();

        // The expected cargo is hull 0's base cargo plus module 12's strength, while the hull
        // points stay at the hull's base.
        float expected = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_base_cargo[0]) + System.Convert.ToSingle(GLOBAL_VARS.DB_MODULE_strength[cargo]);
        Assert.Equal(expected, GLOBAL_VARS.SHIP_cargo_space_max);
        Assert.Equal("Cargo Expander X1", GLOBAL_VARS.SHIP_cargo_module);
        Assert.Equal(System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_base_hull[0]), GLOBAL_VARS.SHIP_hull_max);
    }

    [Fact]
    public void MusicMovesToTheNextSongWhenOneEnds()
    {
        Host.Start();
        var music = Host.Script<GLOBAL_MUSIC>();
        AudioClip first = music.audio.clip;
        Assert.True(music.audio.isPlaying);
        // Runs sixty frames for each second of the clip, plus two, so a 90 s clip runs 5402
        // frames.
        Host.Do("frames " + (int)(first.length * 60 + 2));
        Assert.NotSame(first, music.audio.clip);
        Assert.True(music.audio.isPlaying);
    }
}
