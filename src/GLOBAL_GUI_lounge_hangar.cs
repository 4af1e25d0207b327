/*
 * Draws the bodies of two IMGUI windows for a docked ship. The lounge has only a close toggle. The
 * hangar bay shows the docked station's leased space, the cargo stored there and three parked-ship
 * slots. The hangar reads a comma-separated station record from GLOBAL_VARS: leased space, then
 * three slot ship ids, with -1 meaning empty. It writes that record back when ships are swapped.
 * Loading cargo takes two clicks, held in the static cargo_move_item_id and cargo_move_qty fields:
 * the first click selects a row, the second moves the chosen quantity.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

public partial class GLOBAL_GUI : MonoBehaviour
{
	#region Welcome Lounge

	public void  loungeWindow ( int  windowID  )
	{
		// GUI.color is a struct, so alpha is changed on a copy and assigned back; every control
		// drawn after this in the window uses that alpha.
		Color c = GUI.color;
		c.a = GLOBAL_GUI.GUI_alpha;
		GUI.color = c;

		if ( GUI.Button (new Rect(855,10,32,32), close_btn) ) {
			if ( GLOBAL_MUSIC.sound_fx_state ) { beep_click_sound.Play(); }
			if ( GLOBAL_VARS.WINDOW_lounge ) {
				GLOBAL_VARS.WINDOW_lounge = false;
			} else {
				GLOBAL_VARS.WINDOW_lounge = true;
			}
		}
	}

	#endregion

	#region Hangar Bay


	public void hangarWindow( int windowID ) {

		Color c = GUI.color;
		c.a = GLOBAL_GUI.GUI_alpha;
		GUI.color = c;

		if ( GUI.Button (new Rect(855,10,32,32), close_btn) ) {
			if ( GLOBAL_MUSIC.sound_fx_state ) { beep_click_sound.Play(); }
			if ( GLOBAL_VARS.WINDOW_hangar ) {
				GLOBAL_VARS.WINDOW_hangar = false;
			} else {
				GLOBAL_VARS.WINDOW_hangar = true;
			}
		}
		// INFO BOX
		GUI.DrawTexture(new Rect(10,40,299,464),mo_module_box);
		GUI.DrawTexture(new Rect(23,54,100,100),sprites[Convert.ToInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
		GUI.Label(new Rect(140,50,170,45),"<color='#00FFFFff'><size='14'>"+GLOBAL_VARS.SHIP_docked_with_name+"</size></color>");
		GUI.Label(new Rect(140,80,170,40),"<size='12'><color='#999999ff'>Station ID: </color>"+GLOBAL_VARS.SHIP_docked_with_id+"</size>");

		// For a record such as "3000,5,-1,-1", b1 is 3000 leased space, b2 holds ship 5, and b3
		// and b4 are empty. A record that does not split into exactly four parts leaves all four
		// at -1, which reads as no lease and no parked ships.
		string data = (string)GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id];
		string[] units = data.Split(","[0]);
		int b1 = -1;
		int b2 = -1;
		int b3 = -1;
		int b4 = -1;
		int ships_docked = 0;
		if ( units.Length == 4 ) {
			b1 = UnityBuiltins.parseInt(units[0]);
			b2 = UnityBuiltins.parseInt(units[1]);
			b3 = UnityBuiltins.parseInt(units[2]);
			b4 = UnityBuiltins.parseInt(units[3]);


		}  else 
		{
			b1 = -1;
			b2 = -1;
			b3 = -1;
			b4 = -1;
		}
		// Ships Docked counts the slots holding an id above -1; the record "3000,5,-1,-1" gives 1.
		if ( b2 > -1) { ships_docked++; }
		if ( b3 > -1) {	ships_docked++; }
		if ( b4 > -1) {	ships_docked++; }

		// Free space is leased space minus the quantity of every hangar cargo entry stored at this
		// station; 3000 leased with rows of 400 and 600 gives 2000.
		int temp_space = b1;
		for ( int x = 0;x<GLOBAL_VARS.HCARGO_name.length;x++)
		{
			if ( Convert.ToInt32(GLOBAL_VARS.HCARGO_station[x]) == GLOBAL_VARS.SHIP_docked_with_id) {
				temp_space = temp_space - (Convert.ToInt32( GLOBAL_VARS.HCARGO_qty[x]));
			}
		}

		GUI.Label(new Rect(140,100,170,40),"<size='12'><color='#999999ff'>Ships Docked: </color>"+ships_docked+"</size>");
		GUI.Label(new Rect(40,168,250,40),"<size='13'>Hangar Overview</size>");
		GUI.DrawTexture(new Rect(33,195,34,139),mo_icons);
		// The fee rises with station id: id 4 gives 4*500+500 = 2500, shown as currency with no
		// decimals. The lease button below shows the same figure.
		GUI.Label(new Rect(80,198,250,45),"<size='12'><color='#999999ff'>Lease Fee: </color>"+(GLOBAL_VARS.SHIP_docked_with_id*500+500).ToString("C0")+"</size>");

		GUI.Label(new Rect(80,233,250,40),"<size='12'><color='#999999ff'>Space Leased: </color>"+b1+"</size>");
		GUI.Label(new Rect(80,268,250,40),"<size='12'><color='#999999ff'>Space Free: </color>"+temp_space+"</size>");
		GUI.Label(new Rect(80,303,250,40),"<size='12'><color='#999999ff'>Ship Space Free: </color>"+GLOBAL_VARS.SHIP_cargo_space_free+"</size>");

		GUI.Label(new Rect(40,350,250,200),"<size='12'>The Hangar Bay is much like a personal warehouse. You can store cargo and modules, Dock your ships for later use.</size>");

		if ( GUI.Button (new Rect(60,425,200,45), "<size='14'><color='white'>Lease 1k Space</color></size>\n<color='lime'><size='12'>"+(GLOBAL_VARS.SHIP_docked_with_id*500+500).ToString("C0")+"</size></color>")  )
		{
			if ( GLOBAL_MUSIC.sound_fx_state == true ) {
				beep_click_sound.Play();
			}
			GLOBAL_VARS.leaseHangarSpace();
		}
		
	
		// Cargo Boxes
		int temp_boxes = -1;
		string color1 = "white";
		
		// The selected tab is drawn in cyan. Clicking a tab sets hangar_show, which the list loop
		// matches against each row's class.
		if(hangar_show == "All"){color1="cyan";}else{color1="white";}
		if(GUI.Button (new Rect(310,50,142,40),"<size='14'><color="+color1+">All</color></size>")){hangar_show="All";}
		if(hangar_show == "Asteroid"){color1="cyan";}else{color1="white";}
		if(GUI.Button (new Rect(452,50,142,40),"<size='14'><color="+color1+">Asteroid</color></size>")){hangar_show="Asteroid";}
		if(hangar_show == "Cargo"){color1="cyan";}else{color1="white";}
		if(GUI.Button (new Rect(594,50,142,40),"<size='14'><color="+color1+">Cargo</color></size>")){hangar_show="Cargo";}
		if(hangar_show == "Utility"){color1="cyan";}else{color1="white";}
		if(GUI.Button (new Rect(736,50,142,40),"<size='14'><color="+color1+">Utility</color></size>")){hangar_show="Utility";}
		
			
		// The content height uses scrollbar_length, the last row index from the previous frame;
		// three rows last frame give (2+1)*55 = 165.
		scrollpositionC = GUI.BeginScrollView (new Rect(320,100,550,215),scrollpositionC,new Rect(0,0,400,((scrollbar_length+1)*55)));
		
			for (int y5 = 0;y5<GLOBAL_VARS.HCARGO_name.length;y5++)
			{
				// A row is listed when the tab is All, when its class equals the tab, or when it
				// is Ammo under the Utility tab. It must also be stored at the docked station.
				// temp_boxes then places it at temp_boxes*55.
				if ( hangar_show == "All" || object.Equals(GLOBAL_VARS.HCARGO_class[y5], hangar_show) || (hangar_show == "Utility" && object.Equals(GLOBAL_VARS.HCARGO_type[y5], "Ammo")))
				{
					if (GLOBAL_VARS.SHIP_docked_with_id == Convert.ToInt32(GLOBAL_VARS.HCARGO_station[y5]))
					{
						temp_boxes = temp_boxes + 1;
						// A row whose top lies 400 or more below or above the scroll offset is
						// counted but not drawn, and its button is skipped too. At offset 0, row 8
						// (top 440) is skipped, and rows after it keep their places.
						if ( scrollpositionC.y + 400 <= temp_boxes*55 || scrollpositionC.y >= (temp_boxes*55)+(400) ){
							//check if in camera
						}else{
						GUI.DrawTexture(new Rect(10,(temp_boxes*55),520,55),market_item_box);
						GUI.DrawTexture(new Rect(10,(temp_boxes*55),50,50),sprites[Convert.ToInt32(GLOBAL_VARS.HCARGO_sprite[y5])]);
						
						GUI.Label(new Rect(70,(temp_boxes*55)-2,250,25),"<size='14'><color='#00FFFFff'>"+GLOBAL_VARS.HCARGO_name[y5]+"</color></size>");
						GUI.Label(new Rect(70,(temp_boxes*55)+13,250,25),"<size='12'><color='#FFFFFFff'>Type: "+GLOBAL_VARS.HCARGO_type[y5]+"</color></size>");
						GUI.Label(new Rect(70,(temp_boxes*55)+26,250,25),"<size='12'><color='white'>"+(roundDecimal(Convert.ToSingle(GLOBAL_VARS.HCARGO_qty[y5])))+"</color><color='#66FF99ff'>   "+Convert.ToSingle(GLOBAL_VARS.HCARGO_price[y5]).ToString("C2")+"</color></size>");
						
				
						string temp_load = "Load";
						// The slider tops out at the stored quantity capped by the ship's free
						// space: 500 stored with 120 free gives a range of 0 to 120.
						float temp_qty_num = Convert.ToInt32(GLOBAL_VARS.HCARGO_qty[y5]);
						if ( temp_qty_num>GLOBAL_VARS.SHIP_cargo_space_free ) {
							temp_qty_num = GLOBAL_VARS.SHIP_cargo_space_free;
						}
						if ( GLOBAL_GUI.cargo_move_item_id == y5 ) {
							GUI.Label(new Rect(354,(temp_boxes*55)+10,100,40),"<size='12'>"+GLOBAL_GUI.cargo_move_qty+"</size>");
							GLOBAL_GUI.cargo_move_qty = (int)(GUI.HorizontalSlider (new Rect(314,(temp_boxes*55)+29,100,40),GLOBAL_GUI.cargo_move_qty,0,temp_qty_num));
							temp_load = "Confirm";
						}
						if ( GUI.Button (new Rect(424,(temp_boxes*55)+4,100,40),"<color='#66FF99ff'>"+temp_load+"</color>") ) {
							if ( GLOBAL_MUSIC.sound_fx_state == true ) {
								beep_click_sound.Play();
							}
							// With nothing selected (-1), the first click selects this row and
							// seeds the quantity the same capped way. The button label then reads
							// Confirm and the slider appears.
							if ( GLOBAL_GUI.cargo_move_item_id == -1 ) {
								GLOBAL_GUI.cargo_move_item_id = y5;
								GLOBAL_GUI.cargo_move_qty = Convert.ToInt32(GLOBAL_VARS.HCARGO_qty[y5]);
								if ( GLOBAL_GUI.cargo_move_qty > GLOBAL_VARS.SHIP_cargo_space_free ) {
									GLOBAL_GUI.cargo_move_qty = (int)GLOBAL_VARS.SHIP_cargo_space_free;
								}
							} else {
								// A zero quantity, or a click on another row, only clears the selection
								// and moves nothing.
								if ( GLOBAL_GUI.cargo_move_qty > 0 && GLOBAL_GUI.cargo_move_item_id == y5 ) {
									GLOBAL_VARS.moveHangarToCargo(y5,GLOBAL_GUI.cargo_move_qty);
								}
								GLOBAL_GUI.cargo_move_item_id = -1;
							}
						}
						}
					}
				}
			}
			// Both messages are drawn inside the scroll view. Without a lease, the second message
			// replaces the first.
			if ( temp_boxes == -1 && b1 > 0){ GUI.Label(new Rect(190,90,200,60),"<size='14'><color='white'>No cargo is currently being stored in this Hangar Bay.</color></size>");}
			if ( b1 < 1){ GUI.Label(new Rect(190,90,200,60),"<size='14'><color='white'>No Hangar space currently being leased at this station.</color></size>");}
			// This value is kept for the next frame's content height.
			scrollbar_length = temp_boxes;
			
		GUI.EndScrollView ();
		// set_slot receives the ship id from a clicked slot and new_slot that slot's position, 1
		// to 3. Clicking an empty slot leaves set_slot at -1, so no swap runs.
		int set_slot = -1;
		int new_slot = 0;
		GUI.Label(new Rect(340,350,100,20),"<size='13'><color='#00FFFFff'>Active Ship</color></size>");
		GUI.Label(new Rect(480,350,100,20),"<size='13'><color='#00FFFFff'>Hangar 1</color></size>");
		if ( GUI.Button(new Rect(480,380,100,100),"<color='#66FF99ff'>Activate</color>")){if(b2>-1){ new_slot = 1; set_slot = b2;}}
		GUI.Label(new Rect(620,350,100,20),"<size='13'><color='#00FFFFff'>Hangar 2</color></size>");
		if ( GUI.Button(new Rect(620,380,100,100),"<color='#66FF99ff'>Activate</color>")){if(b3>-1){ new_slot = 2; set_slot = b3;}}
		GUI.Label(new Rect(760,350,100,20),"<size='13'><color='#00FFFFff'>Hangar 3</color></size>");
		if ( GUI.Button(new Rect(760,380,100,100),"<color='#66FF99ff'>Activate</color>")){if(b4>-1){ new_slot = 3;set_slot = b4;}}

		// The active ship's background is tinted green, then the color is reset to opaque white
		// for the remaining slots.
		GUI.color = new Color(0,1.5f,0,1);
		GUI.DrawTexture(new Rect(340,380,100,100),pilot_bg);
		GUI.color = new Color(1,1,1,1);
		GUI.DrawTexture(new Rect(480,380,100,100),pilot_bg);
		GUI.DrawTexture(new Rect(620,380,100,100),pilot_bg);
		GUI.DrawTexture(new Rect(760,380,100,100),pilot_bg);
		GUI.DrawTexture(new Rect(340,380,100,100),sprites[Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[GLOBAL_VARS.SHIP_id])]);
		if ( b2 > -1 ) { GUI.DrawTexture(new Rect(480,380,100,100),sprites[Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[b2])]); }
		if ( b3 > -1 ) { GUI.DrawTexture(new Rect(620,380,100,100),sprites[Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[b3])]); }
		if ( b4 > -1 ) { GUI.DrawTexture(new Rect(760,380,100,100),sprites[Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[b4])]); }
		
		// The active ship goes into the clicked slot and the slot's ship becomes active. Record
		// "3000,5,-1,-1" with active ship 2 and Hangar 1 clicked becomes "3000,2,-1,-1", with
		// SHIP_id 5.
		if ( set_slot > -1) {
			if ( GLOBAL_MUSIC.sound_fx_state == true ) {
				install_sound.Play();
			}
			int active_ship_id = GLOBAL_VARS.SHIP_id;
			if ( new_slot == 1 ) { b2 = active_ship_id; }
			if ( new_slot == 2 ) { b3 = active_ship_id; }
			if ( new_slot == 3 ) { b4 = active_ship_id; }

			data = b1 + "," + b2 + "," + b3+ "," + b4;
			GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id]= data;
			// The position is saved before the current ship object is destroyed below.
			GLOBAL_VARS.SHIP_last_vector = GLOBAL_VARS.PLAYER_ship.transform.position;

			GLOBAL_VARS.SHIP_id = set_slot;
		
			// Every module is marked uninstalled before the new ship is built.
			for(int i2 = 0;i2<GLOBAL_VARS.MODULE_name.length;i2++)
			{
				GLOBAL_VARS.MODULE_installed[i2]=false;
			}
			 Destroy (GLOBAL_VARS.PLAYER_ship);
	
			// Stats are recomputed for the new SHIP_id before the ship is rebuilt, so
			// SHIP_hull_max is current when the hull is set to it.
			GLOBAL_VARS.updateShipStats();
			GENERATOR.makeShip("",0,0,0);
			GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max;
			set_slot =-1;
		}
	}
	#endregion
}
