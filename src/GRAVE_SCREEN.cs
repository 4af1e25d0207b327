/// <summary>
/// Shows the game-over screen. Start captures the score, clears game objects through GLOBAL_VARS
/// and applies a tinted skybox. Each GUI pass draws the banner, difficulty and score, then lays a
/// transparent full-screen button over everything. A click sets TITLE_SCREEN.just_died and starts a
/// fade to black. Once the fade's alpha passes 1, the "title" scene is loaded.
/// </summary>
[System.Serializable]
public class GRAVE_SCREEN : UnityEngine.MonoBehaviour {
    public UnityEngine.GUISkin customSkin;
    public UnityEngine.Texture2D banner;
    public UnityEngine.Texture2D blackTexture;
    public bool fader;
    public float alphaFadeValue;
    public string gomode;
    public UnityEngine.Camera maincam;
    public UnityEngine.Material skyboxOBJ;
    public int tmpscore;
    public float gamescore;
    [System.NonSerialized]
    public static string PLAYER_gamemode = "New";
    public void Start() {
        fader = false;
        alphaFadeValue = 0;
        // The score is computed once here and reused on every GUI pass rather than recalculated.
        tmpscore = GLOBAL_VARS.calculateScore();
        GLOBAL_VARS.wipeAllObjects();
        UnityEngine.Color skyTint = new UnityEngine.Color(0.46f, 0.44f, 0.54f, 1f);
        skyboxOBJ.SetColor("_Tint", skyTint);
        UnityEngine.RenderSettings.skybox = skyboxOBJ;
    }
    public void OnGUI() {
        UnityEngine.GUI.skin = customSkin;
        UnityEngine.GUIStyle centeredStyle = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        centeredStyle.fontSize = 30;
        centeredStyle.alignment = UnityEngine.TextAnchor.MiddleCenter;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(5, 5, 300, 60), banner);
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 64, 300, 60), "<color='#FFFFFFff'><size='15'>Difficulty : " + GLOBAL_VARS.GAME_difficulty + "%</size></color>");
        UnityEngine.GUI.Label(new UnityEngine.Rect(10, 80, 300, 60), "<color='#FFFFFFff'><size='15'>Score : " + tmpscore + " </size></color>");
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 269, UnityEngine.Screen.height - 32, 538, 30), "<color='#FFFFFFff'><size='13'><b>Click anywhere to Continue.</b></size></color>", centeredStyle);
        // With alpha at zero the button below is invisible, but it still covers the whole screen,
        // so a click anywhere counts.
        UnityEngine.Color guiColor = UnityEngine.GUI.color;
        guiColor.a = 0;
        UnityEngine.GUI.color = guiColor;
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), "Game Over")) {
            guiColor = UnityEngine.GUI.color;
            guiColor.a = 0;
            UnityEngine.GUI.color = guiColor;
            fader = true;
            alphaFadeValue = 0;
            gomode = "Main";
            TITLE_SCREEN.just_died = true;
        }
        if (fader) {
            // The fade advances per OnGUI call, not per second; at 0.007 a step it exceeds 1 on
            // the 143rd call.
            alphaFadeValue += 0.007f;
            guiColor = UnityEngine.GUI.color;
            guiColor.a = alphaFadeValue;
            UnityEngine.GUI.color = guiColor;
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height), blackTexture);
            guiColor = UnityEngine.GUI.color;
            // Alpha is set back to opaque after the black overlay is drawn.
            guiColor.a = 1;
            UnityEngine.GUI.color = guiColor;
            // Loading waits until alpha is strictly above 1, then clamps it to 1.
            if (gomode == "Main" && !(alphaFadeValue <= 1)) {
                alphaFadeValue = 1;
                UnityEngine.Application.LoadLevel("title");
            }
        }
    }
}
