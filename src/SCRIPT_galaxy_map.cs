/*
 * One star on the galaxy map, kept across scene loads. Start spawns a line object for each warp
 * link listed for its map in GENERATOR and gives each line the two map ids it colours by.
 * LateUpdate hides the star while the camera is within 2000, shows it farther out with alpha
 * rising with distance, and removes it on the title scene. In the game scene, OnGUI labels the
 * star; while overview is toggled on by a click, it also lists the star's stations with market,
 * shipyard and job details, plus travel and warp buttons.
 */
using UnityEngine;

[System.Serializable]
public class SCRIPT_galaxy_map : MonoBehaviour {

/// <summary>
/// Indexes the GENERATOR and station tables; the star counts as unlocked, and its name turns lime,
/// once STATS_Highest_boss_commander_destroyed reaches MAP_id+1.
/// </summary>
public int MAP_id = 0;
public string MAP_name = "";
public string MAP_stations = "";
public string MAP_asteroids = "";
public string MAP_pirates = "";
public string MAP_special = "";
public string MAP_warpgate = "";
public string MAP_start = "";
public string MAP_colors = "";
public string MAP_galaxy_xyz = "";

public GUISkin customSkin;

public Material lineMaterial;
public GameObject map_line;

public int station_selected_id = 0;
public bool station_select = false;

public Vector2 scrollpositionA = new Vector2(0,0);

public Texture2D map_box;
public Texture2D station_icon;
public Texture2D ship_icon;
public Texture2D warp_icon;

//UI
public bool overview = false;

public Color c1 = Color.white;
public Color c2 = new Color(1,1,1,1);

public Texture2D sensors_you;
public Texture2D overview_star_btn;

//END UI

public virtual void Awake() 
{
DontDestroyOnLoad(transform.gameObject);
}

/// <summary>
/// Maps whose gate entry Boo's runtime treats as false get no lines.
/// </summary>
public virtual void Start()
{

//new code for generated maps
if(Boo.Lang.Runtime.RuntimeServices.ToBool(GENERATOR.MAP_warpgate[MAP_id]))
{

//for each gateway, the ids of the connected gates
foreach(string gateout_line in ((string)GENERATOR.MAP_warpgate[MAP_id]).Split(","[0]))
{

//loop apart gateway ids
string[] gate_id_ary = gateout_line.Split(":"[0]);

// Each comma-separated gate entry is a from:to pair; for "4:7,4:9" the loop runs twice, linking to
// maps 7 and 9.
int gate_from_id = int.Parse(gate_id_ary[0]);
int gate_to_id = int.Parse(gate_id_ary[1]);

  // A link is drawn only when the target map has an x:y:z position string.
  if(Boo.Lang.Runtime.RuntimeServices.ToBool(GENERATOR.MAP_galaxy_xyz[gate_to_id]))
  {

   //break up x,y,z values of end goal
   string[] xyz_new = ((string)GENERATOR.MAP_galaxy_xyz[gate_to_id]).Split(":"[0]);	 

   //break up x,y,z values of current map
   string[] xyz_old = ((string)GENERATOR.MAP_galaxy_xyz[GLOBAL_VARS.PLAYER_map_id]).Split(":"[0]);	

   // The line object sits at the target star's coordinates, while its first point is this star's
   // position.
   GameObject new_line = (GameObject)Instantiate(map_line, new Vector3(float.Parse(xyz_new[0]), float.Parse(xyz_new[1]), float.Parse(xyz_new[2])), Quaternion.identity);
   new_line.GetComponent<SCRIPT_galaxy_lines>().warpgate_from = this.MAP_id;
   new_line.GetComponent<SCRIPT_galaxy_lines>().warpgate_to = gate_to_id;

   new_line.GetComponent<LineRenderer>().material = lineMaterial;
   new_line.GetComponent<LineRenderer>().SetWidth(150, 150);

   new_line.GetComponent<LineRenderer>().SetPosition(0, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z));
   // The second point is the target's coordinates minus those of the player's current map; target
   // 100:0:0 from current 40:0:0 gives (60,0,0).
   new_line.GetComponent<LineRenderer>().SetPosition(1,new Vector3(float.Parse(xyz_new[0])-float.Parse(xyz_old[0]), float.Parse(xyz_new[1])-float.Parse(xyz_old[1]), float.Parse(xyz_new[2])-float.Parse(xyz_old[2])));

  }

}


}

}

public virtual void LateUpdate () 
{

// At exactly 2000 neither branch runs, so the star keeps its previous visibility and scale.
if(SCRIPT_camera.distance < 2000)
{
gameObject.renderer.enabled = false;
transform.localScale = new Vector3(0,0,0);	
}
else
if(SCRIPT_camera.distance > 2000)
{
gameObject.renderer.enabled = true;

float alpha = (1-(2000/SCRIPT_camera.distance));
Color tmpColor = gameObject.renderer.material.color;
tmpColor.a = alpha;
gameObject.renderer.material.color = tmpColor;

transform.localScale = new Vector3(1000f, 1000f, 1000f);
}

if(Application.loadedLevelName == "title"){Destroy(gameObject);}

}

public virtual void OnMouseDown()
{

overview = !overview;

}

public virtual void OnMouseOver() 
{
// Spins 4 degrees about y for every frame the pointer stays over the star.
transform.Rotate(0, 4, 0);

}

public virtual void OnGUI()
{

// Drawn only while the star is shown, beyond camera distance 2000, and only in the game scene.
if(gameObject.renderer.enabled == true && Application.loadedLevelName == "game")
{
GUI.skin = customSkin;

GUIStyle simpleStyleB = new GUIStyle(GUI.skin.label);simpleStyleB.fontSize = 11;
GUIStyle centeredStyle = new GUIStyle(GUI.skin.label);centeredStyle.alignment = TextAnchor.MiddleRight;
string textHex="white";
int p=0;

//star name text + details
Vector3 point = Camera.main.WorldToScreenPoint(transform.position);

string overview_text="";

GUI.DrawTexture(new Rect(Screen.width/2-10, Screen.height/2-10, 20, 20), sensors_you);

// A positive z means the star is in front of the camera; otherwise nothing more is drawn.
if(point.z > 0)
{

if(GLOBAL_VARS.STATS_Highest_boss_commander_destroyed >= MAP_id+1)
{
 textHex = "lime";
}

//invisible button for star map selection clicks
Color guiColor = GUI.color;
// Zero alpha makes the 100x100 button centred on the star invisible but still clickable; alpha is
// then set back to 1.
guiColor.a = 0;
GUI.color = guiColor;
// GUI y runs down while screen y runs up, so y is Screen.height-point.y; point.y 100 on a 768-high
// screen gives GUI y 668.
if(GUI.Button(new Rect(point.x-50, Screen.height-point.y-50, 100, 100), ""))
{
overview = !overview;
}
guiColor = GUI.color;
guiColor.a = 1;
GUI.color = guiColor;

// The black copy is drawn first, 2 pixels up and left, so it acts as a shadow under the coloured
// name.
GUI.Label (new Rect(point.x-32,Screen.height-point.y+10,200,30), "<size='18'><b><color='black'>"+MAP_id+" / "+MAP_name+"</color></b></size>");
GUI.Label (new Rect(point.x-30,Screen.height-point.y+12,200,30), "<size='18'><b><color="+textHex+">"+MAP_id+" / "+MAP_name+"</color></b></size>");

if(overview)
{

 //SHOP
 if(Boo.Lang.Runtime.RuntimeServices.ToBool(GENERATOR.MAP_stations[MAP_id]))
 {
  foreach(string station_ln in ((string)GENERATOR.MAP_stations[MAP_id]).Split(","[0]))
  {

  string[] station_data = station_ln.Split(":"[0]);

  // Each station entry is colon-separated, with the station id in its second field.
  int station_id = int.Parse(station_data[1]);

  // Each station takes one 20-pixel row, placed p rows below the name.
  GUI.Label(new Rect(point.x,Screen.height-point.y+p*20+37,230,30), "<size='11'><color=cyan>- "+GLOBAL_VARS.DB_STATION_name[station_id]+" ("+GLOBAL_GUI.roundDecimal(System.Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[station_id]))+")</color></size>");

  // The click counts only while no station overview is open, and it fills that window's id, flag
  // and text.
  if(GUI.Button (new Rect(point.x-20,Screen.height-point.y+p*20+40,20,20), station_icon) && GLOBAL_VARS.WINDOW_station_overview == false)
  {

   GLOBAL_VARS.WINDOW_station_overview_id = station_id;

   GLOBAL_VARS.WINDOW_station_overview = true;

  overview_text = "MARKET INFORMATION:\n";

   //-----------------market prices and items
	string[] value_ary = ((string)GLOBAL_VARS.DB_STATION_market[GLOBAL_VARS.WINDOW_station_overview_id]).Split(","[0]);

	int new_market_item_int = 0;

	int j = 0;

	float temp_price = 0;
	float tax = 0;
	
	// j counts entries on the current row. The second entry ends the row with a newline; the first
	// is padded so its plain text reaches 32 characters, so a 20-character entry gets 12 spaces
	// and one longer than 32 gets none.
	for(int i=0;i < value_ary.Length;i++)
	{ 
		 j++;
	 
		new_market_item_int = int.Parse(value_ary[i]);

		temp_price = System.Convert.ToSingle(GLOBAL_VARS.DB_MODULE_price[new_market_item_int]);
		 
		// The shown price is the base price times the station's modifier; 100 at modifier 1.2
		// shows $120.
		tax = System.Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.WINDOW_station_overview_id]);
 
		string plain_entry = ""+GLOBAL_VARS.DB_MODULE_name[new_market_item_int] + "" + (temp_price*tax);

		overview_text = overview_text + "<color=grey>"+GLOBAL_VARS.DB_MODULE_name[new_market_item_int]+" - </color><color=lime>$"+(temp_price*tax)+"</color>";

		if(j == 2)
		{
			overview_text += "\n";
			j = 0;
		}
		else
		{
		 //inject spaces so two columns work for market
		 int spaces;

		 spaces = 32-plain_entry.Length;

		 for(int ss = 0;ss < spaces;ss++)
		 {
		  overview_text += " ";
		 }

		}
	}

	 //-----------------shipyard prices and items
	 overview_text += "\n\n\nSHIPYARD INFORMATION:\n";

	 string[] shipyard_ary = ((string)GLOBAL_VARS.DB_STATION_shipyard[GLOBAL_VARS.WINDOW_station_overview_id]).Split(","[0]);

	 int shipyard_int = 0;

	 // j restarts so the shipyard list begins a fresh two-column row.
	 j = 0;

	 for(int s=0;s < shipyard_ary.Length;s++)
	 {
	 	j++;
	 
	 	//convert string into int
	 	shipyard_int = int.Parse(shipyard_ary[s]);

	 	temp_price = System.Convert.ToSingle(GLOBAL_VARS.DB_SHIP_price[shipyard_int]);
	 	
	 	tax = System.Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.WINDOW_station_overview_id]);
 
	 	string plain_entry2 = ""+GLOBAL_VARS.DB_SHIP_name[shipyard_int] + "" + (temp_price*tax);

	 	overview_text = overview_text + "<color=grey>"+GLOBAL_VARS.DB_SHIP_name[shipyard_int]+" - </color><color=lime>$"+(temp_price*tax)+"</color>";

	 	if(j == 2)
	 	{
	 		overview_text += "\n";
	 		j = 0;
	 	}
	 	else
	 	{
	 	 //inject spaces so two columns work for shipyard
		 int spaces;

		 spaces = 32-plain_entry2.Length;

		for(int ss = 0;ss < spaces;ss++)
		{
		  overview_text += " ";
		}

		}
	}

	//START JOBS INFO
	overview_text = overview_text + "\n\n\nJOBS INFORMATION:\n";

 	for(int hh = 0; hh < GLOBAL_VARS.JOB_name.length;hh++)
 	{
 		// Jobs are matched by their third value equalling this station's name.
 		if(object.Equals(GLOBAL_VARS.JOB_value_3[hh], GLOBAL_VARS.DB_STATION_name[station_id]))
 		{
 		 overview_text = overview_text + "<color=grey>"+GLOBAL_VARS.JOB_name[hh] + " - </color><color=lime>$"+GLOBAL_VARS.JOB_price[hh] + "</color>\n";
 		}
 	}
 		
	//END JOBS INFO

  //copy everything to new shop screen
  GLOBAL_VARS.WINDOW_shop_array_data = overview_text;

  } // END if clicked on it

  // p advances once per station, so the next row, and the travel and warp rows after the loop, sit
  // lower.
  p++;
  } // END foreach station

 // These two rows sit inside the station check, so a star without a station entry shows neither.
 GUI.Label (new Rect(point.x,Screen.height-point.y+p*20+37,230,30), "<size='11'><color=yellow>- Travel thru Deadspace</color></size>");

 if(GUI.Button (new Rect(point.x-20,Screen.height-point.y+p*20+40,20,20), ship_icon) && GLOBAL_VARS.WINDOW_station_overview == false)
 {
  // Travel turns off auto-range, sets full speed and points the player ship at this star.
  GLOBAL_VARS.SHIP_autorange = false;
  GLOBAL_VARS.SHIP_set_speed = GLOBAL_VARS.SHIP_speed_max;
  GLOBAL_VARS.PLAYER_ship.transform.LookAt(this.gameObject.transform);
 }

 p++;
 GUI.Label(new Rect(point.x,Screen.height-point.y+p*20+37,230,30), "<size='11'><color=magenta>- Set As Warp Destination</color></size>");

 if(GUI.Button (new Rect(point.x-20,Screen.height-point.y+p*20+40,20,20), warp_icon))
 {
  GLOBAL_VARS.setWarpDestination(MAP_id); 
 }

} // END if stations

} //END overview
}
}
}

public virtual void Main()
{

}
}
