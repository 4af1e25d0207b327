/*
 * Draws the station garage window with Unity's immediate-mode GUI, so garageWindow runs on every
 * GUI event and rebuilds the whole window each time. The left panel always shows the docked
 * station, its price multiplier and three mode buttons. The right panel shows one of three views,
 * chosen by the buy_fuel, buy_repair and config flags that persist between frames: a refuel form,
 * a repair form, or a module-configuration board. The buy forms keep the typed amounts in the
 * string fields fuel_to_buy and repairs_to_buy, clamp them each frame and charge PLAYER_credits on
 * confirm. The configuration view installs, removes and moves modules by writing
 * GLOBAL_VARS.MODULE_installed and then calling GLOBAL_VARS.updateShipStats, and it pages the
 * unused modules 30 at a time through showpage.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_GUI : UnityEngine.MonoBehaviour
{
	public virtual  void garageWindow( int  windowID)
	{
		// Holds the module index, as a string, that is attached to each module button as its
		// tooltip; moduleToolTip later receives it through GUI.tooltip.
		string tooltipId = string.Empty;
		// When no view is selected, configuration becomes the default. A CANCEL or CONFIRM in a
		// buy form clears only its own flag, so the next frame falls back to configuration here.
		if (!this.buy_fuel && !this.config && !this.buy_repair)
		{
			this.config = true;
		}
		GUIStyle labelStyle = new GUIStyle(GUI.skin.label);
		labelStyle.fontSize = 14;
		GUIStyle smallStyle = new GUIStyle(GUI.skin.label);
		smallStyle.fontSize = 10;
		GUIStyle mediumStyle = new GUIStyle(GUI.skin.label);
		mediumStyle.fontSize = 12;
		float alpha = GUI_alpha;
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		// The close button flips WINDOW_garage rather than only clearing it.
		if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
		{
			if (GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			if (GLOBAL_VARS.WINDOW_garage)
			{
				GLOBAL_VARS.WINDOW_garage = false;
			}
			else
			{
				GLOBAL_VARS.WINDOW_garage = true;
			}
		}
		GUI.DrawTexture(new Rect(10, 40, 299, 464), mo_module_box);
		// The station's sprite index and price multiplier come from the DB_STATION tables, indexed
		// by the id of the station the ship is docked with.
		GUI.DrawTexture(new Rect(23, 54, 100, 100), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
		GUI.Label(new Rect(140, 50, 170, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color='#00FFFFff'><size='14'>", GLOBAL_VARS.SHIP_docked_with_name), "</size></color>"), labelStyle);
		GUI.Label(new Rect(140, 80, 170, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Price Multiplier: </color>", roundDecimal(RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]))), "</size>"), labelStyle);
		GUI.Label(new Rect(40, 160, 250, 200), "<size='12'><color='#999999ff'> </color> \nThe Garage will allow you to repair, refuel and configure your ship modules. Make sure you keep our ship in good order, it can mean the difference between life and death.</size>", labelStyle);
		GUI.color = new Color(1f, 1f, 1f, 1f);
		if (GUI.Button(new Rect(60, 340, 200, 40), "Module Configuration"))
		{
			if (GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			this.buy_fuel = false;
			this.config = true;
			this.buy_repair = false;
		}
		if (GUI.Button(new Rect(60, 380, 200, 40), "Refuel Ship"))
		{
			if (GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			// Pre-fills the amount with what would top the tank up. For example, a max of 100 and
			// current fuel of 40.5 gives "59.5".
			this.fuel_to_buy = roundDecimal(GLOBAL_VARS.SHIP_fuel_max - GLOBAL_VARS.SHIP_fuel).ToString();
			this.buy_fuel = true;
			this.config = false;
			this.buy_repair = false;
		}
		if (GUI.Button(new Rect(60, 420, 200, 40), "Repair Damage"))
		{
			if (GLOBAL_MUSIC.sound_fx_state)
			{
				beep_click_sound.Play();
			}
			// Pre-fills the amount with the full hull damage, rounded in the same way as the fuel
			// amount.
			this.repairs_to_buy = roundDecimal(GLOBAL_VARS.SHIP_hull_max - GLOBAL_VARS.SHIP_hull).ToString();
			this.buy_fuel = false;
			this.config = false;
			this.buy_repair = true;
		}
		GUI.color = new Color(1f, 1f, 1f, 1f);
		// Shared by the refuel and repair views to label their auto toggle; only one of the two
		// views is drawn in a frame.
		string toggleState = string.Empty;
		if (this.buy_fuel)
		{
			GUI.DrawTexture(new Rect(310, 40, 600, 464), ship_buysell_box);
			GUI.DrawTexture(new Rect(323, 54, 100, 100), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_fuel_module_id])]);
			GUI.Label(new Rect(450, 60, 270, 25), "<size='12'><color='#999999ff'>Fuel Tank Type:</color></size>");
			GUI.Label(new Rect(450, 80, 270, 25), GLOBAL_VARS.SHIP_fuel_module, labelStyle);
			GUI.Label(new Rect(450, 100, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Fuel Tank Max:</color> ", GLOBAL_VARS.SHIP_fuel_max), "</size>"));
			GUI.Label(new Rect(450, 120, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Current Fuel:</color> ", roundDecimal(GLOBAL_VARS.SHIP_fuel)), "</size>"));
			// The per-litre fuel price is twice the station multiplier. The table holds boxed
			// values, so the multiplication goes through the runtime operator, and the result
			// stays an object. A multiplier of 1.5 gives 3 per litre.
			object fuelPrice = RuntimeServices.InvokeBinaryOperator("op_Multiply", GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id], 2);
			// This is the ceiling the typed amount is clamped to; it uses the same rounding as the
			// pre-filled value.
			float maxFuel = roundDecimal(GLOBAL_VARS.SHIP_fuel_max - GLOBAL_VARS.SHIP_fuel);
			// The text field is limited to 10 characters. Its result is written back to the field
			// so that the typed text survives to the next frame.
			fuel_to_buy = GUI.TextField(new Rect(500, 330, 200, 40), fuel_to_buy, 10);
			this.fuel_to_buy = this.floatOnlyTextField(this.fuel_to_buy);
			// Keeps float.Parse below from seeing an empty string after every character has been
			// deleted.
			if (this.fuel_to_buy.Length < 1)
			{
				this.fuel_to_buy = "0";
			}
			// Clamps an oversized amount down to the tank's free space. With 59.5 free, typing 80
			// turns the field into "59.5" on the same frame.
			if (!(float.Parse(this.fuel_to_buy) <= maxFuel))
			{
				this.fuel_to_buy = maxFuel.ToString();
			}
			// Total price for the clamped amount: with a price of 3 and 10 litres, the cost is 30.
			object fuelCost = RuntimeServices.InvokeBinaryOperator("op_Multiply", fuelPrice, float.Parse(this.fuel_to_buy));
			GUI.Label(new Rect(450, 220, 300, 25), "<color='#FFFFFFff'>Fuel Price (per liter) :</color><color='#66FF99ff'> " + UnityRuntimeServices.Invoke(fuelPrice, "ToString", new object[1] { "C2" }, typeof(MonoBehaviour)) + "</color>", labelStyle);
			// The maximum cost uses the free space in the tank, not the amount typed.
			GUI.Label(new Rect(450, 240, 300, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color='#FFFFFFff'>Max Refuel Cost: $</color><color='#66FF99ff'> ", roundDecimal(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", fuelPrice, maxFuel)))), "</color>"), labelStyle);
			GUI.Label(new Rect(450, 260, 300, 25), "<color='#FFFFFFff'>Current Refuel Cost: </color><color='#66FF99ff'> " + UnityRuntimeServices.Invoke(RuntimeServices.InvokeBinaryOperator("op_Multiply", fuelPrice, float.Parse(fuel_to_buy)), "ToString", new object[1] { "C2" }, typeof(MonoBehaviour)) + "</color>", labelStyle);
			if (GLOBAL_VARS.GAME_auto_refuel)
			{
				toggleState = "ON";
			}
			else
			{
				toggleState = "OFF";
			}
			if (GUI.Button(new Rect(640, 90, 200, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='13'>Auto Refuel: ", toggleState), "</size>")))
			{
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					beep_click_sound.Play();
				}
				// Auto refuel is a global game setting, so toggling it here takes effect beyond
				// this window.
				GLOBAL_VARS.GAME_auto_refuel = !GLOBAL_VARS.GAME_auto_refuel;
			}
			if (GUI.Button(new Rect(350, 440, 200, 40), "<color='#FF0000ff'>CANCEL</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					beep_click_sound.Play();
				}
				this.buy_fuel = false;
			}
			// GUI.Button is evaluated first, so the button is always drawn. When credits are below
			// the cost, a click does nothing and the form stays open.
			if (GUI.Button(new Rect(640, 440, 200, 40), "<color='#66FF99ff'>CONFIRM</color>") && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", GLOBAL_VARS.PLAYER_credits, fuelCost)))
			{
				// Subtracts through the runtime operator and unboxes the result back to the float
				// credit balance.
				GLOBAL_VARS.PLAYER_credits = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", GLOBAL_VARS.PLAYER_credits, fuelCost));
				// Adds the clamped amount, so fuel cannot exceed SHIP_fuel_max by more than the
				// rounding in the clamp.
				GLOBAL_VARS.SHIP_fuel += float.Parse(this.fuel_to_buy);
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					this.credits_sound.Play();
				}
				this.buy_fuel = false;
			}
		}
		if (this.buy_repair)
		{
			GUI.DrawTexture(new Rect(310, 40, 600, 464), ship_buysell_box);
			GUI.DrawTexture(new Rect(323, 54, 100, 100), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_MODULE_sprite[GLOBAL_VARS.SHIP_hull_module_id])]);
			GUI.Label(new Rect(450, 60, 270, 25), "<size='12'><color='#999999ff'>Hull Type:</color></size>");
			GUI.Label(new Rect(450, 80, 270, 25), GLOBAL_VARS.SHIP_hull_module, labelStyle);
			GUI.Label(new Rect(450, 100, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Hull Max:</color> ", GLOBAL_VARS.SHIP_hull_max), "</size>"));
			GUI.Label(new Rect(450, 120, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Current Hull:</color> ", roundDecimal(GLOBAL_VARS.SHIP_hull)), "</size>"));
			// Repair costs five times the station multiplier per hull point. A multiplier of 1.5
			// gives 7.5 per point.
			object repairPrice = RuntimeServices.InvokeBinaryOperator("op_Multiply", GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id], 5);
			float maxRepair = roundDecimal(GLOBAL_VARS.SHIP_hull_max - GLOBAL_VARS.SHIP_hull);
			// Follows the same steps as the fuel form: 10-character field, float filter, empty
			// text becomes "0", then the amount is clamped to the hull damage.
			repairs_to_buy = GUI.TextField(new Rect(500, 330, 200, 40), repairs_to_buy, 10);
			this.repairs_to_buy = this.floatOnlyTextField(this.repairs_to_buy);
			if (this.repairs_to_buy.Length < 1)
			{
				this.repairs_to_buy = "0";
			}
			if (!(float.Parse(this.repairs_to_buy) <= maxRepair))
			{
				this.repairs_to_buy = maxRepair.ToString();
			}
			object repairCost = RuntimeServices.InvokeBinaryOperator("op_Multiply", repairPrice, float.Parse(this.repairs_to_buy));
			GUI.Label(new Rect(450, 220, 400, 25), "<color='#FFFFFFff'>Repair Price (per Hull point): </color><color='#66FF99ff'> " + UnityRuntimeServices.Invoke(repairPrice, "ToString", new object[1] { "C2" }, typeof(MonoBehaviour)) + "</color>", labelStyle);
			// Shows the same rounded damage that maxRepair uses as the clamp.
			GUI.Label(new Rect(450, 240, 300, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color='#FFFFFFff'>Current Damage to Hull: </color><color='#FFFFFFff'>", roundDecimal(GLOBAL_VARS.SHIP_hull_max - GLOBAL_VARS.SHIP_hull)), "</color>"), labelStyle);
			GUI.Label(new Rect(450, 260, 300, 25), "<color='#FFFFFFff'>Full Repair Cost: </color><color='#66FF99ff'>" + UnityRuntimeServices.Invoke(RuntimeServices.InvokeBinaryOperator("op_Multiply", repairPrice, maxRepair), "ToString", new object[1] { "C2" }, typeof(MonoBehaviour)) + "</color>", labelStyle);
			GUI.Label(new Rect(450, 280, 300, 25), "<color='#FFFFFFff'>Current Repair Cost: </color><color='#66FF99ff'>$ " + UnityRuntimeServices.Invoke(RuntimeServices.InvokeBinaryOperator("op_Multiply", repairPrice, float.Parse(repairs_to_buy)), "ToString", new object[1] { "C2" }, typeof(MonoBehaviour)) + "</color>", labelStyle);
			if (GLOBAL_VARS.GAME_auto_repair)
			{
				toggleState = "ON";
			}
			else
			{
				toggleState = "OFF";
			}
			if (GUI.Button(new Rect(640, 90, 200, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='13'>Auto Repair: ", toggleState), "</size>")))
			{
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					beep_click_sound.Play();
				}
				GLOBAL_VARS.GAME_auto_repair = !GLOBAL_VARS.GAME_auto_repair;
			}
			if (GUI.Button(new Rect(350, 440, 200, 40), "<color='#FF0000ff'>CANCEL</color>"))
			{
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					beep_click_sound.Play();
				}
				this.buy_repair = false;
			}
			// As with fuel, a click is ignored unless PLAYER_credits covers repairCost.
			if (GUI.Button(new Rect(640, 440, 200, 40), "<color='#66FF99ff'>CONFIRM</color>") && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", GLOBAL_VARS.PLAYER_credits, repairCost)))
			{
				GLOBAL_VARS.PLAYER_credits = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", GLOBAL_VARS.PLAYER_credits, repairCost));
				// Raises the hull by the clamped amount of points bought.
				GLOBAL_VARS.SHIP_hull += float.Parse(this.repairs_to_buy);
				if (GLOBAL_MUSIC.sound_fx_state)
				{
					this.credits_sound.Play();
				}
				this.buy_repair = false;
			}
		}
		if (this.config)
		{
			// Keeps configuration exclusive of the buy forms, whatever flags were set before this
			// frame.
			this.buy_repair = false;
			this.buy_fuel = false;
			// Recomputes the slot counts and module counts every frame before the board is laid
			// out, so the rows below reflect earlier installs and removals.
			GLOBAL_VARS.updateShipStats();
			// This counts uninstalled modules across all pages and drives pagination. Once the
			// grid is full it stops counting, so it never goes past (showpage + 1) * 30.
			int unusedCount = 0;
			// These three counters give the next free x position in the static, active and
			// modulator rows. Installed modules are packed left to right in index order.
			int staticCount = 0;
			int activeCount = 0;
			int modulatorCount = 0;
			int installedCount = 0;
			// Grid cell of the next unused module on the current page: 10 columns by 3 rows of
			// 50-pixel cells.
			int gridColumn = 0;
			int gridRow = 0;
			GUI.Label(new Rect(340, 50, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Ship Static Modules: ", GLOBAL_VARS.SHIP_s_slot), "</color></size>"));
			GUI.Label(new Rect(340, 145, 270, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Ship Active Modules: ", GLOBAL_VARS.SHIP_slot), "</color></size>"));
			GUI.Label(new Rect(340, 240, 544, 25), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Ship Modulators: ", GLOBAL_VARS.SHIP_m_slot), "</color></size>"));
			GUI.DrawTexture(new Rect(330, 80, 521, 410), ship_module_config);
			// Empty slot frames are drawn first, so installed modules drawn later cover them and
			// any slots left over show as blank.
			for (int i = 0; i < GLOBAL_VARS.SHIP_s_slot; i++)
			{
				GUI.DrawTexture(new Rect(335 + i * 70, 75, 70, 70), blank_module);
			}
			for (int j = 0; j < GLOBAL_VARS.SHIP_slot; j++)
			{
				GUI.DrawTexture(new Rect(335 + j * 70, 170, 70, 70), blank_module);
			}
			for (int k = 0; k < GLOBAL_VARS.SHIP_m_slot; k++)
			{
				GUI.DrawTexture(new Rect(335 + k * 50, 265, 50, 50), blank_module);
			}
			// One pass over every module, in index order. Each module lands in at most one row,
			// because the static, active and modulator tests are mutually exclusive. It also lands
			// in the unused grid if it is not installed.
			for (int index = 0; index < GLOBAL_VARS.MODULE_name.length; index++)
			{
				bool isRare = false;
				// Clears the per-module stat marker on every frame before the board is drawn.
				GLOBAL_VARS.MODULE_last_stat[index] = 0;
				if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[index]))
				{
					if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Static") && !RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Modulator"))
					{
						tooltipId = index.ToString();
						if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[index]) && GUI.Button(new Rect(335 + staticCount * 70, 75, 70, 70), new GUIContent(module_btn, tooltipId)))
						{
							// A plain left click removes the module. A right click, or a left
							// click while GAME_rightclick_key is set, moves it into this slot
							// position through moveModuleSlot instead.
							if (Event.current.button == 0 && !GLOBAL_VARS.GAME_rightclick_key)
							{
								// A Hull module is removed only when the hull is within one point
								// of its maximum. With a max of 200, a hull of 199.2 can be
								// removed but 198.5 cannot. Other static modules are always
								// removed by the branch below.
								if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Hull") && !(GLOBAL_VARS.SHIP_hull < GLOBAL_VARS.SHIP_hull_max - 1f))
								{
									GLOBAL_VARS.MODULE_installed[index] = false;
									if (GLOBAL_MUSIC.sound_fx_state)
									{
										this.uninstall_sound.Play();
									}
								}
								else if (!RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Hull") || GLOBAL_VARS.SHIP_hull >= GLOBAL_VARS.SHIP_hull_max)
								{
									GLOBAL_VARS.MODULE_installed[index] = false;
									if (GLOBAL_MUSIC.sound_fx_state)
									{
										this.uninstall_sound.Play();
									}
								}
								// Runs after any left click, even when a damaged hull stayed
								// installed.
								GLOBAL_VARS.updateShipStats();
							}
							else if (Event.current.button == 1 && staticCount < GLOBAL_VARS.SHIP_s_slot || Event.current.button == 0 && GLOBAL_VARS.GAME_rightclick_key && staticCount < GLOBAL_VARS.SHIP_s_slot)
							{
								// The class table holds untyped values, so the value is coerced to
								// string before moveModuleSlot receives it as the slot row.
								object moduleClass = GLOBAL_VARS.MODULE_class[index];
								if (!(moduleClass is string))
								{
									moduleClass = RuntimeServices.Coerce(moduleClass, typeof(string));
								}
								moveModuleSlot(index, staticCount, (string)moduleClass);
							}
						}
						// Rarity is read from the first four characters of the module name. Rare,
						// Epic and "Arti" names are tinted blue-violet and drawn over a button
						// frame.
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Rare") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Epic") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Arti"))
						{
							GUI.color = new Color(0.6f, 0.62f, 0.9f, 1f);
							GUI.DrawTexture(new Rect(335 + staticCount * 70, 75, 70, 70), module_btn);
							GUI.DrawTexture(new Rect(335 + staticCount * 70, 75, 70, 70), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
							GUI.color = new Color(1f, 1f, 1f, 1f);
						}
						else
						{
							GUI.color = new Color(1f, 1f, 1f, 1f);
							GUI.DrawTexture(new Rect(335 + staticCount * 70, 75, 70, 70), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
						}
						// installedCount rises for every installed module shown in any row.
						staticCount++;
						installedCount++;
					}
					if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Active"))
					{
						tooltipId = index.ToString();
						// Active modules have no removal condition: a plain left click always
						// removes them.
						if (GUI.Button(new Rect(335 + activeCount * 70, 170, 70, 70), new GUIContent(module_btn, tooltipId)))
						{
							if (Event.current.button == 0 && !GLOBAL_VARS.GAME_rightclick_key)
							{
								GLOBAL_VARS.MODULE_installed[index] = false;
								if (GLOBAL_MUSIC.sound_fx_state)
								{
									this.uninstall_sound.Play();
								}
								GLOBAL_VARS.updateShipStats();
							}
							else if (Event.current.button == 1 && activeCount < GLOBAL_VARS.SHIP_slot || Event.current.button == 0 && GLOBAL_VARS.GAME_rightclick_key && activeCount < GLOBAL_VARS.SHIP_slot)
							{
								object moduleClass = GLOBAL_VARS.MODULE_class[index];
								if (!(moduleClass is string))
								{
									moduleClass = RuntimeServices.Coerce(moduleClass, typeof(string));
								}
								moveModuleSlot(index, activeCount, (string)moduleClass);
							}
						}
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Rare") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Epic") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Arti"))
						{
							GUI.color = new Color(0.6f, 0.62f, 0.9f, 1f);
							GUI.DrawTexture(new Rect(335 + activeCount * 70, 170, 70, 70), module_btn);
							GUI.DrawTexture(new Rect(335 + activeCount * 70, 170, 70, 70), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
							GUI.color = new Color(1f, 1f, 1f, 1f);
						}
						else
						{
							GUI.color = new Color(1f, 1f, 1f, 1f);
							GUI.DrawTexture(new Rect(335 + activeCount * 70, 170, 70, 70), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
						}
						activeCount++;
						installedCount++;
					}
					// Modulators are static-class modules with their own row of smaller 50-pixel
					// slots.
					if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Static") && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Modulator"))
					{
						Rect slotRect = new Rect(335 + modulatorCount * 50, 265, 50, 50);
						tooltipId = index.ToString();
						if (GUI.Button(slotRect, new GUIContent(this.module_btn, tooltipId)))
						{
							if (Event.current.button == 0 && !GLOBAL_VARS.GAME_rightclick_key)
							{
								// Ordinary modulators come off freely. A Static Converter is
								// removed only while fewer static modules are installed than there
								// are static slots, and an Active Converter works the same way
								// with active slots; otherwise the click does nothing.
								if (!RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Static Converter") && !RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Active Converter"))
								{
									GLOBAL_VARS.MODULE_installed[index] = false;
									if (GLOBAL_MUSIC.sound_fx_state)
									{
										this.uninstall_sound.Play();
									}
									GLOBAL_VARS.updateShipStats();
								}
								else if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Static Converter") && GLOBAL_VARS.SHIP_s_count < GLOBAL_VARS.SHIP_s_slot || RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Active Converter") && GLOBAL_VARS.SHIP_a_count < GLOBAL_VARS.SHIP_slot)
								{
									GLOBAL_VARS.MODULE_installed[index] = false;
									if (GLOBAL_MUSIC.sound_fx_state)
									{
										this.uninstall_sound.Play();
									}
									GLOBAL_VARS.updateShipStats();
								}
							}
							else if (Event.current.button == 1 && modulatorCount < GLOBAL_VARS.SHIP_m_slot || Event.current.button == 0 && GLOBAL_VARS.GAME_rightclick_key && modulatorCount < GLOBAL_VARS.SHIP_m_slot)
							{
								object moduleClass = GLOBAL_VARS.MODULE_class[index];
								if (!(moduleClass is string))
								{
									moduleClass = RuntimeServices.Coerce(moduleClass, typeof(string));
								}
								moveModuleSlot(index, modulatorCount, (string)moduleClass);
							}
						}
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Rare") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Epic") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Arti"))
						{
							GUI.color = new Color(0.6f, 0.62f, 0.9f, 1f);
						}
						else
						{
							GUI.color = new Color(1f, 1f, 1f, 1f);
						}
						GUI.DrawTexture(slotRect, this.module_btn);
						GUI.DrawTexture(slotRect, this.sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
						GUI.color = new Color(1f, 1f, 1f, 1f);
						modulatorCount++;
						installedCount++;
					}
				}
				// This reads MODULE_installed again, so a module removed above on this frame
				// appears in the grid on the same frame. The cell test stops drawing once all 30
				// cells are used.
				if (!RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[index]) && gridRow * 10 + gridColumn < 30)
				{
					Rect gridRect = new Rect(335 + gridColumn * 50, 340 + gridRow * 50, 50, 50);
					tooltipId = index.ToString();
					// Skips the unused modules that belong to earlier pages. With showpage 2, the
					// first 60 are counted but not drawn, and the next 30 fill the grid.
					if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", unusedCount, RuntimeServices.InvokeBinaryOperator("op_Multiply", this.showpage, 30))))
					{
						if (GUI.Button(gridRect, new GUIContent(this.module_btn, tooltipId)))
						{
							// Installs a non-modulator static module only if a static slot is
							// free.
							if (GLOBAL_VARS.SHIP_s_count < GLOBAL_VARS.SHIP_s_slot && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Static") && !RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Modulator"))
							{
								GLOBAL_VARS.MODULE_installed[index] = true;
								if (GLOBAL_MUSIC.sound_fx_state)
								{
									this.install_sound.Play();
								}
								if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Hull"))
								{
									// Stats are recomputed before the hull is set, so a freshly
									// installed Hull starts at its new maximum hull.
									GLOBAL_VARS.updateShipStats();
									GLOBAL_VARS.SHIP_hull = GLOBAL_VARS.SHIP_hull_max;
								}
								else
								{
									GLOBAL_VARS.updateShipStats();
								}
							}
							// Installs a modulator only if a modulator slot is free. An Active
							// Converter is refused once the ship has 7 or more active slots, and a
							// Static Converter once it has 7 or more static slots.
							if (GLOBAL_VARS.SHIP_m_count < GLOBAL_VARS.SHIP_m_slot && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Static") && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[index], "Modulator") && !(RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Active Converter") && GLOBAL_VARS.SHIP_slot >= 7 || RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_name[index], "Static Converter") && GLOBAL_VARS.SHIP_s_slot >= 7))
							{
								GLOBAL_VARS.MODULE_installed[index] = true;
								if (GLOBAL_MUSIC.sound_fx_state)
								{
									this.install_sound.Play();
								}
								GLOBAL_VARS.updateShipStats();
							}
							if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[index], "Active"))
							{
								// Free active slots are found by counting installed active modules
								// across the whole table, rather than by reading a stored count.
								int activeInstalled = 0;
								for (int m = 0; m < GLOBAL_VARS.MODULE_name.length; m++)
								{
									if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_installed[m], true) && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[m], "Active"))
									{
										activeInstalled++;
									}
								}
								if (activeInstalled < GLOBAL_VARS.SHIP_slot)
								{
									GLOBAL_VARS.MODULE_installed[index] = true;
									if (GLOBAL_MUSIC.sound_fx_state)
									{
										this.install_sound.Play();
									}
									GLOBAL_VARS.updateShipStats();
								}
							}
						}
						// The clicked module is still drawn in the grid on this frame; it moves to
						// its row on the next frame.
						if (RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Rare") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Epic") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[index], "Substring", new object[2] { 0, 4 }, typeof(MonoBehaviour)), "Arti"))
						{
							GUI.color = new Color(0.6f, 0.62f, 0.9f, 1f);
							GUI.DrawTexture(gridRect, this.module_btn);
							GUI.DrawTexture(gridRect, this.sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
							GUI.color = new Color(1f, 1f, 1f, 1f);
							isRare = true;
						}
						else
						{
							GUI.color = new Color(1f, 1f, 1f, 1f);
							GUI.DrawTexture(gridRect, this.sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[index])]);
						}
						// Cells fill left to right, and after column 9 the next cell starts the
						// following row.
						gridColumn++;
						if (gridColumn == 10)
						{
							gridColumn = 0;
							gridRow++;
						}
					}
					unusedCount++;
				}
			}
			// The label shows the page's index range: page 1 shows 30-60.
			GUI.Label(new Rect(340, 315, 544, 25), "<size='12'><color='#999999ff'>Unused Modules: Page: (" + showpage + ") Showing " + RuntimeServices.InvokeBinaryOperator("op_Multiply", showpage, 30) + "-" + RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Addition", showpage, 1), 30) + "</color></size>");
			// The previous-page button is labelled with the page number it goes to and is hidden
			// on page 0.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", this.showpage, 0)))
			{
				if (GUI.Button(new Rect(840, 340, 30, 50), string.Empty + RuntimeServices.InvokeBinaryOperator("op_Subtraction", showpage, 1)))
				{
					this.showpage = RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.showpage, 1);
				}
			}
			// The next-page button appears only when the current page has filled all 30 cells,
			// because unusedCount stops once the grid is full.
			if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", unusedCount, RuntimeServices.InvokeBinaryOperator("op_Multiply", RuntimeServices.InvokeBinaryOperator("op_Addition", showpage, 1), 30))) && GUI.Button(new Rect(840, 440, 30, 50), string.Empty + RuntimeServices.InvokeBinaryOperator("op_Addition", showpage, 1)))
			{
				this.showpage = RuntimeServices.InvokeBinaryOperator("op_Addition", this.showpage, 1);
			}
			// Handled after every button is drawn, so the hovered module's index reaches
			// moduleToolTip and its tooltip is drawn over the board.
			if (!string.IsNullOrEmpty(GUI.tooltip))
			{
				this.moduleToolTip(GUI.tooltip);
			}
		}
	}
}
