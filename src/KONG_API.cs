/// <summary>
/// Connects to the Kongregate page API. Awake keeps this object across scene loads and asks the
/// page script to call OnKongregateAPILoaded once the API is ready. That callback fills the static
/// user fields, after which send can submit stats.
/// </summary>
[System.Serializable]
public class KONG_API : UnityEngine.MonoBehaviour {
    [System.NonSerialized]
    public static bool isKongregate;
    [System.NonSerialized]
    public static int userId;
    [System.NonSerialized]
    public static string kong_username = "Guest";
    [System.NonSerialized]
    public static string gameAuthToken = string.Empty;
    public void OnKongregateAPILoaded(string userInfoString) {
        isKongregate = true;
        // Expects at least three pipe-separated parts: id, name and token.
        string[] userInfo = userInfoString.Split(new char[]{'|'});
        userId = UnityScript.Lang.UnityBuiltins.parseInt(userInfo[0]);
        kong_username = userInfo[1];
        gameAuthToken = userInfo[2];
        TITLE_SCREEN.player_name = kong_username;
    }
    public void Awake() {
        UnityEngine.Object.DontDestroyOnLoad(this);
        // The script does nothing on pages where kongregateUnitySupport is undefined.
        UnityEngine.Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){" + " kongregateUnitySupport.initAPI('KONG_API', 'OnKongregateAPILoaded');" + "};");
    }
    public static void send(string stat, int value) {
        // Before the callback runs, stats are silently dropped.
        if (isKongregate) UnityEngine.Application.ExternalCall("kongregate.stats.submit", new object[]{stat, value});
    }
}
