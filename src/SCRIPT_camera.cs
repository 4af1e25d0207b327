using UnityEngine;
using System;

/// <summary>The game camera: follows the player's ship at a zoom distance.</summary>
[Serializable]
public partial class SCRIPT_camera : MonoBehaviour
{
	public static float distance;
	public static bool mouseClicked_right;
}
