/*
 * Plays games to their end and through the UI that appears during play, checking the score, level
 * changes, tutorial stage counters, achievement flags and the pop-up tables. The death test kills
 * the ship through its own takeDamage coroutine and waits for the grave level. It then clicks back
 * to the title and starts a second game, checking that the first game's weapon is gone. The other
 * tests set STATS_ or pop-up tables directly and run a few frames for the game to react.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Death and the grave screen, the tutorial's stages, achievements and pop-ups.</summary>
public class LifeTests
{
    /// <summary>
    /// Copies the pop-up title table into a string array so xUnit's collection asserts can read it.
    /// </summary>
    static string[] Titles => Enumerable.Range(0, GLOBAL_VARS.PU_pop_up_box_title.length).Select(i => (string)GLOBAL_VARS.PU_pop_up_box_title[i]).ToArray();

    [Fact]
    public void DeathShowsTheScoreAndAClickGoesBackToTheTitleForANewGameWithoutTheDeadShipsWeapons()
    {
        Host.NewGame();
        // The first catalogue row of type Projectile Weapon; First throws if there is none.
        int gun = Enumerable.Range(0, GLOBAL_VARS.DB_MODULE_type.length).First(i => (string)GLOBAL_VARS.DB_MODULE_type[i] == "Projectile Weapon");
        GENERATOR.addModule(gun, true);
        // Clicking the module's sprite switches it on, and the frame that follows has a projectile
        // script in the scene.
        Host.Do("click sprites_" + GLOBAL_VARS.DB_MODULE_sprite[gun], "frames");
        Assert.NotNull(Host.Script<SCRIPT_projectile_0>());
        GLOBAL_VARS.STATS_Total_rocks_mined = 10;
        GLOBAL_VARS.STATS_Total_pirates_killed = 2;
        SCRIPT_ship ship = GLOBAL_VARS.PLAYER_ship.GetComponent<SCRIPT_ship>();
        // StartCoroutine runs the coroutine up to its first yield at once, so the player is
        // already dead on the next line without a frame passing.
        ship.StartCoroutine(ship.takeDamage(1000));
        Assert.False(GLOBAL_VARS.PLAYER_alive);
        // Allows up to 400 frames for the death sequence to reach the grave level.
        Assert.True(Host.Until(() => Application.loadedLevelName == "grave", 400));
        Host.Do("frames");
        // (10 rocks x 10 + 2 pirates x 25 + the medals they earned x 100) at 63% difficulty
        int expected = (int)((100 + 50 + GLOBAL_VARS.STATS_Total_badges * 100) * 0.63f);
        // With one medal earned, that is (100 + 50 + 100) × 0.63 = 157.5, which the int cast
        // truncates to 157.
        Assert.Contains("label Score : " + expected, Host.Drawn);
        Assert.Contains("label Difficulty : 63%", Host.Drawn);
        Assert.Empty(Host.Tagged("ASTEROID"));
        Assert.Empty(Host.Tagged("PLAYER"));

        Host.Do("click Game Over", "frames 200");
        Assert.Equal("title", Application.loadedLevelName);
        Assert.True(TITLE_SCREEN.just_died);
        // No galaxy map objects carry over from the finished game into the title.
        Assert.Empty(Host.Tagged("MAP"));

        Host.Do("click New Game", "type Bob", "click Create", "click Launch", "frames 150");
        Assert.Equal("game", Application.loadedLevelName);
        // The second game has no projectile script, so the dead ship's weapon did not carry over
        // into it.
        Assert.Null(Host.Script<SCRIPT_projectile_0>());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void TheScoreIsTheWeightedStatsAtTheDifficulty()
    {
        Host.Start();
        GLOBAL_VARS.STATS_Total_rocks_mined = 10;
        GLOBAL_VARS.STATS_Total_pirates_killed = 2;
        GLOBAL_VARS.STATS_Total_credits_earned = 1000;
        GLOBAL_VARS.STATS_Total_dens_destroyed = 1;
        GLOBAL_VARS.GAME_difficulty = 80;
        // 10 × 10 + 2 × 25 + 1 × 100 + 1000 gives 1250, and 80 × 0.01 turns that into 1000.
        Assert.Equal((int)((100 + 50 + 100 + 1000) * (80 * 0.01f)), GLOBAL_VARS.calculateScore());
    }

    [Fact]
    public void TheTutorialAdvancesByItsStagesAndCloses()
    {
        Host.NewGame();
        Assert.Contains("ORIENTATION OFFICER", Host.Drawn);
        // Seventeen clicks at the same point, each followed by a frame, take the plot counter from
        // 1 to 18.
        for (int page = 1; page < 18; page++) Host.Do("clickat 450 150", "frames");
        Assert.Equal(18, GLOBAL_VARS.PLAYER_plot);
        Host.Do("frames 2");
        Assert.Equal(0, GLOBAL_VARS.PLAYER_plot_if); // page 18 waits for docking
        Assert.DoesNotContain("ORIENTATION OFFICER", Host.Drawn);

        Host.Do("pick STATION");
        Assert.True(Host.Until(() => Application.loadedLevelName == "station"));
        Host.Do("frames 2");
        Assert.Equal(1, GLOBAL_VARS.PLAYER_plot_if);
        Assert.StartsWith("A) Purchase some UPGRADES.", GLOBAL_VARS.PLAYER_plot_objective);

        Host.Do("clickat 675 10", "frames"); // the box's close icon
        Assert.False(GLOBAL_VARS.PLAYER_tutorial);
    }

    [Fact]
    public void AnAchievementIsAwardedOnceAndSentAfterThePortalCallback()
    {
        Host.Start();
        // The portal callback is sent at the title before the game starts. The page requests made
        // up to launch are then cleared, so only requests made after mining are searched.
        Host.Do("send KONG_API OnKongregateAPILoaded 42|Nova|token", "click New Game", "type Nova", "click Create", "click Launch", "frames 150");
        Application.pageRequests.Clear();
        GLOBAL_VARS.STATS_Total_rocks_mined = 3;
        Host.Do("frames 2");
        // STATS_achievements is dash-separated, and field 1 changes from 0 to 1 for the first-rock
        // medal.
        Assert.Equal("1", GLOBAL_VARS.STATS_achievements.Split('-')[1]);
        // Assert.Single shows the medal's pop-up was pushed only once across both frames.
        Assert.Single(Titles, t => t == "Medal Awarded! First Rock Mined.");
        Assert.Contains(Application.pageRequests, r => r.Contains("stats.submit(ACHIEVEMENT_1_first_rock_mined, 1)"));
        Assert.Equal(1, GLOBAL_VARS.STATS_Total_badges);
    }

    [Fact]
    public void ACheaterGetsNoAchievement()
    {
        Host.NewGame("cheater");
        GLOBAL_VARS.STATS_Total_rocks_mined = 3;
        Host.Do("frames 2");
        // With the same three rocks mined, this player name alone leaves field 1 at 0.
        Assert.Equal("0", GLOBAL_VARS.STATS_achievements.Split('-')[1]);
        Assert.DoesNotContain("Medal Awarded! First Rock Mined.", Titles);
    }

    [Fact]
    public void PopUpsAreDismissedOneByOneOrAllAtOnce()
    {
        Host.NewGame();
        // With the tutorial off and the three pop-up tables cleared, the three boxes pushed below
        // are the only pop-ups.
        GLOBAL_VARS.PLAYER_tutorial = false;
        GLOBAL_VARS.PU_pop_up_box_title.Clear(); GLOBAL_VARS.PU_pop_up_box_desc.Clear(); GLOBAL_VARS.PU_pop_up_box_sprite.Clear();
        foreach (string title in new[] { "First", "Second", "Third" })
        {
            // Title, description and sprite are pushed together so that each index stays one box.
            GLOBAL_VARS.PU_pop_up_box_title.Push(title); GLOBAL_VARS.PU_pop_up_box_desc.Push(title + " news"); GLOBAL_VARS.PU_pop_up_box_sprite.Push(104);
        }
        Host.Do("frames");
        // The last box pushed is the one shown, with its title drawn in capitals.
        Assert.Contains("label THIRD", Host.Drawn);
        Host.Do("click close_btn", "frames");
        Assert.Equal(new[] { "First", "Second" }, Titles);
        Assert.Contains("label SECOND", Host.Drawn);
        // The button's count is the number of boxes left, here two.
        Host.Do("click Close All (2)", "frames");
        Assert.Empty(Titles);
    }
}
