/*
 * Runs the game's title menu with Unity's immediate-mode GUI. OnGUI redraws every panel on each
 * GUI event, and the static string gomode works as a state machine: buttons only change gomode or
 * a flag, and the next call draws the matching panel (main menu, save slots, new player, intro,
 * customize, credits or buy). Launching or loading sets fader, and the fade alpha grows on each
 * OnGUI call. Once it passes 1, the code sets PLAYER_gamemode, calls GLOBAL_VARS.wipeAllObjects
 * and loads the "game" scene. Save slots come from three PlayerPrefs keys split on '^' and '~',
 * and the customize panel writes directly into GENERATOR's static options.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Random = UnityEngine.Random;

/// <summary>
/// A MonoBehaviour whose Awake builds the click sound, Start resets menu state and records the
/// platform, Update rotates the camera and builds loading text, and OnGUI draws and handles the
/// whole menu.
/// </summary>
[System.Serializable]
public class TITLE_SCREEN : MonoBehaviour
{
    public GUISkin customSkin;

    public Texture2D banner;

    public Texture2D logo;

    public Texture2D blackTexture;

    /// <summary>
    /// Static copy of blackTexture, assigned in Start, so the static titleToolTip can draw a
    /// backing rectangle without an instance; tooltips drawn before Start would have no texture.
    /// </summary>
    [System.NonSerialized]
    public static Texture2D black_box;

    /// <summary>
    /// When true, OnGUI draws the full-screen black fade and shrinks black_box_scale; set by
    /// Launch, by picking a save slot and by Import.
    /// </summary>
    public bool fader;

    /// <summary>
    /// Alpha of the fade overlay, reset to 0 whenever a fade starts and raised by 0.007 per OnGUI
    /// call; crossing 1 triggers the scene load.
    /// </summary>
    public float alphaFadeValue;

    /// <summary>
    /// Set to "New" or "Load" just before the game scene is loaded, which tells the loaded scene
    /// whether to generate or restore; static so it outlives this component.
    /// </summary>
    [System.NonSerialized]
    public static string PLAYER_gamemode = "New";

    /// <summary>
    /// Menu state. Empty means the main menu; the other values used here are "Buy", "Credits",
    /// "Select Game", "New Player", "Intro 1", "Intro 2", "New Game" and "Load Game", and each has
    /// its own block in OnGUI.
    /// </summary>
    [System.NonSerialized]
    public static string gomode;

    public Camera maincam;

    public Texture2D title_box;

    public Texture2D popup_box;

    public Texture2D back_btn;

    public Texture2D empty_box;

    public Texture2D music_btn_on;

    public Texture2D music_btn_off;

    public Texture2D close_btn;

    public Texture2D buy_astrox;

    public Texture2D fs_btn;

    public Texture2D prisoner_face;

    public Texture2D window_box;

    public Texture2D bg_circle;

    public Texture2D[] sprites_characters;

    public string test_astrox_save;

    public string player_data_1;

    public string player_data_2;

    public string player_data_3;

    /// <summary>
    /// Makes OnGUI read the PlayerPrefs test key only on its first call, not on every GUI event.
    /// </summary>
    public bool cookiechecked;

    /// <summary>
    /// Holds the test value read back from PlayerPrefs; "COOKIESAVED" means the write in Start
    /// survived, "LETMEPLAY" means the player dismissed the warning, and anything else shows the
    /// cookie warning.
    /// </summary>
    public string savecheck;

    /// <summary>
    /// "webversion" or "standalone" from Start; only standalone shows the quit button.
    /// </summary>
    public string gametype = string.Empty;

    [System.NonSerialized]
    public static string isGoodSite = "no";

    /// <summary>
    /// Which save the game scene should load: 1 to 3 for the listed slots, 4 for the paste-import
    /// path.
    /// </summary>
    [System.NonSerialized]
    public static int save_slot;

    public Material skyboxOBJ;

    /// <summary>
    /// Slot waiting for deletion: 0 means none, 1 to 3 mark a slot and make the CONFIRM DELETE
    /// button appear.
    /// </summary>
    public int wipeplayer;

    public string loading_text = string.Empty;

    /// <summary>
    /// Switches the Select Game panel from the slot list to the paste-import text box.
    /// </summary>
    public bool import_mode;

    public string import_text = string.Empty;

    /// <summary>
    /// Index into sprites_characters for the new pilot's portrait, cycled by the "Select Inmate
    /// Photo" button.
    /// </summary>
    [System.NonSerialized]
    public static int pilot_face;

    /// <summary>
    /// Player name typed on the New Player panel, limited to 10 characters by the TextField.
    /// </summary>
    [System.NonSerialized]
    public static string player_name = "enter name";

    [System.NonSerialized]
    public static string build_number = "60b";

    public AudioClip click_clip;

    [System.NonSerialized]
    public static AudioSource click_sound;

    /// <summary>
    /// Shown on the intro and customize panels; recalculated by GENERATOR.calcDifficulty on every
    /// customGalaxyOptions call, so 63 is only shown until the customize panel has been opened.
    /// </summary>
    [System.NonSerialized]
    public static float difficulty_rating = 63;

    /// <summary>
    /// Shrinks toward 0.01 during the fade and is used both as the title box alpha and as a
    /// multiplier for its height and the logo's offset.
    /// </summary>
    public float black_box_scale = 1;

    [System.NonSerialized]
    public static bool just_died;

    /// <summary>
    /// Integer slider positions for the two-choice options (layout, warp gates, colors); static
    /// because customGalaxyOptions is static.
    /// </summary>
    [System.NonSerialized]
    public static int selector_1;

    [System.NonSerialized]
    public static int selector_2;

    [System.NonSerialized]
    public static int selector_3;

    [System.NonSerialized]
    public static int selector_4;

    [System.NonSerialized]
    public static int selector_5;

    [System.NonSerialized]
    public static int selector_6;

    /// <summary>
    /// Set only in the web player: 0 when the page host equals the one tested in Start, 1 for any
    /// other host.
    /// </summary>
    [System.NonSerialized]
    public static int VALID_KONG_DISTRO;

    /// <summary>
    /// Awake runs before Start and before any OnGUI call, so click_sound exists before a button can
    /// play it.
    /// </summary>
    public virtual void Awake()
    {
        click_sound = AddAudio(click_clip, false, false, (float)1);
    }

    /// <summary>
    /// Resets the fade and menu state each time the title scene starts, tints the skybox and
    /// records the platform.
    /// </summary>
    public virtual void Start()
    {
        TITLE_SCREEN.black_box = blackTexture as Texture2D;
        fader = false;
        alphaFadeValue = 0;
        // A mid-grey tint darkens the skybox material before it becomes the scene skybox.
        Color tint = new Color(0.5f, 0.5f, 0.5f, 1f);
        skyboxOBJ.SetColor("_Tint", tint);
        RenderSettings.skybox = skyboxOBJ;
        gomode = string.Empty;
        cookiechecked = false;
        savecheck = string.Empty;
        // Writes a known value that OnGUI reads back on its first call; if the value does not come
        // back, the cookie warning is shown instead of the menu.
        PlayerPrefs.SetString("test_data", "COOKIESAVED");
        if (Application.isWebPlayer)
        {
            String game_url = Application.absoluteURL.ToLower();
            string[] j_string = game_url.Split("/"[0]);
            if (j_string[2] == "chat.kongregate.com")
            {
                VALID_KONG_DISTRO = 0;
            }
            else
            {
                VALID_KONG_DISTRO = 1;
            }
        }
        // Both web player platforms count as the web version; every other platform counts as
        // standalone.
        if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            gametype = "webversion";
        }
        else
        {
            gametype = "standalone";
        }
    }

    public virtual void Update()
    {
        // Turns the menu camera 0.01 degrees about Y each frame, so the speed depends on frame
        // rate.
        maincam.transform.Rotate(0, 0.01f, 0);
        float perc = 0; 
        // GetStreamProgressForLevel returns 0 to 1 for scene index 2; exactly 1 means fully
        // streamed.
        if(Application.GetStreamProgressForLevel(2) == 1) {
            loading_text = "Galaxy Generation In Progress \nLoading Astrox Objects : " + "Complete. \nAssembling Galaxy Data.";
        } else {
            // Converted to a percentage for display, for example 0.45 becomes 45 and the text ends
            // in "45%"; the text is only shown in the fade popup.
            perc = Application.GetStreamProgressForLevel(2) * 100;
            loading_text = "Galaxy Generation In Progress \nLoading Astrox Objects : " + perc + "%"; 
        }
    }

    public virtual void OnGUI()
    {
        // PlayerPrefs is read once per component lifetime; later calls use the cached savecheck.
        if (!cookiechecked)
        {
            savecheck = PlayerPrefs.GetString("test_data");
            cookiechecked = true;
        }

        String tmp = string.Empty;

        GUI.skin = customSkin;
        GUIStyle ss = new GUIStyle(GUI.skin.label);
        ss.alignment = TextAnchor.UpperCenter;

        // The logo and title box are hidden during the intro, customize and new-game states, where
        // the large window or fade covers the screen.
        if (gomode != "Intro 1" && gomode != "Intro 2" && gomode != "New Game")
        {
            // The logo rises as the title box shrinks: at black_box_scale 1 its top is 195 pixels
            // above centre (150 × 1.3), and at the 0.01 floor it is 46.5 pixels above (150 ×
            // 0.31).
            GUI.DrawTexture(new Rect(Screen.width / 2 - 269, Screen.height / 2 - 150 * (black_box_scale + 0.3f), 538f, 106f), logo);
            // The title box fades and collapses together with black_box_scale; the colour is set
            // back to opaque right after so later controls are not affected.
            GUI.color = new Color(1, 1, 1, black_box_scale);
            GUI.DrawTexture(new Rect(Screen.width / 2 - 264, Screen.height / 2 - 67, 528, 292 * black_box_scale), title_box);
            GUI.color = new Color(1, 1, 1, 1);
        }

        // Until the PlayerPrefs test passes or the player dismisses it, only the warning and its
        // two buttons are drawn, and the main menu branch below is skipped.
        if (savecheck != "COOKIESAVED" && savecheck != "LETMEPLAY")
        {
            GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 55, 460, 150), "<size='20'><color='#FF0000ff'>WARNING:</color></size><size='15'>" + "<color='#FFFFFFff'>" + "\n\n" + "ASTROX is having trouble saving cookies in your browser. Make sure cookies are enabled, and not being blocked. Clicking the RESET button and refreshing the browser may solve your problem. Be sure to test your save game before you get too far and lose your progress." + "</color>" + "</size>");
            if (GUI.Button(new Rect(Screen.width / 2 - 120, Screen.height / 2 + 125, 230, 32), "Reset ASTROX Cookies"))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                // Deletes every PlayerPrefs key, then dismisses the warning the same way the
                // second button does.
                wipeAllSavedgames();
                savecheck = "LETMEPLAY";
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 120, Screen.height / 2 + 170, 230, 32), "I understand, Let me Play."))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                savecheck = "LETMEPLAY";
            }
        }
        else
        {
            // The toolbar (music, fullscreen, quit, buy, version label) appears only on the main
            // menu, where gomode is empty.
            if (string.IsNullOrEmpty(gomode))
            {
                // Only one of the two music buttons draws each call, chosen by music_state. Either
                // click flips both the music flag and the sound-effects flag.
                if (GLOBAL_MUSIC.music_state && GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), music_btn_on))
                {
                    GLOBAL_MUSIC.music_state = !GLOBAL_MUSIC.music_state;
                    GLOBAL_MUSIC.sound_fx_state = !GLOBAL_MUSIC.sound_fx_state;
                }       
                if (!GLOBAL_MUSIC.music_state && GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), music_btn_off))
                {
                    GLOBAL_MUSIC.music_state = !GLOBAL_MUSIC.music_state;
                    GLOBAL_MUSIC.sound_fx_state = !GLOBAL_MUSIC.sound_fx_state;
                }
                // toggleFullscreen plays its own click sound, so none is played here.
                if (GUI.Button(new Rect(Screen.width / 2 + 178, Screen.height / 2 - 53, 32, 32), fs_btn))
                {
                    toggleFullscreen();
                }
                if (gametype == "standalone")
                {
                    if (GUI.Button(new Rect(Screen.width - 33, 1, 32, 32), close_btn))
                    {
                        Application.Quit();
                    }
                }
                if (string.IsNullOrEmpty(gomode) && GUI.Button(new Rect(Screen.width / 2 + 141, Screen.height / 2 - 53, 32, 32), buy_astrox))
                {
                    gomode = "Buy";
                    if (GLOBAL_MUSIC.sound_fx_state)
                    {
                        click_sound.Play();
                    }
                }
                // Shows the static build_number string in the toolbar row.
                GUI.Label(new Rect(Screen.width / 2 - 220, Screen.height / 2 - 53, 400, 50), "<size='12'>" + "<color='#FFFFFFff'>" + "Version 1.0 / Build: " + build_number + "</color>" + "</size>");
            }

            // GUI.color is reset here because the fade and earlier branches may have left it
            // changed.
            GUI.color = new Color(1, 1, 1, 1);
            // Each main-menu button also checks that gomode is still empty, so once one click
            // changes the state, the buttons below it in the same call are not drawn.
            if (string.IsNullOrEmpty(gomode) && GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 45, 200, 40), "New Game"))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                // When all three slot keys hold data there is no free slot, so the player is sent
                // to the slot list instead of the name entry.
                if (!string.IsNullOrEmpty(PlayerPrefs.GetString("main_data_1")) && !string.IsNullOrEmpty(PlayerPrefs.GetString("main_data_2")) && !string.IsNullOrEmpty(PlayerPrefs.GetString("main_data_3")))
                {
                    gomode = "Select Game";
                }
                else
                {
                    gomode = "New Player";
                }
            }
            if (string.IsNullOrEmpty(gomode) && GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 90, 200, 40), "Load Game"))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                // Clears import mode so the slot list, not the paste box, is shown.
                import_mode = false;
                gomode = "Select Game";
            }
            if (string.IsNullOrEmpty(gomode) && GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 135, 200, 40), "Credits"))
            {
                gomode = "Credits";
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
        }
        GUI.color = new Color(1, 1, 1, 1);
        // The panels below are independent if blocks, not else-ifs, so a state change made by one
        // panel's button can let a later block in the same call draw its panel at once.
        if (gomode == "Select Game")
        {
            if (!import_mode)
            {
                GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 - 53, 300, 30), "<size='18'>" + "<color='#FFFFFFff'>" + "Load Saved Game" + "</color>" + "</size>");
            }
            if (import_mode)
            {
                GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 - 53, 300, 30), "<size='18'>" + "<color='#FFFFFFff'>" + "Import Saved Game to Slot 3" + "</color>" + "</size>");
            }
            GUI.color = new Color(1, 0.5f, 0.5f, 1);
            // Tinted red to set it apart. It calls wipeAllSavedgames, which removes every
            // PlayerPrefs key; savecheck is already cached, so the cookie warning does not return
            // this session.
            if (GUI.Button(new Rect(Screen.width - 150, Screen.height - 32, 150, 32), "Clear All"))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                wipeAllSavedgames();
            }
            GUI.color = new Color(1, 1, 1, 1);
            // Draws the three slots, the import control and the delete confirmation, and can
            // itself change gomode.
            loadSavedGameDetails();
        }
        if (gomode == "New Player")
        {
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 - 53, 300, 30), "<size='18'>" + "<color='#FFFFFFff'>" + "Create New Game" + "</color>" + "</size>");
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 + 20, 400, 60), "<size='12'>" + "<color='#FFFFFFff'>" + "Please enter your Player Name in the box below. When finished, click the CREATE button to continue." + "</color>" + "</size>");
            // Naming the field and focusing it on every call keeps keyboard input going into the
            // name box without a click.
            GUI.SetNextControlName("MyTextField");
            player_name = GUI.TextField(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 200, 40), player_name, 10);
            GUI.FocusControl("MyTextField");
            if (GUI.Button(new Rect(Screen.width / 2, Screen.height / 2 + 100, 200, 40), "Create"))
            {
                // Moves on to the intro panel with whatever is in player_name.
                gomode = "Intro 1";
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            // Returns to the main menu; player_name keeps what was typed.
            if (GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), back_btn))
            {
                gomode = string.Empty;
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
        }
        if (gomode == "Intro 1")
        {
            // The intro and customize panels use a 900×512 window centred on screen, and the logo
            // and title box are hidden in these states.
            GUI.DrawTexture(new Rect(Screen.width / 2 - 450, Screen.height / 2 - 256, 900, 512), window_box);
            GUI.Label(new Rect(Screen.width / 2 - 425, Screen.height / 2 - 247, 800, 50), "<size='20'>" + "<color='#FFFFFFff'>" + "Sentenced to : Astrox" + "</color>" + "</size>");
            if (GUI.Button(new Rect(Screen.width / 2 + 405, Screen.height / 2 - 245, 32, 32), back_btn))
            {
                gomode = "New Player";
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            GUI.DrawTexture(new Rect(Screen.width / 2 - 420, Screen.height / 2 - 196, 340, 400), prisoner_face);
            // Draws the portrait chosen by pilot_face on top of the frame texture.
            GUI.DrawTexture(new Rect(Screen.width / 2 - 390, Screen.height / 2 - 136, 288, 288), sprites_characters[pilot_face]);
            if (GUI.Button(new Rect(Screen.width / 2 - 420, Screen.height / 2 + 152, 343, 51), "Select Inmate Photo"))
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                // Wraps around the portrait array, for example with 8 sprites index 7 goes to 8
                // and resets to 0.
                pilot_face += 1;
                if (pilot_face >= sprites_characters.Length)
                {
                    pilot_face = 0;
                }
            }
            GUI.Label(new Rect(Screen.width / 2 - 404, Screen.height / 2 - 172, 160, 50), "<size='18'>" + "<color='#FFFFFFff'>" + player_name + "</color>" + "</size>");
            // Shows difficulty_rating as last computed on the customize panel.
            GUI.Label(new Rect(Screen.width / 2 - 404, Screen.height / 2 - 152, 160, 50), "<size='12'>" + "<color='#FFFFFFff'>" + "Difficulty: %" + difficulty_rating + "</color>" + "</size>");
            GUI.Label(new Rect(Screen.width / 2 - 40, Screen.height / 2 - 190, 440, 500), "<size='14'>" + "<color='#FFFFFFff'>" + "For 'Thought crimes against the Corporate Federation (CoFed)'. You have been sentenced to Astrox, a deep space, Financial Rehabilitation Sector. Your assignment, pay your fine, and earn your freedom." + "\n\n" + "Astrox is a very dangerous place, it is up to you to provide adequate defences against pirates who have taken control of this sector. Local merchants provide all the equipment you will need to survive, so spend your earnings wisely if you want to live." + "\n\n" + "Everyone out here has a job to do... " + "</color>" + "</size>");
            string OBJECTIVE = string.Empty;
            // The objective text comes from GENERATOR's win settings; a win type other than
            // "Destroy" or "Earn" leaves it empty.
            if (GENERATOR.genopt_game_win == "Destroy")
            {
                OBJECTIVE = "Destroy All Officers";
            }
            else if (GENERATOR.genopt_game_win == "Earn")
            {
                OBJECTIVE = "Earn " + GENERATOR.genopt_game_win_a + " " + GENERATOR.genopt_game_win_b;
            }
            GUI.Label(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 100, 500, 50), "<size='18'>" + "<color='#7474A3ff'>" + "OBJECTIVE: " + "</color>" + OBJECTIVE + "</size>");
            // Opens the customize panel, which returns here through Ready or the back button.
            if (GUI.Button(new Rect(Screen.width / 2 - 40, Screen.height / 2 + 152, 200, 50), "Customize"))
            {
                gomode = "Intro 2";
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            // Green tint for the Launch button only; white is restored after it.
            GUI.color = new Color(0, 1, 0, 1);
            if (GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 + 152, 200, 50), "<size='16'>Launch</size>"))
            {
                // Starts the fade; the fade block at the end of OnGUI loads the scene once alpha
                // passes 1, with PLAYER_gamemode set to "New".
                gomode = "New Game";
                fader = true;
                alphaFadeValue = 0;
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            GUI.color = new Color(1, 1, 1, 1);
        }
        if (gomode == "Intro 2")
        {
            GUI.DrawTexture(new Rect(Screen.width / 2 - 450, Screen.height / 2 - 256, 900, 512), window_box);
            if (GUI.Button(new Rect(Screen.width / 2 + 405, Screen.height / 2 - 245, 32, 32), back_btn))
            {
                gomode = "Intro 1";
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            GUI.Label(new Rect(Screen.width / 2 - 425, Screen.height / 2 - 247, 800, 50), "<size='20'>" + "<color='#FFFFFFff'>" + "Customize the Astrox System" + "</color>" + "</size>");
            // Draws every generator option and writes the values straight into GENERATOR's static
            // fields, so choices stay in effect after returning to the intro panel.
            customGalaxyOptions();
            GUI.color = new Color(1, 1, 1, 1);
            GUI.color = Color.green;
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 200, 200, 50), "Ready"))
            {
                gomode = "Intro 1";
            }
            GUI.color = Color.white;
        }
        if (gomode == "Credits")
        {
            if (GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), back_btn))
            {
                gomode = string.Empty;
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 - 53, 400, 100), "<size='14'>" + "<color='#FFFFFFff'>" + "Credits:" + "\n\n\n\n" + "Astrox - by Sam Rivers (starforge)" + "</color>" + "</size>");
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 + 30, 400, 200), "<size='12'>" + "<color='#999999ff'>" + "All Music and Sound FX were created using FLstudio 10." + "\n" + "3D Models were created and textured using Blender." + "\n" + "2d Art was created using Fireworks." + "\n" + "Contact me via contact@astrox-dev.example" + "\n" + "Download music at music.example/starforge" + "\n" + "Astrox Dev Videos : videos.example/starforge" + "\n" + "Special Thanx: Alex Tern, Robin Vale, Casey Ford, Jordan Pike, Morgan Lee" + "</color>" + "</size>");
        }
        if (gomode == "Buy")
        {
            if (GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), back_btn))
            {
                gomode = string.Empty;
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
            }
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 - 53, 400, 100), "<size='14'>" + "<color='#FFFFFFff'>" + "Help Support Astrox!" + "\n\n\n\n" + "Astrox - Windows, Mac, Linux ($9.99)" + "</color>" + "</size>");
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 + 30, 400, 200), "<size='13'>" + "<color='#999999ff'>" + "I have greatly enjoyed working on Astrox. I would love to devote more time to my games, but life and bills can get in the way. By purchasing a copy of Astrox, you are helping me achieve my dream of making games full time. I thank you all for your continued feedback and support. See ya in Astrox 2! " + "</color>" + "</size>");
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 135, 200, 40), "Buy Astrox $9.99"))
            {
                // The string is run as JavaScript in the hosting web page through ExternalEval, so
                // it only has an effect in the web player.
                string url = "window.open('http://www.desura.com/games/astrox',' Buy Astrox ($9.99) for Win, Mac, Linux! ')";
                Application.ExternalEval(url);
            }
        }

        // The fade block runs after all panels so the black overlay is drawn over them.
        if (fader)
        {
            // Alpha grows 0.007 per OnGUI call, and OnGUI runs for several events per frame. About
            // 143 calls are needed to pass 1 (1 ÷ 0.007 ≈ 142.9).
            alphaFadeValue += (float)0.007;
            Color fadeColor = GUI.color;
            fadeColor.a = alphaFadeValue;
            GUI.color = fadeColor;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
            // Removing a tenth each call multiplies the scale by 0.9, so from 1 it drops below
            // 0.01 after 44 calls (0.9^44 ≈ 0.0097) and is then held at 0.01.
            black_box_scale -= black_box_scale / 10;
            if (black_box_scale < 0.01f)
            {
                black_box_scale = 0.01f;
            }
            // Alpha is put back to 1 so the popup and labels drawn next are fully opaque over the
            // black overlay.
            fadeColor = GUI.color;
            fadeColor.a = 1f;
            GUI.color = fadeColor;
            // Alpha is clamped to 1, but the next call adds 0.007 again, so this block repeats on
            // every call until the scene switches.
            if (gomode == "New Game" && alphaFadeValue > 1)
            {
                alphaFadeValue = 1;
                PLAYER_gamemode = "New";
                GUI.DrawTexture(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 100, 450, 200), popup_box);
                GUI.Label(new Rect(Screen.width / 2 - 190, Screen.height / 2 - 91, 400, 70), "<size='16'>" + "<color='#FFFFFFff'>" + "Building Astrox..." + "</color>" + "</size>");
                GUI.Label(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 40, 400, 70), "<size='14'>" + "<color='#FFFFFFff'>" + loading_text + "</color>" + "</size>");
                // Objects held by GLOBAL_VARS are cleared before the game scene is loaded.
                GLOBAL_VARS.wipeAllObjects();
                Application.LoadLevel("game");
            }
            // Same sequence as the new-game branch, but sets PLAYER_gamemode to "Load" so the
            // scene restores slot save_slot.
            if (gomode == "Load Game" && alphaFadeValue > 1)
            {
                alphaFadeValue = 1;
                PLAYER_gamemode = "Load";
                GUI.DrawTexture(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 100, 450, 200), popup_box);
                GUI.Label(new Rect(Screen.width / 2 - 190, Screen.height / 2 - 91, 400, 70), "<size='16'>" + "<color='#FFFFFFff'>" + "Loading Astrox..." + "</color>" + "</size>");
                GUI.Label(new Rect(Screen.width / 2 - 170, Screen.height / 2 - 40, 400, 70), "<size='14'>" + "<color='#FFFFFFff'>" + loading_text + "</color>" + "</size>");
                GLOBAL_VARS.wipeAllObjects();
                Application.LoadLevel("game");
            }
        }
    }

    /// <summary>
    /// DeleteAll removes every PlayerPrefs key for the application, including the test key and all
    /// three slots, not just one save.
    /// </summary>
    public virtual void wipeAllSavedgames()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Called on every OnGUI call while gomode is "Select Game". It rereads the three slot keys
    /// each time, so a deletion shows on the next call. Each non-empty key is split on '^' and must
    /// give more than one part to be valid. Its first part, split on '~', supplies play time in
    /// seconds (field 0), name (1), credits (2) and portrait index (21). Rows sit at y offsets +10,
    /// +55 and +100.
    /// </summary>
    public virtual void loadSavedGameDetails()
    {
        // Back clears a pending deletion and import mode as well as the state, so neither carries
        // over into a later visit.
        if (GUI.Button(new Rect(Screen.width / 2 + 215, Screen.height / 2 - 53, 32, 32), back_btn))
        {
            gomode = string.Empty;
            wipeplayer = 0;
            import_mode = false;
        }
        player_data_1 = PlayerPrefs.GetString("main_data_1");
        player_data_2 = PlayerPrefs.GetString("main_data_2");
        player_data_3 = PlayerPrefs.GetString("main_data_3");
        // These locals are reused by all three slot blocks, each of which overwrites them before
        // use.
        string[] slot;
        string[] arr;
        string basics;
        int pTime_h = 0;
        int pTime_m = 0;
        int pTime_s = 0;
        float pTime = 0f;
        float pCredits = 0f;
        string pName = null;
        int pFacePick = 0;
        if (!import_mode)
        {
            if (!string.IsNullOrEmpty(player_data_1) && player_data_1 != null)
            {
                // Split on '^' first; a string with no '^' yields one part and is shown as Bad
                // Data.
                slot = player_data_1.Split("^"[0]);
                if (slot.Length > 1)
                {
                    basics = slot[0];
                    arr = basics.Split("~"[0]);
                    pCredits = UnityBuiltins.parseFloat(arr[2]);
                    pName = arr[1];
                    pFacePick = UnityBuiltins.parseInt(arr[21]);
                    pTime = UnityBuiltins.parseFloat(arr[0]);
                    // A stored time of 0 is shown as 420 seconds, which the formatting below
                    // prints as 00:07:00.
                    if (pTime == 0)
                    {
                        pTime = 420f;
                    }
                    // Worked example: 3725 seconds gives 3725 / 3600 = 1 hour, (3725 % 3600) / 60
                    // = 125 / 60 = 2 minutes and 3725 % 60 = 5 seconds, shown as 01:02:05.
                    pTime_h = (int)(pTime / 3600);
                    pTime_m = (int)((pTime % 3600) / 60);
                    pTime_s = (int)(pTime % 60);
                    // "C0" formats credits as currency with no decimal places, using the current
                    // culture's symbol.
                    GUI.Label(new Rect(Screen.width / 2 + 60, Screen.height / 2 + 5, 200, 60), "<size='12'>" + "<color='#FFFFFFff'>" + "Time " + pTime_h.ToString("00") + ":" + pTime_m.ToString("00") + ":" + pTime_s.ToString("00") + "</color>" + "<color='#66FF99ff'>" + "\n" + pCredits.ToString("C0") + " " + "</color>" + "</size>");
                    // Clicking the player's name picks this slot and starts the fade; the fade
                    // block loads the game with PLAYER_gamemode "Load".
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 10, 200, 40), pName))
                    {
                        save_slot = 1;
                        fader = true;
                        alphaFadeValue = 0;
                        gomode = "Load Game";
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }
                    // The circle is 2 pixels larger and offset so it frames the 40×40 portrait.
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 12, Screen.height / 2 + 7, 42f, 42f), bg_circle);
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 14, Screen.height / 2 + 5, 40f, 40f), sprites_characters[pFacePick]);
                    // The small close button only arms deletion; the slot is cleared when CONFIRM
                    // DELETE is clicked.
                    if (GUI.Button(new Rect(Screen.width / 2 + 180, Screen.height / 2 + 10, 16, 16), close_btn))
                    {
                        wipeplayer = 1;
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }

                } else 
                {
                    // A slot that cannot be split is shown as Bad Data; clicking it arms deletion
                    // of that slot.
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 10, 200, 40), empty_box))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                        wipeplayer = 1;
                    }              
                    GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 20, 200, 40), "<size='12'>" + "<color='red'>" + "Bad Data" + "</color>" + "</size>");

                }
            }
            else
            {
                // An empty slot leads to name entry for a new game; save_slot is not changed here.
                if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 10, 200, 40), empty_box))
                {
                    gomode = "New Player";
                    if (GLOBAL_MUSIC.sound_fx_state)
                    {
                        click_sound.Play();
                    }
                }
                GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 20, 200, 40), "<size='12'>" + "<color='green'>" + "Empty Slot" + "</color>" + "</size>");
            }        
            // Same parsing and layout as slot 1, moved down 45 pixels, with save_slot 2 and
            // deletion flag 2.
            if (!string.IsNullOrEmpty(player_data_2) && player_data_2 != null)
            {
                slot = player_data_2.Split("^"[0]);
                if (slot.Length > 1)
                {
                    basics = slot[0];
                    arr = basics.Split("~"[0]);
                    pCredits = UnityBuiltins.parseFloat(arr[2]);
                    pName = arr[1];
                    pFacePick = UnityBuiltins.parseInt(arr[21]);
                    pTime = UnityBuiltins.parseFloat(arr[0]);
                    if (pTime == 0)
                    {
                        pTime = 420f;
                    }
                    pTime_h = (int)(pTime / 3600);
                    pTime_m = (int)((pTime % 3600) / 60);
                    pTime_s = (int)(pTime % 60);
                    GUI.Label(new Rect(Screen.width / 2 + 60, Screen.height / 2 + 50, 200, 60), "<size='12'>" + "<color='#FFFFFFff'>" + "Time " + pTime_h.ToString("00") + ":" + pTime_m.ToString("00") + ":" + pTime_s.ToString("00") + "</color>" + "<color='#66FF99ff'>" + "\n" + pCredits.ToString("C0") + " " + "</color>" + "</size>");
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 55, 200, 40), pName))
                    {
                        save_slot = 2;
                        fader = true;
                        alphaFadeValue = 0;
                        gomode = "Load Game";
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 12, Screen.height / 2 + 52, 42f, 42f), bg_circle);
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 14, Screen.height / 2 + 50, 40f, 40f), sprites_characters[pFacePick]);
                    if (GUI.Button(new Rect(Screen.width / 2 + 180, Screen.height / 2 + 55, 16, 16), close_btn))
                    {
                        wipeplayer = 2;
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }

                } else 
                {
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 55, 200, 40), empty_box))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                        wipeplayer = 2;
                    }              
                    GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 65, 200, 40), "<size='12'>" + "<color='red'>" + "Bad Data" + "</color>" + "</size>");

                }
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 55, 200, 40), empty_box))
                {
                    gomode = "New Player";
                    if (GLOBAL_MUSIC.sound_fx_state)
                    {
                        click_sound.Play();
                    }
                }
                GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 65, 200, 40), "<size='12'>" + "<color='green'>" + "Empty Slot" + "</color>" + "</size>");
            }   
            // Same parsing and layout as slot 1, moved down 90 pixels, with save_slot 3 and
            // deletion flag 3.
            if (!string.IsNullOrEmpty(player_data_3) && player_data_3 != null)
            {
                slot = player_data_3.Split("^"[0]);
                if (slot.Length > 1)
                {
                    basics = slot[0];
                    arr = basics.Split("~"[0]);
                    pCredits = UnityBuiltins.parseFloat(arr[2]);
                    pName = arr[1];
                    pFacePick = UnityBuiltins.parseInt(arr[21]);
                    pTime = UnityBuiltins.parseFloat(arr[0]);
                    if (pTime == 0)
                    {
                        pTime = 420f;
                    }
                    pTime_h = (int)(pTime / 3600);
                    pTime_m = (int)((pTime % 3600) / 60);
                    pTime_s = (int)(pTime % 60);
                    GUI.Label(new Rect(Screen.width / 2 + 60, Screen.height / 2 + 95, 200, 60), "<size='12'>" + "<color='#FFFFFFff'>" + "Time " + pTime_h.ToString("00") + ":" + pTime_m.ToString("00") + ":" + pTime_s.ToString("00") + "</color>" + "<color='#66FF99ff'>" + "\n" + pCredits.ToString("C0") + " " + "</color>" + "</size>");
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 200, 40), pName))
                    {
                        save_slot = 3;
                        fader = true;
                        alphaFadeValue = 0;
                        gomode = "Load Game";                
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 12, Screen.height / 2 + 97, 42f, 42f), bg_circle);
                    GUI.DrawTexture(new Rect(Screen.width / 2 + 14, Screen.height / 2 + 95, 40f, 40f), sprites_characters[pFacePick]);
                    if (GUI.Button(new Rect(Screen.width / 2 + 180, Screen.height / 2 + 100, 16, 16), close_btn))
                    {
                        wipeplayer = 3;
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                    }

                } else 
                {
                    if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 200, 40), empty_box))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            click_sound.Play();
                        }
                        wipeplayer = 3;
                    }              
                    GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 110, 200, 40), "<size='12'>" + "<color='red'>" + "Bad Data" + "</color>" + "</size>");
                 }
            }
            else
            {
                if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 200, 40), empty_box))
                {
                    gomode = "New Player";
                    if (GLOBAL_MUSIC.sound_fx_state)
                    {
                        click_sound.Play();
                    }
                }
                GUI.Label(new Rect(Screen.width / 2 - 135, Screen.height / 2 + 110, 200, 40), "<size='12'>" + "<color='green'>" + "Empty Slot" + "</color>" + "</size>");
            }
            GUI.color = new Color(1, 1, 1, 1);
            // Sets save_slot to 4 for the import path, clears any earlier pasted text and switches
            // the panel to the paste box from the next call.
            if (GUI.Button(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 155, 200, 40), "Import to 3"))
            {
                save_slot = 4;
                GLOBAL_VARS.GAME_save_data = string.Empty;
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                import_mode = true;
                wipeplayer = 0;
            }
            GUI.color = new Color(1, 1, 1, 1);
        }
        else
        {
            GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 + 20, 400, 90), "<size='12'>" + "<color='#FFFFFFff'>" + "Paste your SAVED DATA from the text file into the box below using CTRL + V. Then press the IMPORT button. This function will cause the game to hang for a moment while the data is processed." + "</color>" + "</size>");
            // The text field accepts up to 1,000,000 characters so a whole exported save can be
            // pasted in.
            GLOBAL_VARS.GAME_save_data = GUI.TextField(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 120, 200, 40), GLOBAL_VARS.GAME_save_data, 1000000);
            // The button is evaluated before the length test, so a click with 250 or fewer
            // characters is consumed and does nothing.
            if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 165, 200, 40), "Import") && GLOBAL_VARS.GAME_save_data.Length > 250)
            {
                if (GLOBAL_MUSIC.sound_fx_state)
                {
                    click_sound.Play();
                }
                GUI.Label(new Rect(Screen.width / 2 - 195, Screen.height / 2 + 220, 400, 80), "<size='12'>" + "<color='#FFFFFFff'>" + "Two Moments Please..." + "</color>" + "</size>");
                // decryptData runs at once inside this GUI call, which is why the text warns that
                // the game will hang. After it returns, the fade starts toward loading with
                // save_slot 4.
                GLOBAL_VARS.decryptData(GLOBAL_VARS.GAME_save_data);
                save_slot = 4;
                fader = true;
                alphaFadeValue = 0;
                import_mode = false;
                gomode = "Load Game";
            }
        }
        // The confirmation button appears whenever a slot is armed, below the slot list, and stays
        // until it is clicked or Back is pressed.
        if (wipeplayer != 0 && GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 215, 200, 40), "CONFIRM DELETE"))
        {
            if (GLOBAL_MUSIC.sound_fx_state)
            {
                click_sound.Play();
            }
            // Only the armed slot's key is overwritten with null; the IsNullOrEmpty tests above
            // then decide how that slot is shown on the next call.
            if (wipeplayer == 1)
            {
                PlayerPrefs.SetString("main_data_1", null);
            }
            if (wipeplayer == 2)
            {
                PlayerPrefs.SetString("main_data_2", null);
            }
            if (wipeplayer == 3)
            {
                PlayerPrefs.SetString("main_data_3", null);
            }
            wipeplayer = 0;
        }
    }

    /// <summary>
    /// Each call adds a new AudioSource component to this GameObject and configures it from the
    /// arguments; Awake uses it once for the click sound.
    /// </summary>
    public virtual AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }

    /// <summary>
    /// Draws a tooltip box centred horizontally on the mouse, 10 pixels below it and 70 pixels
    /// tall. Width is 8/3 pixels per character with a 100-pixel minimum: 30 characters gives 80,
    /// raised to 100, and 60 characters gives 160.
    /// </summary>
    public static void titleToolTip(string label)
    {
        GUIStyle ss = new GUIStyle(GUI.skin.label);
        ss.fontSize = 12;
        ss.alignment = TextAnchor.MiddleCenter;
        int len = label.Length;

        int dialogWidth = (int)(len * 8f / 3);
        int myX = 0;

        if (dialogWidth < 100)
        {
            dialogWidth = 100;
        }

        // myX becomes minus half the width, so mouse.x − width − myX equals mouse.x − width/2.
        // With width 160 and mouse.x 400 the box spans 320 to 480.
        myX -= dialogWidth / 2;

        // Input.mousePosition has its origin at the bottom-left while GUI rectangles start at the
        // top-left, so y is flipped by subtracting it from Screen.height.
        GUI.DrawTexture(new Rect(Input.mousePosition.x - dialogWidth - myX, Screen.height - Input.mousePosition.y + 10, dialogWidth, 70), black_box);
        GUI.Box(new Rect(Input.mousePosition.x - dialogWidth - myX, Screen.height - Input.mousePosition.y + 10, dialogWidth, 70), string.Empty);
        // The label is inset 5 pixels from the left and uses a centred 12-point style made from
        // the current skin's label.
        GUI.Label(new Rect(Input.mousePosition.x - dialogWidth - myX + 5, Screen.height - Input.mousePosition.y + 10, dialogWidth - 5, 70), label, ss);
    }

    /// <summary>
    /// When fullscreen, it switches to a 900×650 window; when windowed, it switches to the
    /// desktop's current resolution in fullscreen.
    /// </summary>
    public virtual void toggleFullscreen()
    {
        if (GLOBAL_MUSIC.sound_fx_state)
        {
            click_sound.Play();
        }
        if (Screen.fullScreen)
        {
            Screen.SetResolution(900, 650, false);
        }
        else
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        Screen.fullScreen = !Screen.fullScreen;
        print("toggle fullscreen");
    }

    /// <summary>
    /// Static, so it only reads and writes static state. It draws four columns of label-and-slider
    /// pairs at x offsets −400, −200, 0 and +200 from centre. Each label's GUIContent carries its
    /// tooltip text in tmp, and the hovered control's tooltip is drawn at the end. Casting slider
    /// floats to int truncates, so integer options reach their maximum only at the far right of the
    /// slider.
    /// </summary>
    public static void customGalaxyOptions()
    {
        string tmp = string.Empty;

        GUI.Label(new Rect(Screen.width / 2 - 120, Screen.height / 2 - 180, 350, 50), "<size='24'>" + "<color='#FFFFFFff'>" + "Difficulty Rating: %" + difficulty_rating + "</color>" + "</size>");
        tmp = "This Options sets the total number of explorable maps.";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 124, 190, 30), new GUIContent("Systems: " + GENERATOR.number_of_systems, tmp));
        // For example a slider value of 12.9 is stored as 12 systems; 50 needs the handle at the
        // far end.
        GENERATOR.number_of_systems = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 100, 190, 20), (float)GENERATOR.number_of_systems, (float)5, (float)50));
        tmp = "How will the systems in the galaxy be placed? Spiral, or Random?";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 84, 190, 30), new GUIContent("Layout: " + GENERATOR.genopt_map_design, tmp));
        // A 0 to 1 slider truncated to int gives 1 only at the right end, so the slider works as a
        // two-way switch.
        selector_1 = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 60, 190, 20), (float)selector_1, (float)0, (float)1));
        if (selector_1 == 0)
        {
            GENERATOR.genopt_map_design = "Random";
        }
        else if (selector_1 == 1)
        {
            GENERATOR.genopt_map_design = "Spiral";
        }
        tmp = "How will the warp gates connect the maps together? Linear, or Mixed.";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 44, 190, 30), new GUIContent("Warp Gates: " + GENERATOR.genopt_map_gates, tmp));
        selector_2 = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 20, 190, 20), (float)selector_2, (float)0, (float)1));
        if (selector_2 == 0)
        {
            GENERATOR.genopt_map_gates = "Linear";
        }
        else if (selector_2 == 1)
        {
            GENERATOR.genopt_map_gates = "Mixed";
        }
        tmp = "Would you like different colors for each map, or just the default dark grey? (Off/On)";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 4, 190, 30), new GUIContent("Colors: " + GENERATOR.genopt_map_color, tmp));
        selector_3 = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 20, 190, 20), (float)selector_3, (float)0, (float)1));
        // This mapping runs the other way from the other switches: the right end (1) stores
        // "Default" and the left end (0) stores "Random".
        if (selector_3 == 1)
        {
            GENERATOR.genopt_map_color = "Default";
        }
        else if (selector_3 == 0)
        {
            GENERATOR.genopt_map_color = "Random";
        }
        tmp = "Set the maximum number of stations allowed per each map.";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 34, 190, 30), new GUIContent("Stations: " + GENERATOR.number_of_stations_per_map, tmp));
        GENERATOR.number_of_stations_per_map = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 60, 190, 20), (float)GENERATOR.number_of_stations_per_map, (float)1, (float)5));
        tmp = "Modify how much the jobs pay. Low(.25-5.0)High";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 76, 190, 30), new GUIContent("Job Pay: " + GENERATOR.genopt_jobpay_modifier, tmp));
        // Job pay is stored as the raw slider float, with no rounding.
        GENERATOR.genopt_jobpay_modifier = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 100, 190, 20), GENERATOR.genopt_jobpay_modifier, 0.25f, 5f);
        tmp = "Travel game speed. Slow(.2-5)Fast";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 116, 190, 30), new GUIContent("Game Speed: " + GENERATOR.genopt_ship_speed_modifier, tmp));
        // The label above shows the value before this rounding. The rounded value is fed into the
        // slider, and the slider's unrounded result is rounded on the next call, for example 1.57
        // becomes 1.6.
        GENERATOR.genopt_ship_speed_modifier = roundDecimal(GENERATOR.genopt_ship_speed_modifier);
        GENERATOR.genopt_ship_speed_modifier = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 140, 190, 20), GENERATOR.genopt_ship_speed_modifier, 0.25f, 5f);
        tmp = "Modify Energy Recharge rate for all ships in game. Slow(.25-5.0)Fast";
        GUI.Label(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 154, 190, 30), new GUIContent("Recharge: " + GENERATOR.genopt_recharge_energy_speed_modifier, tmp));
        GENERATOR.genopt_recharge_energy_speed_modifier = GUI.HorizontalSlider(new Rect(Screen.width / 2 - 400, Screen.height / 2 + 180, 190, 20), GENERATOR.genopt_recharge_energy_speed_modifier, 0.25f, 5f);
        tmp = "Do pirates respawn after you kill the Officer of the map? Off(0-1)On";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 124, 190, 30), new GUIContent("Respawn Pirates: " + GENERATOR.genopt_pirate_respawn, tmp));
        // Respawn is a 0 or 1 switch; choosing an "Earn" acquire type below also sets it.
        GENERATOR.genopt_pirate_respawn = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 190, 20), (float)GENERATOR.genopt_pirate_respawn, (float)0, (float)1));
        tmp = "Modify officer bounty payments (Bounty x Ship Level). Low(100-10000)High";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 84, 190, 30), new GUIContent("Officer Bounty: x " + GENERATOR.genopt_officer_bonus, tmp));
        // Bounty multiplier from 100 to 10000, truncated to int.
        GENERATOR.genopt_officer_bonus = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 60, 190, 20), (float)GENERATOR.genopt_officer_bonus, (float)100, (float)10000));
        tmp = "How long to wait for pirate spawns. Short(1-5)Long";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 44, 190, 30), new GUIContent("Pirate Spawn Rate: " + GENERATOR.genopt_pirate_spawn_rate, tmp));
        GENERATOR.genopt_pirate_spawn_rate = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 20, 190, 20), (float)GENERATOR.genopt_pirate_spawn_rate, (float)1, (float)5));
        tmp = "Up to how many pirates will spawn in the squad. Low(1-5)High";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 4, 190, 30), new GUIContent("Pirate Spawn Count: " + GENERATOR.genopt_pirate_count, tmp));
        GENERATOR.genopt_pirate_count = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 20, 190, 20), (float)GENERATOR.genopt_pirate_count, (float)1, (float)5));
        tmp = "How strong are the pirates offensive and defensive modules. Weak(1-100)Insane";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 36, 190, 30), new GUIContent("Pirate Strength: " + GENERATOR.genopt_pirate_strength, tmp));
        GENERATOR.genopt_pirate_strength = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 60, 190, 20), (float)GENERATOR.genopt_pirate_strength, (float)1, (float)100));
        tmp = "Base speed modifier for all pirates. Slow(1-5)Fast";
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 76, 190, 30), new GUIContent("Pirate Speed: " + GENERATOR.genopt_pirate_speed, tmp));
        GENERATOR.genopt_pirate_speed = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 - 200, Screen.height / 2 + 100, 190, 20), (float)GENERATOR.genopt_pirate_speed, (float)1, (float)5));
        tmp = "Maximum number of rocks in a cluster of asteroids. Low(1-5)High";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 124, 190, 30), new GUIContent("Asteroid Cluster: " + GENERATOR.genopt_rocks_count, tmp));
        GENERATOR.genopt_rocks_count = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 - 100, 190, 20), (float)GENERATOR.genopt_rocks_count, (float)1, (float)5));
        tmp = "Maximum size and value each rock could be. Small(1-5)Big";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 84, 190, 30), new GUIContent("Asteroid Size: " + GENERATOR.genopt_rocks_size, tmp));
        GENERATOR.genopt_rocks_size = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 - 60, 190, 20), (float)GENERATOR.genopt_rocks_size, (float)1, (float)5));
        tmp = "Chance that an asteroid will be rare. Normal(1-5)Rare";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 44, 190, 30), new GUIContent("Asteroid Rarity: " + GENERATOR.genopt_rocks_rarity, tmp));
        GENERATOR.genopt_rocks_rarity = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 - 20, 190, 20), (float)GENERATOR.genopt_rocks_rarity, (float)1, (float)5));
        tmp = "Difference in station prices from one to another. Small(1-5)Huge";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 - 4, 190, 30), new GUIContent("Station Prices: " + GENERATOR.genopt_stations_prices, tmp));
        GENERATOR.genopt_stations_prices = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 + 20, 190, 20), (float)GENERATOR.genopt_stations_prices, (float)1, (float)5));
        tmp = "Chance that the shipyard will sell bigger and better ships. Low(1-4)High";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 + 36, 190, 30), new GUIContent("Shipyard: " + GENERATOR.genopt_stations_ships, tmp));
        GENERATOR.genopt_stations_ships = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 + 60, 190, 20), (float)GENERATOR.genopt_stations_ships, (float)1, (float)4));
        tmp = "Chance that the shop will sell a large number of items. Low(1-4)High";
        GUI.Label(new Rect(Screen.width / 2, Screen.height / 2 + 76, 190, 30), new GUIContent("Market: " + GENERATOR.genopt_stations_shop, tmp));
        GENERATOR.genopt_stations_shop = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2, Screen.height / 2 + 100, 190, 20), (float)GENERATOR.genopt_stations_shop, (float)1, (float)4));
        tmp = "How many credits should you be allowed to start the new game with?";
        GUI.Label(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 124, 190, 30), new GUIContent("Start Credits: " + GENERATOR.genopt_game_start_credits, tmp));
        // The slider counts 500-credit steps from 1 to 1000. The − and + buttons fine-tune it but
        // stop at 1 and 999, while the slider itself can reach 1000.
        GENERATOR.genopt_tmp_credits_slider = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 + 220, Screen.height / 2 - 100, 150, 20), (float)GENERATOR.genopt_tmp_credits_slider, (float)1, (float)1000));
        if (GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 100, 20, 20), new GUIContent("-", tmp)) && GENERATOR.genopt_tmp_credits_slider > 1)
        {
            GENERATOR.genopt_tmp_credits_slider += -1;
        }
        if (GUI.Button(new Rect(Screen.width / 2 + 370, Screen.height / 2 - 100, 20, 20), new GUIContent("+", tmp)) && GENERATOR.genopt_tmp_credits_slider < 999)
        {
            GENERATOR.genopt_tmp_credits_slider += 1;
        }
        // Start credits are the step count × 500: 5 gives 2500 (the Reset default) and 1000 gives
        // 500000.
        GENERATOR.genopt_game_start_credits = (GENERATOR.genopt_tmp_credits_slider * 500);
        tmp = "What ship will you be given to start the new game with?";
        string ships_manifest = "Scout,Interceptor,Infiltrator,Corvette,Frigate,Cruiser,Destroyer,Battlecruiser,Battleship,Carrier,Assault Fighter,Tactical Cruiser,Transport Carrier,Patrol Carrier,Assault Carrier,Transport Liner,Mega Transport Liner,Tactical Battleship,Drone Cruiser,Assault Cruiser";
        // The list has 20 ship names, so the index slider below covers 0 to 19. The label reads
        // the index stored from the previous call, before the slider updates it.
        string[] ships_summary = ships_manifest.Split(","[0]);
        GUI.Label(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 84, 200, 30), new GUIContent("Ship: " + ships_summary[GENERATOR.genopt_game_start_ship], tmp));
        GENERATOR.genopt_game_start_ship = ((int)GUI.HorizontalSlider(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 60, 190, 20), (float)GENERATOR.genopt_game_start_ship, (float)0, (float)(ships_summary.Length - 1)));
        tmp = "How will you win the game? DESTORY all pirate bosses? EARN a number of something?";
        // The button cycles the win type between "Destroy" and "Earn"; "Collect" moves to
        // "Destroy", and any other value is left as it is.
        if (GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 - 44, 200, 30), new GUIContent("Win By: " + GENERATOR.genopt_game_win, tmp)))
        {
            if (GENERATOR.genopt_game_win == "Destroy")
            {
                GENERATOR.genopt_game_win = "Earn";
            }
            else if (GENERATOR.genopt_game_win == "Earn")
            {
                GENERATOR.genopt_game_win = "Destroy";
            }
            else if (GENERATOR.genopt_game_win == "Collect")
            {
                GENERATOR.genopt_game_win = "Destroy";
            }
        }
        if (GENERATOR.genopt_game_win == "Earn")
        {
            tmp = "What amount of something will you have to acquire to win the game?";
            if (GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 + 0, 200, 30), new GUIContent("Acquire Amount: " + GENERATOR.genopt_game_win_a, tmp)))
            {
                // Each click sets the amount to 2 × amount + 100: 100, 300, 700, 1500, 3100 and so
                // on up to 819100. The next value, 1638300, is over 1,250,000 and resets to 100.
                GENERATOR.genopt_game_win_a += 100 + GENERATOR.genopt_game_win_a;
                if (GENERATOR.genopt_game_win_a > 1250000)
                {
                    GENERATOR.genopt_game_win_a = 100;
                }
            }
            tmp = "What 'something' will you have to acquire to win the game? ";
            if (GUI.Button(new Rect(Screen.width / 2 + 200, Screen.height / 2 + 40, 200, 40), new GUIContent("<size='12'>" + "Acquire Type: " + GENERATOR.genopt_game_win_b + "</size>", tmp)))
            {
                // Cycles Credits → Kills → Boss Kills → Rocks Mined → Credits. Both kill types
                // turn pirate respawn on and the others turn it off, so a kill target can keep
                // finding pirates.
                if (GENERATOR.genopt_game_win_b == "Credits")
                {
                    GENERATOR.genopt_game_win_b = "Kills";
                    GENERATOR.genopt_pirate_respawn = 1;
                }
                else if (GENERATOR.genopt_game_win_b == "Kills")
                {
                    GENERATOR.genopt_game_win_b = "Boss Kills";
                    GENERATOR.genopt_pirate_respawn = 1;
                }
                else if (GENERATOR.genopt_game_win_b == "Boss Kills")
                {
                    GENERATOR.genopt_game_win_b = "Rocks Mined";
                    GENERATOR.genopt_pirate_respawn = 0;
                }
                else if (GENERATOR.genopt_game_win_b == "Rocks Mined")
                {
                    GENERATOR.genopt_game_win_b = "Credits";
                    GENERATOR.genopt_pirate_respawn = 0;
                }
            }
        }
        // Restores every generator option to its default. The credit slider step 5 matches the
        // 2500 start credits through the × 500 rule.
        if (GUI.Button(new Rect(Screen.width / 2 - 300, Screen.height / 2 + 200, 200, 50), "Reset"))
        {
            GENERATOR.number_of_systems = 10;
            GENERATOR.number_of_stations_per_map = 3;
            GENERATOR.genopt_pirate_spawn_rate = 3;
            GENERATOR.genopt_pirate_count = 1;
            GENERATOR.genopt_pirate_strength = 1;
            GENERATOR.genopt_pirate_speed = 1;
            GENERATOR.genopt_pirate_respawn = 0;
            GENERATOR.genopt_rocks_count = 2;
            GENERATOR.genopt_rocks_size = 2;
            GENERATOR.genopt_rocks_rarity = 1;
            GENERATOR.genopt_stations_prices = 1;
            GENERATOR.genopt_stations_ships = 2;
            GENERATOR.genopt_stations_shop = 2;
            GENERATOR.genopt_map_design = "Random";
            GENERATOR.genopt_map_gates = "Linear";
            GENERATOR.genopt_map_color = "Random";
            GENERATOR.genopt_game_win = "Destroy";
            GENERATOR.genopt_game_win_a = 100;
            GENERATOR.genopt_game_win_b = "Credits";
            GENERATOR.genopt_game_price_speed = 1;
            GENERATOR.genopt_game_job_speed = 1;
            GENERATOR.genopt_game_start_credits = 2500;
            GENERATOR.genopt_tmp_credits_slider = 5;
            GENERATOR.genopt_game_start_ship = 0;
            GENERATOR.genopt_jobpay_modifier = 1;
            GENERATOR.genopt_officer_bonus = 1000;
            GENERATOR.genopt_ship_speed_modifier = 1.5f;
            GENERATOR.genopt_recharge_energy_speed_modifier = 1;
        }

        // Runs after every control so GUI.tooltip holds the hovered control's text and the tooltip
        // draws on top of the panel.
        if (!string.IsNullOrEmpty(GUI.tooltip))
        {
            titleToolTip(GUI.tooltip);
        }
        // Recomputed on every call so the rating at the top of this panel and on the intro panel
        // follows the current settings.
        difficulty_rating = GENERATOR.calcDifficulty();
    }

    /// <summary>
    /// Rounds to one decimal place by scaling by 10. Mathf.Round sends .5 to the even integer, so
    /// 0.25 becomes 2.5, then 2, then 0.2, which the slider then clamps back up to its 0.25
    /// minimum.
    /// </summary>
    public static float roundDecimal(float number)
    {
        return Mathf.Round(number * 10) / 10;
    }

    public virtual void Main()
    {
    }

}
