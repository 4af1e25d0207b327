/// <summary>
/// Turns its transform by 0.01 degrees about the x axis every frame.
/// </summary>
[System.Serializable]
public class SCRIPT_GRAVE_CAM : UnityEngine.MonoBehaviour {
    public void Start() {
    }
    public void Update() => transform.Rotate(0.01f, 0f, 0f);
}
