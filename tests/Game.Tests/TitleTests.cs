/*
 * Tests the title screen by starting the game through Host with a chosen prefs file, sending text
 * commands with Host.Do, and then checking what was drawn and the static state of the game's
 * scripts. Host.Drawn and GUI.drawn hold the lines drawn so far. PlayerPrefs, Application, Screen
 * and Engine are checked for storage, page requests, fullscreen and quitting. Prefs and Record
 * build save slots on disk so the load, delete and import screens have data to act on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The title screen's jobs, driven through the start's commands.</summary>
public class TitleTests
{
    /// <summary>
    /// A path inside a directory that does not exist, so a start given this path cannot keep its
    /// prefs and shows the storage warning.
    /// </summary>
    const string Unwritable = "/nonexistent-dir/prefs.txt";

    /// <summary>
    /// Writes slots 1 and 2 as URI-escaped main_data_1 and main_data_2 lines. A null slot is
    /// written as an empty value, and slot 3 is left out, so it loads as an empty slot.
    /// </summary>
    static string Prefs(string slot1 = null, string slot2 = null)
    {
        string file = Host.NewPrefsFile();
        File.WriteAllLines(file, new[] { "main_data_1=" + System.Uri.EscapeDataString(slot1 ?? ""), "main_data_2=" + System.Uri.EscapeDataString(slot2 ?? "") });
        return file;
    }

    /// <summary>
    /// Builds a "~"-separated save record with the name, the credits, 18 zero fields and the face
    /// index, ending in "^"-separated sections; a string without those sections is what the load
    /// list shows as Bad Data.
    /// </summary>
    static string Record(string name, float credits, int face) =>
        "3725~" + name + "~" + credits + "~" + string.Join("~", Enumerable.Repeat("0", 18)) + "~" + face + "~0^modules^cargo";

    [Fact]
    public void StorageCheckShowsTheMenuOnlyWhenPrefsKeep()
    {
        Host.Start();
        Assert.Contains("button New Game", Host.Drawn);

        // With prefs that cannot be saved, the menu stays hidden until one of the warning's two
        // buttons is clicked.
        Host.Start(Unwritable);
        Assert.Contains("WARNING", Host.Drawn);
        Assert.DoesNotContain("button New Game", Host.Drawn);
        Host.Do("click I understand, Let me Play.", "frames");
        Assert.Contains("button New Game", Host.Drawn);

        Host.Start(Unwritable);
        Host.Do("click Reset ASTROX Cookies", "frames");
        // Reset empties the test_data key and then lets the menu show.
        Assert.Equal("", PlayerPrefs.GetString("test_data"));
        Assert.Contains("button New Game", Host.Drawn);
    }

    [Fact]
    public void MusicIconTurnsMusicAndSoundOffAndOnTogether()
    {
        Host.Start();
        var music = Host.Script<GLOBAL_MUSIC>();
        // The one on-icon turns off both music and sound effects and stops the playing audio; the
        // off-icon turns both back on.
        Host.Do("click music_btn_on", "frames");
        Assert.False(GLOBAL_MUSIC.music_state);
        Assert.False(GLOBAL_MUSIC.sound_fx_state);
        Assert.False(music.audio.isPlaying);
        Host.Do("click music_btn_off", "frames");
        Assert.True(GLOBAL_MUSIC.music_state && GLOBAL_MUSIC.sound_fx_state);
        Assert.True(music.audio.isPlaying);
    }

    [Fact]
    public void MenuIconsCreditsBuyFullscreenAndClose()
    {
        Host.Start();
        Host.Do("click Credits", "frames");
        Assert.Contains("Credits:", Host.Drawn);
        Host.Do("click back_btn", "frames");
        Assert.Contains("button New Game", Host.Drawn);

        // The buy page is opened through a page request that carries window.open.
        Host.Do("click buy_astrox", "click Buy Astrox $9.99");
        Assert.Contains(Application.pageRequests, r => r.Contains("window.open"));

        Host.Do("click back_btn", "click fs_btn");
        Assert.True(Screen.fullScreen);
        Host.Do("click close_btn");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void NewPlayerNamesCustomizesAndLaunches()
    {
        Host.Start();
        Host.Do("click New Game", "type Rocketeer12345", "click Create", "frames");
        // The typed name is cut to its first ten characters.
        Assert.Equal("Rocketeer1", TITLE_SCREEN.player_name);
        Assert.Equal("Intro 1", TITLE_SCREEN.gomode);

        Host.Do("click Select Inmate Photo");
        Assert.Equal(1, TITLE_SCREEN.pilot_face);

        // Slider 0 sets the number of systems; going from 10 to 30 raises the difficulty rating
        // above its default of 63, which Reset restores.
        Host.Do("click Customize", "frames", "slider 0 30", "frames");
        Assert.Equal("Intro 2", TITLE_SCREEN.gomode);
        Assert.Equal(30, GENERATOR.number_of_systems);
        Assert.True(TITLE_SCREEN.difficulty_rating > 63);
        Host.Do("click Win By: Destroy", "click Acquire Amount: 100");
        Assert.Equal(300, GENERATOR.genopt_game_win_a);
        Host.Do("click Reset", "frames");
        Assert.Equal(10, GENERATOR.number_of_systems);
        Assert.Equal(63, TITLE_SCREEN.difficulty_rating);
        // Moves slider 21 through values 0 to 19 and keeps the text after the 12-character prefix
        // "label Ship: " for each value, so the names can be compared with the ship table after
        // launch.
        string[] ships = Enumerable.Range(0, 20).Select(v => { Host.Do("slider 21 " + v, "frames"); return GUI.drawn.First(l => l.StartsWith("label Ship: ")).Substring(12); }).ToArray();
        Host.Do("slider 21 4", "click Ready", "frames");
        Assert.Equal("Intro 1", TITLE_SCREEN.gomode);

        Host.Do("click Launch", "frames 200");
        Assert.Equal("New", TITLE_SCREEN.PLAYER_gamemode);
        Assert.Equal("game", Application.loadedLevelName);
        // The Ship slider's names are the ships' table, and the one shown launches.
        Assert.Equal(Enumerable.Range(0, 20).Select(v => (string)GLOBAL_VARS.DB_SHIP_name[v]), ships);
        Assert.Equal(ships[4], GLOBAL_VARS.PLAYER_ship.name);
    }

    [Fact]
    public void LoadListShowsSlotsAndPicksOne()
    {
        // Slot 1 holds a valid record, slot 2 holds text with no sections and slot 3 is absent.
        Host.Start(Prefs(Record("Ripley", 1234, 2), "no sections here"));
        Host.Do("click Load Game", "frames");
        Assert.Contains("Time 01:02:05\n$1,234", Host.Drawn);
        Assert.Contains("button Ripley", Host.Drawn);
        Assert.Contains("label Bad Data", Host.Drawn);
        Assert.Contains("label Empty Slot", Host.Drawn);
        // Face 2 in the record selects the character texture of the same number.
        Assert.Contains("texture [sprites_characters_2]", Host.Drawn);

        // The slots are reached by screen position, because the Bad Data and empty slots are
        // labels and not named buttons.
        Host.Do("clickat 300 390", "frames"); // the Bad Data slot loads nothing
        Assert.Equal("Select Game", TITLE_SCREEN.gomode);
        Host.Do("clickat 300 435", "frames"); // the empty slot leads to a new player
        Assert.Equal("New Player", TITLE_SCREEN.gomode);

        // Clicking the valid slot sets save_slot to 1 and loads the game level in Load mode.
        Host.Do("click back_btn", "click Load Game", "click Ripley", "frames 200");
        Assert.Equal(1, TITLE_SCREEN.save_slot);
        Assert.Equal("Load", TITLE_SCREEN.PLAYER_gamemode);
        Assert.Equal("game", Application.loadedLevelName);
    }

    [Fact]
    public void SlotsAreDeletedOneOrAll()
    {
        Host.Start(Prefs(Record("Ripley", 10, 0), Record("Dallas", 20, 1)));
        // Deleting one slot leaves its key set to an empty value, while Clear All removes the keys
        // altogether.
        Host.Do("click Load Game", "click close_btn", "click CONFIRM DELETE", "frames");
        Assert.Equal("", PlayerPrefs.GetString("main_data_1"));
        Assert.Contains("button Dallas", Host.Drawn);
        Host.Do("click Clear All", "frames");
        Assert.False(PlayerPrefs.HasKey("main_data_2"));
        Assert.DoesNotContain("button Dallas", Host.Drawn);
    }

    [Fact]
    public void ImportActsOnlyOnMoreThan250Characters()
    {
        Host.Start();
        // Exactly 250 characters are ignored and the screen stays on Select Game.
        Host.Do("click Load Game", "click Import to 3", "type " + new string('a', 250), "click Import", "frames");
        Assert.Equal("Select Game", TITLE_SCREEN.gomode);
        // Padding the record with 250 tildes puts it over 250 characters, so it is accepted word
        // for word.
        string save = Record("Ripley", 10, 0) + new string('~', 250);
        Host.Do("type " + save, "click Import", "frames");
        Assert.Equal("Load Game", TITLE_SCREEN.gomode);
        Assert.Equal(save, GLOBAL_VARS.GAME_save_data);
    }

    [Fact]
    public void MusicStaysOneCopyAcrossLevels()
    {
        Host.Start();
        Host.Do("frames");
        Application.LoadLevel("title");
        Host.Do("frames 2");
        // The g check uses Unity's bool conversion to skip destroyed objects, so only a live music
        // object is counted after the title level reloads.
        Assert.Single(Engine.objects, g => g && g.GetComponent<GLOBAL_MUSIC>() != null);
    }

    [Fact]
    public void PortalCallbackNamesThePlayerAndOpensStats()
    {
        Host.Start();
        // Before the portal reports that it has loaded, sending a stat makes no page request.
        KONG_API.send("rocks", 1);
        Assert.DoesNotContain(Application.pageRequests, r => r.Contains("stats.submit"));
        // The loaded callback's "|"-separated argument puts its second field into the player name
        // and allows stats to be submitted.
        Host.Do("send KONG_API OnKongregateAPILoaded 42|Nova|token");
        Assert.Equal("Nova", TITLE_SCREEN.player_name);
        KONG_API.send("rocks", 1);
        Assert.Contains(Application.pageRequests, r => r.Contains("stats.submit(rocks, 1)"));
    }
}
