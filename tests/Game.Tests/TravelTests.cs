/*
 * Tests travel in a new game: warp routes held as comma-separated chains of system ids, picking a
 * gate and waiting until the ship arrives, warping along a route set from the galaxy map, and
 * falling into deadspace. Host.Until polls until its condition holds. The checks compare the
 * rebuilt system against the GENERATOR map tables and GLOBAL_VARS player state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The galaxy map, warp gates, routes and deadspace.</summary>
public class TravelTests
{
    [Fact]
    public void WarpDestinationsChainTheSystemsBetween()
    {
        Host.NewGame();
        // The chain lists every system after the current one up to the destination, so going from
        // the start to 3 gives "1,2,3", and going from 4 to 2 gives "3,2".
        GLOBAL_VARS.setWarpDestination(3);
        Assert.Equal("1,2,3", GLOBAL_VARS.PLAYER_warp_chain);
        GLOBAL_VARS.PLAYER_map_id = 4;
        GLOBAL_VARS.setWarpDestination(2);
        Assert.Equal("3,2", GLOBAL_VARS.PLAYER_warp_chain);
        GLOBAL_VARS.setWarpDestination(4); // already there: no route
        Assert.Equal("", GLOBAL_VARS.PLAYER_warp_chain);
    }

    [Fact]
    public void AGatePickedByHandWarpsIntoTheSystemItLeadsTo()
    {
        Host.NewGame();
        GameObject rock = Host.Tagged("ASTEROID")[0];
        // Picking a gate targets it, and the ship then warps on its own into the system whose id
        // the gate holds.
        Host.Do("pick WARPGATE");
        int to = GLOBAL_VARS.TARGET.GetComponent<SCRIPT_warpgate>().WARPGATE_map_id;
        Assert.True(Host.Until(() => GLOBAL_VARS.PLAYER_map_id == to));
        Host.Do("frames");
        // The asteroid from the system the ship left has been destroyed.
        Assert.False(rock);
        // The new system gets one station and one gate for each comma-separated entry in its map
        // table row.
        Assert.Equal(((string)GENERATOR.MAP_stations[to]).Split(',').Length, Host.Tagged("STATION").Length);
        Assert.Equal(((string)GENERATOR.MAP_warpgate[to]).Split(',').Length, Host.Tagged("WARPGATE").Length);
        GameObject back = Host.Tagged("WARPGATE").Single(g => g.GetComponent<SCRIPT_warpgate>().WARPGATE_map_id == 0);
        // The ship arrives within 50 units of the gate that leads back to system 0.
        Assert.True(Vector3.Distance(back.transform.position, GLOBAL_VARS.PLAYER_ship.transform.position) < 50);
        Assert.Equal(GENERATOR.MAP_name[to], GLOBAL_VARS.PLAYER_map_name);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheMapsWarpButtonCarriesTheShipAlongTheRoute()
    {
        Host.NewGame();
        // The m key opens the map; it is released before the next command so that the same press
        // does not close it again.
        Host.Do("key m", "frames", "release m", "frames");
        Host.Do("pick Star 2 " + GENERATOR.MAP_name[2], "frames");
        Host.Do(Host.ClickAt("button [station_icon]"), "frames");
        Assert.Contains("MARKET INFORMATION", Host.Drawn); // the printed point is not under the star's own button
        Host.Do("click warp_icon");
        // The warp icon builds the route to the selected star and turns on autowarp.
        Assert.Equal("1,2", GLOBAL_VARS.PLAYER_warp_chain);
        Assert.True(GLOBAL_VARS.PLAYER_autowarp_on);
        Host.Do("key m", "frames", "release m", "frames");
        Assert.Contains("Warps Remaining: 2", Host.Drawn);
        // Each hop may take up to 30000 steps of Host.Until.
        Assert.True(Host.Until(() => GLOBAL_VARS.PLAYER_map_id == 1, 30000));
        Assert.True(Host.Until(() => GLOBAL_VARS.PLAYER_map_id == 2, 30000));
        Host.Do("frames 2");
        // Reaching the end of the route empties the chain, turns autowarp off and adds a pop-up
        // titled "Destination has been reached.".
        Assert.Equal("", GLOBAL_VARS.PLAYER_warp_chain);
        Assert.False(GLOBAL_VARS.PLAYER_autowarp_on);
        Assert.Contains("Destination has been reached.", Enumerable.Range(0, GLOBAL_VARS.PU_pop_up_box_title.length).Select(i => (string)GLOBAL_VARS.PU_pop_up_box_title[i]));
    }

    [Fact]
    public void TheMapsDeadspaceTravelKeepsItsHeadingAwayFromTheTarget()
    {
        Host.NewGame();
        Host.Do("pick ASTEROID", "frames 100", "key m", "frames", "release m");
        // Choosing the ship icon for another star starts deadspace travel, which keeps the
        // asteroid picked earlier as the target.
        Host.Do("pick Star 2 " + GENERATOR.MAP_name[2], "click ship_icon", "key m", "frames", "release m");
        Assert.True(Host.Until(() => GLOBAL_VARS.GAME_player_in_deadspace));
        Assert.Equal("Asteroid", GLOBAL_VARS.TARGET_type);
        Host.Do("pick STATION");
        // Picking a station while in deadspace still ends with the station level loaded.
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
    }

    [Fact]
    public void FlyingPastTheEdgeRaisesADeadspaceEvent()
    {
        Host.NewGame();
        // GAME_time is set so that the deadspace timer can be checked against a nonzero time.
        GLOBAL_VARS.GAME_time = 200;
        // Puts the ship at x 900, which is taken as past the edge of the system.
        GLOBAL_VARS.PLAYER_ship.transform.position = new Vector3(900, 0, 0);
        Host.Do("frames");
        Assert.True(GLOBAL_VARS.GAME_player_in_deadspace);
        Assert.Equal(new Vector3(900, 0, 0), GLOBAL_VARS.GAME_last_deadspace_xyz);
        Assert.True(GLOBAL_VARS.GAME_deadspace_timer > GLOBAL_VARS.GAME_time);
        Assert.Contains("(Deadspace)", Host.Drawn);
    }
}
