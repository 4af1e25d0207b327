/*
 * Starts games through the title and checks the state they land in. It covers the default player
 * and ship, and the first system's objects against GENERATOR's MAP_ tables. It also checks the
 * gate links of a customized galaxy, each station's catalogue rows, and the camera's two
 * distances.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A new game: the title's hand-over, the generated galaxy and the system the player starts in.</summary>
public class NewGameTests
{
    [Fact]
    public void LaunchStartsANewGameInTheFirstSystem()
    {
        // A default new game: difficulty 63, 2500 credits, the Scout hull, map 0 and save slot 1.
        Host.NewGame("Ripley");
        Assert.Equal("game", Application.loadedLevelName);
        Assert.Empty(Engine.errors);
        Assert.Equal("Ripley", GLOBAL_VARS.PLAYER_name);
        Assert.Equal(63, GLOBAL_VARS.GAME_difficulty);
        Assert.Equal(2500, GLOBAL_VARS.PLAYER_credits);
        Assert.True(GLOBAL_VARS.PLAYER_alive);
        Assert.True(GLOBAL_VARS.PLAYER_ship);
        Assert.Equal("Scout", GLOBAL_VARS.SHIP_name);
        Assert.Equal(0, GLOBAL_VARS.PLAYER_map_id);
        Assert.Equal(1, GLOBAL_VARS.PLAYER_save_slot);

        // The system's objects come from its MAP_ entries.
        Assert.Equal(((string)GENERATOR.MAP_stations[0]).Split(',').Length, Host.Tagged("STATION").Length);
        // Each system's MAP_ entries are comma lists with one item per spawned object, so the
        // counts of the tagged objects match the counts of the list items.
        Assert.Equal(((string)GENERATOR.MAP_warpgate[0]).Split(',').Length, Host.Tagged("WARPGATE").Length);
        Assert.NotEmpty(Host.Tagged("ASTEROID"));
        Assert.NotEmpty(Host.Tagged("PLANET"));
        // Only MAP objects that carry a galaxy map script are counted, and there is one for each
        // generated system.
        Assert.Equal(GENERATOR.number_of_systems, Host.Tagged("MAP").Count(g => g.GetComponent<SCRIPT_galaxy_map>() != null));
        Assert.Contains("label Ripley  $2,500  Level 1", Host.Drawn);
        Host.Do("click Fullscreen", "frames");
        Assert.True(Screen.fullScreen);
    }

    [Fact]
    public void CustomizedOptionsShapeTheGalaxyAndTheStart()
    {
        Host.Start();
        // The slider settings lead to the five systems, mixed gates, 5000 credits and hull 2
        // checked below.
        Host.Do("click New Game", "type Dallas", "click Create", "click Customize", "frames",
            "slider 0 5", "slider 2 1", "slider 20 10", "slider 21 2", "frames", "click Ready", "click Launch", "frames 150");
        Assert.Equal(5, GENERATOR.MAP_name.length);
        Assert.Equal("Mixed", GENERATOR.genopt_map_gates);
        Assert.Equal(5000, GLOBAL_VARS.PLAYER_credits);
        Assert.Equal(2, GLOBAL_VARS.SHIP_id);
        // The game's difficulty is the title's rating truncated to int.
        Assert.Equal((int)TITLE_SCREEN.difficulty_rating, GLOBAL_VARS.GAME_difficulty);
        // Every system is reachable: gates link each system to the next, both ways.
        for (int i = 0; i + 1 < 5; i++)
        {
            // For five systems this checks the pairs 0–1 up to 3–4 in both directions, which
            // chains every system to all the others.
            Assert.Contains(":" + (i + 1), (string)GENERATOR.MAP_warpgate[i]);
            Assert.Contains(":" + i, (string)GENERATOR.MAP_warpgate[i + 1]);
        }
        // Each station has its rows: a market of module ids, a shipyard of ship ids, no hangar yet.
        for (int id = 0; id < GLOBAL_VARS.DB_STATION_name.length; id++)
        {
            // Ids stay within the catalogue sizes that RuntimeTests counts, 144 modules and 33
            // ships, and module id 0 never appears in a market.
            Assert.All(((string)GLOBAL_VARS.DB_STATION_market[id]).Split(','), m => Assert.InRange(int.Parse(m), 1, 143));
            Assert.All(((string)GLOBAL_VARS.DB_STATION_shipyard[id]).Split(','), s => Assert.InRange(int.Parse(s), 0, 32));
            Assert.Equal("-1,-1,-1,-1", GLOBAL_VARS.DB_STATION_desc[id]);
        }
    }

    [Fact]
    public void CameraFollowsTheShipAndZoomsToTheMap()
    {
        Host.NewGame();
        Host.Do("key m", "frames", "release m", "frames");
        // The first m press zooms out past 2000 units and shows the system's index and name.
        Assert.True(SCRIPT_camera.distance > 2000);
        Assert.Contains("label 0 / " + GENERATOR.MAP_name[0], Host.Drawn);
        Host.Do("key m", "frames", "release m", "frames");
        Assert.Equal(60, SCRIPT_camera.distance);
        Vector3 ship = GLOBAL_VARS.PLAYER_ship.transform.position;
        // Back in follow mode, the camera sits 60 units behind the ship on z, compared to one
        // decimal place.
        Assert.Equal(ship.z - 60, GLOBAL_VARS.CAM_position.z, 1);
    }
}
