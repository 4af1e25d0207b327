using UnityEngine;
using System;

/// <summary>A warp gate of the current system, leading to the system WARPGATE_map_id.</summary>
[Serializable]
public partial class SCRIPT_warpgate : MonoBehaviour
{
	public int WARPGATE_map_id, WARPGATE_id, WARPGATE_sprite;
	public string WARPGATE_name;

	public virtual void Awake()
	{
		// Gates belong to their system: kept while docked, cleared by a warp.
		DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void OnMouseDown()
	{
		// Clicks made while a GUI window is open must not change the target.
		if (!GLOBAL_VARS.isWindowOpen() && !SCRIPT_camera.mouseClicked_right)
		{
			GLOBAL_VARS.TARGET = gameObject;
			GLOBAL_VARS.TARGET_id = WARPGATE_id;
			GLOBAL_VARS.TARGET_sprite = WARPGATE_sprite;
			GLOBAL_VARS.TARGET_name = WARPGATE_name;
			GLOBAL_VARS.TARGET_type = "Warp Gate";
			GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
		}
	}

	public virtual void OnMouseOver()
	{
		GLOBAL_VARS.MO_TARGET = gameObject;
		GLOBAL_VARS.MO_TARGET_name = WARPGATE_name;
	}

	public virtual void OnMouseExit()
	{
		GLOBAL_VARS.MO_TARGET = null;
	}
}
