using UnityEngine;
using System;

/// <summary>
/// The game camera: follows the player's ship from `distance` away. "=" and "-" zoom in and out,
/// "m" swaps between the ship view and the galaxy map (beyond 2000); the right mouse button held
/// rotates the view and keeps clicks from picking objects.
/// </summary>
[Serializable]
public partial class SCRIPT_camera : MonoBehaviour
{
	public static float distance = 60;
	public static bool mouseClicked_right;
	public float min_distance = 10;
	public float max_distance = 12000;
	public float map_distance = 6000;
	public float ship_distance = 60;
	bool map_key_down;

	public virtual void LateUpdate()
	{
		mouseClicked_right = Input.GetMouseButton(1);
		if (Input.GetKey("=")) distance = Mathf.Max(min_distance, distance * 0.98f);
		if (Input.GetKey("-")) distance = Mathf.Min(max_distance, distance * 1.02f);
		if (Input.GetKey("m") && !map_key_down)
		{
			if (distance > 2000) { distance = ship_distance; } else { ship_distance = distance; distance = map_distance; }
		}
		map_key_down = Input.GetKey("m");
		if (mouseClicked_right) transform.RotateAround(transform.position, Vector3.up, 1);
		if (GLOBAL_VARS.PLAYER_ship)
		{
			transform.position = GLOBAL_VARS.PLAYER_ship.transform.position - Vector3.forward * distance;
		}
		GLOBAL_VARS.CAM_position = transform.position;
	}
}
