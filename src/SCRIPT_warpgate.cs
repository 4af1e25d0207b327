using UnityEngine;
using System;

/// <summary>A warp gate of the current system, leading to the system WARPGATE_map_id.</summary>
[Serializable]
public partial class SCRIPT_warpgate : MonoBehaviour
{
	public int WARPGATE_map_id, WARPGATE_id, WARPGATE_sprite;
	public string WARPGATE_name;
}
