/*
 * Draws the shipyard window for the station the player is docked at. The left panel shows the
 * current ship's stats and bonuses. The right side shows either a scrollable list of ships for
 * sale or a purchase confirmation for the chosen ship. The two modes share the shipbuy_mode flag
 * and new_id: a BUY SHIP click in the list sets both, and the confirmation panel reads them on a
 * later call. The station's hangars are kept in DB_STATION_desc as four comma-separated ship ids,
 * with -1 for an empty one, and both selling and buying rewrite that string.
 */
using UnityEngine;
using System;

public partial class GLOBAL_GUI : MonoBehaviour
{
	/// <summary>
	/// Called with a window id each GUI event; every local is rebuilt from the global tables on
	/// each call, so a change a button makes shows on the next call.
	/// </summary>
	public void shipyardWindow(int windowID)
	{
		// Fades everything drawn after this by GUI_alpha, until GUI.color is set to opaque white
		// inside the list rows.
		Color alphacolor = GUI.color;
		alphacolor.a = GUI_alpha;
		GUI.color = alphacolor;
		// END ALPHA CONTROL
		
		if(GUI.Button(new Rect(855,10,32,32),close_btn))
		{
			if(GLOBAL_MUSIC.sound_fx_state)	{beep_click_sound.Play();}
			// Flips WINDOW_shipyard, so a click while it is true sets it false.
			if(GLOBAL_VARS.WINDOW_shipyard)	{GLOBAL_VARS.WINDOW_shipyard = false;}else{GLOBAL_VARS.WINDOW_shipyard = true;}
		}
		
		//LABELS
		var smalllabel = new GUIStyle(GUI.skin.label);smalllabel.fontSize = 14;
		var medlabel = new GUIStyle(GUI.skin.label);medlabel.fontSize = 12;
		var medlabel_ = new GUIStyle(GUI.skin.label);medlabel_.fontSize = 12;
		var labeldesc = new GUIStyle(GUI.skin.label);labeldesc.fontSize = 8;
		
		// Starts at -1 because it is incremented before use, so the first row is 0 at y=0 and row
		// 3 sits at y=315.
		int ship_row = -1;
		// Ships for sale are a comma-separated id list per station; in the system whose map id
		// equals number_of_systems, station entry 5 is used instead.
		string shipyard_ids = GLOBAL_VARS.DB_STATION_shipyard[GLOBAL_VARS.SHIP_docked_with_id].ToString();
		if(GLOBAL_VARS.PLAYER_map_id == GENERATOR.number_of_systems){shipyard_ids = GENERATOR.station_shipyard[5].ToString();}
		// Splits on the ',' character, so "3,7,12" gives three ids; an empty string gives one
		// empty item, which int.Parse rejects in the list loop.
		var ShipYardItems = shipyard_ids.Split(","[0]);
		
		// Hangar ids parsed from DB_STATION_desc, with -1 meaning an empty hangar.
		var have_mod1_id = -1;
		var have_mod2_id = -1;
		var have_mod3_id = -1;
		var have_mod4_id = -1;
		var have_mod_count = 0;
		
		var shipyard_list = GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id] as String;
		var shipyard_items = shipyard_list.Split(","[0]);
		
		
		// Only a string of exactly four fields is parsed, so "2,-1,5,-1" gives ids 2, -1, 5, -1;
		// any other count leaves every hangar at -1.
		if(shipyard_items.Length == 4)
		{
			
				have_mod1_id = int.Parse(shipyard_items[0]);
				have_mod2_id = int.Parse(shipyard_items[1]);
				have_mod3_id = int.Parse(shipyard_items[2]);
				have_mod4_id = int.Parse(shipyard_items[3]);
		}else{
			have_mod1_id = -1;
			have_mod2_id = -1;
			have_mod3_id = -1;
			have_mod4_id = -1;			
		}
		
		
		// Only hangars 2 to 4 are counted, sold from or filled here; "2,-1,5,-1" gives a count of
		// 1, shown later as 2 hangars available.
		if(have_mod2_id > -1){have_mod_count++;}
		if(have_mod3_id > -1){have_mod_count++;}
		if(have_mod4_id > -1){have_mod_count++;}
		
		GUI.DrawTexture(new Rect(10,40,299,464), mo_module_box);
		
		GUI.DrawTexture(new Rect(23,74,100,100), sprites[(int)GLOBAL_VARS.DB_SHIP_sprite[GLOBAL_VARS.SHIP_id]]);
		
		GUI.Label(new Rect(30,50,250,45),"<color='#00FFFFff'><size='16'>"+GLOBAL_VARS.DB_SHIP_name[GLOBAL_VARS.SHIP_id]+"</size></color>",medlabel);
		// These are the current fitted slot counts from SHIP_*, while the overview below shows the
		// base counts from DB_SHIP_*.
		GUI.Label(new Rect(140,80,170,40), "<size='12'><color='#999999ff'>Base Slots: </color>"+GLOBAL_VARS.SHIP_s_slot+" / "+GLOBAL_VARS.SHIP_slot+" / "+GLOBAL_VARS.SHIP_m_slot+"</size>",medlabel);
		GUI.Label(new Rect(140,100,170,40), "<size='12'><color='#999999ff'>Turn Speed: </color>"+GLOBAL_VARS.SHIP_turn_speed+"</size>",medlabel);
		GUI.Label(new Rect(40,168,250,40), "<size='12'>Ship Overview</size>",medlabel);
		GUI.DrawTexture(new Rect(33,195,150,139), ship_icons);
		GUI.Label(new Rect(80,198,50,45), "<color='#999999ff'>Drones: </color>\n"+GLOBAL_VARS.SHIP_drone_count+" / "+GLOBAL_VARS.SHIP_drone_add,medlabel);
		GUI.Label(new Rect(80,233,250,40), "<color='#999999ff'>Slots: </color>\n"+GLOBAL_VARS.DB_SHIP_s_slot[GLOBAL_VARS.SHIP_id]+" / "+GLOBAL_VARS.DB_SHIP_slot[GLOBAL_VARS.SHIP_id]+" / "+GLOBAL_VARS.DB_SHIP_m_slot[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(80,268,250,40), "<color='#999999ff'>Hull: </color>\n"+GLOBAL_VARS.DB_SHIP_base_hull[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(80,303,250,40), "<color='#999999ff'>Shield: </color>\n"+GLOBAL_VARS.DB_SHIP_base_shield[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(190,198,270,60), "<color='#999999ff'>Speed: </color>\n"+GLOBAL_VARS.DB_SHIP_base_speed[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(190,233,270,60), "<color='#999999ff'>Targeting: </color>\n"+GLOBAL_VARS.DB_SHIP_base_targeting[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(190,268,270,60), "<color='#999999ff'>Energy: </color>\n"+GLOBAL_VARS.DB_SHIP_base_energy[GLOBAL_VARS.SHIP_id],medlabel);
		GUI.Label(new Rect(190,303,270,60), "<color='#999999ff'>Cargo: </color>\n"+GLOBAL_VARS.DB_SHIP_base_cargo[GLOBAL_VARS.SHIP_id],medlabel);
			
		// Each bonus entry is "stat:percent", so "3:10,5:15" draws "+10%" and "+15%" lines at
		// y=348 and 365; an entry without a colon makes bonus_stat[1] throw.
		var bonus_items = GLOBAL_VARS.DB_SHIP_bonus[GLOBAL_VARS.SHIP_id].ToString().Split(","[0]);
		string[] bonus_stat = null;
		for(var j = 0;j<bonus_items.Length;j++)
		{
			bonus_stat = bonus_items[j].Split(":"[0]);
			GUI.Label(new Rect(40,348+(j*17),270,60), "<size='12'><color='#00FFFFff'> +"+bonus_stat[1]+"% "+GLOBAL_VARS.DB_SHIP_bonus_stat[int.Parse(bonus_stat[0])]+"</color></size>");
		}
		GUI.Label(new Rect(40,400,250,200), "<size='12'><color='#999999ff'> </color> \n"+GLOBAL_VARS.DB_SHIP_desc[GLOBAL_VARS.SHIP_id]+"</size>",smalllabel);
		
		//for stationshipyard
		if(!shipbuy_mode)
		{
			GUI.Label(new Rect(330,50,470,25), "<color='#999999ff'>Shipyard Selection</color>",medlabel);
			// Content height gives each row 105 px, so 4 ships make a 420 px scroll area.
			scrollpositionH = GUI.BeginScrollView(new Rect(320,79,564,415), scrollpositionH, new Rect(0,0,400,ShipYardItems.Length*105));
			var row_text = "";
				foreach (var mod in ShipYardItems)
				{
					ship_id = int.Parse(mod);
					ship_row++;
					// Draws a row only if its top lies within 400 px of the scroll offset; at
					// offset 0, rows 0 to 3 are drawn (315 < 400) and row 4 (420) is skipped.
					if(scrollpositionH.y+400 > (ship_row*105) && scrollpositionH.y < (ship_row*105)+400 )
					{			
					// List price times the station's modifier, truncated toward zero on the next
					// line: 999 × 1.5 = 1498.5 becomes 1498.
					float buyprice = Convert.ToSingle(GLOBAL_VARS.DB_SHIP_price[ship_id])*Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]);
							buyprice = (int)buyprice;
						
						GUI.DrawTexture(new Rect(10,ship_row*105,520,105), ship_item_box);					
						GUI.DrawTexture(new Rect(10,ship_row*105,100,100), sprites[(int)GLOBAL_VARS.DB_SHIP_sprite[ship_id]]);
						GUI.Label(new Rect(120,ship_row*105,414,35),"<size='20'><color='#00FFFFff'>"+GLOBAL_VARS.DB_SHIP_name[ship_id]+"</color></size>",smalllabel);	
						GUI.Label(new Rect(120,ship_row*105+40,414,25),"Module Slots: "+GLOBAL_VARS.DB_SHIP_s_slot[ship_id]+" / "+GLOBAL_VARS.DB_SHIP_slot[ship_id]+" / "+GLOBAL_VARS.DB_SHIP_m_slot[ship_id]);
						// "C0" formats as currency with no decimals in the current culture.
						GUI.Label(new Rect(120,ship_row*105+58,414,45), "<color='#66FF99ff'><size='20'>"+buyprice.ToString("C0")+"</size></color>");
						
						// Resets to opaque white so the buttons in this row are not faded by
						// GUI_alpha.
						GUI.color = new Color(1,1,1,1);
						// The button is only offered when affordable, and a click only picks the
						// ship and switches mode; credits are charged in the confirmation panel.
						if(GLOBAL_VARS.PLAYER_credits >= buyprice)
						{
							if(GUI.Button(new Rect(424,ship_row*105,100,35), "<color='#66FF99ff'>BUY SHIP</color>"))
							{
								if(GLOBAL_MUSIC.sound_fx_state)	{credits_sound.Play();}
								new_id = ship_id;
								shipbuy_mode = true;
							}
						}
						//if its slot 1 or 2 or 3. able to sell.
						if(ship_id == have_mod2_id || ship_id == have_mod3_id || ship_id == have_mod4_id)
						{
							// Half the base price by integer division before roundDecimal, with no
							// station modifier: a price of 1001 gives 500.
							var sellprice = GLOBAL_GUI.roundDecimal(Convert.ToInt32(GLOBAL_VARS.DB_SHIP_price[ship_id]) / 2);
							if(GUI.Button(new Rect(424,ship_row*105+36,100,35), "<color='#00FFFFff'>SELL SHIP</color><size='11'>\n"+sellprice.ToString("C0")+"</size>"))
							{
								if(GLOBAL_MUSIC.sound_fx_state)	{credits_sound.Play();}						
								GLOBAL_VARS.PLAYER_credits+=sellprice;
								
								// Only the first matching hangar is cleared, so if the same id
								// sits in two hangars, one click frees just one.
								if(ship_id == have_mod2_id){have_mod2_id = -1;}
								else if(ship_id == have_mod3_id){have_mod3_id = -1;}
								else if(ship_id == have_mod4_id){have_mod4_id = -1;}
								// Writes all four fields back, with hangar 1 as parsed; the
								// cleared local also affects later rows in this same call.
								row_text = have_mod1_id.ToString()+","+have_mod2_id.ToString()+","+have_mod3_id.ToString()+","+have_mod4_id.ToString();
								GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id] = row_text;			
							}
						}
						
						GUI.color = new Color(1,1,1,1);
						// Reuses row_text as the tooltip text, the ship id. The invisible full-row
						// button sets GUI.tooltip for shipToolTip at the end of the method.
						row_text = ship_id.ToString();
						// Alpha 0 hides the full-row button while it still takes hover, so its
						// tooltip can be read after the scroll view.
						GUI.color = new Color(1f,1f,1f,0f);
						if(GUI.Button(new Rect(10,ship_row*105,520,105),new GUIContent("",row_text))){}
						GUI.color = new Color(1,1,1,1);
					}	
				}
			GUI.EndScrollView();
		}
		else if(shipbuy_mode)
		{
			// Confirmation panel for the ship picked in the list.
			GUI.DrawTexture(new Rect(310,40,600,464), ship_buysell_box);
			
			// new_id was set by the list's BUY SHIP click on an earlier call.
			var buyship_id = new_id;
			// Truncated as the list price is, so the amount charged and checked is the one shown.
			float buyprice2 = Convert.ToSingle(GLOBAL_VARS.DB_SHIP_price[buyship_id])*Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]);
			buyprice2 = (int)buyprice2;
			
			GUI.DrawTexture(new Rect(323,54,100,100), sprites[(int)GLOBAL_VARS.DB_SHIP_sprite[buyship_id]]);
			GUI.Label(new Rect(450,60,570,45), "<color='#00FFFFff'><size='22'>"+GLOBAL_VARS.DB_SHIP_name[buyship_id]+"</size></color>",medlabel);
			GUI.Label(new Rect(450,90,250,140), "<size='12'><color='#999999ff'>Station Price:</color></size>\n<size='21'><color='#66FF99ff'>"+buyprice2.ToString("C0")+"</color></size>",medlabel);
			
			GUI.Label(new Rect(330,168,250,40), "<size='12'>New Ship Overview</size>",medlabel);
			GUI.DrawTexture(new Rect(323,195,150,139), ship_icons);
			GUI.Label(new Rect(370,198,250,40), "<color='#999999ff'>Drones: </color>\n"+GLOBAL_VARS.DB_SHIP_drones[buyship_id],medlabel);
			GUI.Label(new Rect(370,233,250,40), "<color='#999999ff'>Slots: </color>\n"+GLOBAL_VARS.DB_SHIP_s_slot[buyship_id]+" / "+GLOBAL_VARS.DB_SHIP_slot[buyship_id]+" / "+GLOBAL_VARS.DB_SHIP_m_slot[buyship_id],medlabel);
			GUI.Label(new Rect(370,268,250,40), "<color='#999999ff'>Hull: </color>\n"+GLOBAL_VARS.DB_SHIP_base_hull[buyship_id],medlabel);
			GUI.Label(new Rect(370,303,250,40), "<color='#999999ff'>Shield: </color>\n"+GLOBAL_VARS.DB_SHIP_base_shield[buyship_id],medlabel);
			
			GUI.Label(new Rect(480,198,270,60), "<color='#999999ff'>Speed: </color>\n"+GLOBAL_VARS.DB_SHIP_base_speed[buyship_id],medlabel);
			GUI.Label(new Rect(480,233,270,60), "<color='#999999ff'>Targeting: </color>\n"+GLOBAL_VARS.DB_SHIP_base_targeting[buyship_id],medlabel);
			GUI.Label(new Rect(480,268,270,60), "<color='#999999ff'>Energy: </color>\n"+GLOBAL_VARS.DB_SHIP_base_energy[buyship_id],medlabel);
			GUI.Label(new Rect(480,303,270,60), "<color='#999999ff'>Cargo: </color>\n"+GLOBAL_VARS.DB_SHIP_base_cargo[buyship_id],medlabel);
			GUI.Label(new Rect(600,190,250,200), "<size='12'><color='#00FFFFff'>Description: </color> \n"+GLOBAL_VARS.DB_SHIP_desc[buyship_id]+"</size>",medlabel);

			// Trade-in is half the current ship's base price by integer division, shown with "C2",
			// so 1001 shows as 500.00.
			GUI.Label(new Rect(600,90,250,70), "<size='13'><color='#999999ff'>"+GLOBAL_VARS.DB_SHIP_name[GLOBAL_VARS.SHIP_id]+"\nTrade in value:\n</color><color='#66FF99ff'>"+(Convert.ToInt32(GLOBAL_VARS.DB_SHIP_price[GLOBAL_VARS.SHIP_id]) / 2).ToString("C2")+"</color></size>",medlabel);
			// Counts hangars 2 to 4 only, so three occupied shows 0.
			GUI.Label(new Rect(600,290,250,200), "<size='12'><color='#00FFFFff'>Station Hangars available: </color>"+(3-have_mod_count)+"\nVisit the Station Hangar Bay to change craft. If not space is available, your old ship will be purchased at the trade in value.</size>",medlabel);
			
			if(GUI.Button(new Rect(350,440,200,40), "<color='#FF0000ff'>CANCEL</color>"))
			{
				if(GLOBAL_MUSIC.sound_fx_state)	{beep_click_sound.Play();}
				// Returns to the list with nothing charged.
				shipbuy_mode = false;
			}
			
			if(GUI.Button(new Rect(640,440,200,40), "<color='#66FF99ff'>BUY SHIP</color>"))
			{
				// Credits are checked again at confirm, since the list checked them only when
				// drawing its button; on failure the panel stays open and nothing changes.
				if(GLOBAL_VARS.PLAYER_credits >= buyprice2)
				{
					if(GLOBAL_MUSIC.sound_fx_state)	{credits_sound.Play();}
					GLOBAL_VARS.PLAYER_credits-=buyprice2;
				
					//this is the destinaltion, to check a free spot between 1 and 2, or buy this ship.
					GLOBAL_VARS.SHIP_last_vector = GLOBAL_VARS.PLAYER_ship.transform.position;
					// The old id is kept before SHIP_id is replaced, for the hangar or trade-in
					// step below.
					var old_ship = GLOBAL_VARS.SHIP_id;
					GLOBAL_VARS.SHIP_id = new_id;
					
					if(new_id == 9)
					{
						GLOBAL_VARS.TMP_carrier_purchased = true;
					}
					
					// Clears the installed flag for every module index, so no module carries over
					// to the new ship.
					for(var i_m = 0;i_m<GLOBAL_VARS.MODULE_name.length;i_m++)
					{
						GLOBAL_VARS.MODULE_installed[i_m] = false;
					}
					
					// SHIP_id already holds the new ship when updateShipStats and makeShip run,
					// and the hull is filled to SHIP_hull_max only after them.
					Destroy(GLOBAL_VARS.PLAYER_ship);
					GLOBAL_VARS.updateShipStats();
					GENERATOR.makeShip("", 0, 0, 0);
					GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max;
					
					// The old ship goes into the first empty hangar among 2, 3 and 4, so
					// "2,-1,5,-1" with old ship 4 becomes "2,4,5,-1"; if all are full, half its
					// base price is credited instead.
					if(have_mod2_id == -1)
					{var new_shipyard = have_mod1_id+","+old_ship+","+have_mod3_id+","+have_mod4_id;GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id] = new_shipyard;}
					else if(have_mod3_id == -1)
					{var new_shipyard = have_mod1_id+","+have_mod2_id+","+old_ship+","+have_mod4_id;GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id] = new_shipyard;}
					else if(have_mod4_id == -1)
					{var new_shipyard = have_mod1_id+","+have_mod2_id+","+have_mod3_id+","+old_ship;GLOBAL_VARS.DB_STATION_desc[GLOBAL_VARS.SHIP_docked_with_id] = new_shipyard;}
					else {GLOBAL_VARS.PLAYER_credits+=(Convert.ToInt32(GLOBAL_VARS.DB_SHIP_price[old_ship]) / 2);}

					// Returns to the list after a completed purchase.
					shipbuy_mode = false;
				}
			}
		}
		// The tooltip holds the hovered row's ship id from the invisible row buttons and is drawn
		// after the scroll view has ended.
		if(!string.IsNullOrEmpty(GUI.tooltip)){shipToolTip(GUI.tooltip);}
	}

}
