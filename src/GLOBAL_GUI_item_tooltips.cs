/*
 * Draws item tooltip panels with Unity's immediate-mode GUI, so both methods must run while Unity
 * is processing OnGUI events. Each item's data comes from parallel arrays in GLOBAL_VARS, all read
 * at one integer index parsed from an id string. databaseToolTip reads the DB_MODULE_ arrays, or
 * the DB_ASTEROID_ arrays when the id carries an "asteroid" suffix. moduleToolTip reads the
 * MODULE_ arrays and then passes a click-action hint to windowToolTip. Both methods pick two stat
 * captions from the item's type string and draw the same fixed layout; the array elements are
 * untyped objects, so joining and formatting them goes through Boo runtime helpers.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
using Boo.Lang.Runtime;

public partial class GLOBAL_GUI : MonoBehaviour
{
	/// <summary>
	/// Accepts an id of the form "N" or "N.suffix", where N is the array index. "3" gives num 3 and
	/// an empty suffix, so the module panel is drawn. "5.asteroid" gives num 5 and suffix
	/// "asteroid", so the asteroid panel is drawn. "5.other" matches neither branch and draws
	/// nothing. In "3.a.b" only the "a" part is used.
	/// </summary>
	public virtual void databaseToolTip(string id)
	{
		// The copy constructor gives a private style, so setting the font size and alignment here
		// leaves the shared skin's label style unchanged. Rich-text size tags in each label
		// override the base size of 10.
		GUIStyle gUIStyle = new GUIStyle(GUI.skin.label);
		gUIStyle.fontSize = 10;
		gUIStyle.alignment = TextAnchor.UpperLeft;
		string[] array = id.Split('.');
		string text = string.Empty;
		int num;
		if (array.Length > 1)
		{
			num = UnityBuiltins.parseInt(array[0]);
			text = array[1];
		}
		else
		{
			num = UnityBuiltins.parseInt(id);
			text = string.Empty;
		}
		if (string.IsNullOrEmpty(text))
		{
			// These become the captions for the strength row and the special row. They stay null
			// if the type string matches none of the cases below.
			string left = null;
			string right = null;
			// The checks are separate ifs with no else, so a later match overwrites an earlier
			// one. Order therefore matters where two conditions can both hold.
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Mining Laser"))
			{
				left = "Laser Strength (Per Cycle): ";
				right = "Rate of Fire: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Beam Weapon"))
			{
				left = "Damage Factor (Per Cycle): ";
				right = "Rate of Fire: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Projectile Weapon"))
			{
				left = "Base Strength (Per Cycle): ";
				right = "Rate of Fire: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Missile Launcher"))
			{
				left = "# Missiles (Per Cycle): ";
				right = "Rate of Fire: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Shield Booster"))
			{
				left = "Boost Factor (Per Cycle): ";
				right = "Rate of Boost: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Booster"))
			{
				// Only this copy of the Booster caption ends in "x", so a strength of 1.5 reads "x
				// 1.5". moduleToolTip's caption has no "x".
				left = "Max Speed Multipler: x";
				right = "Energy Use: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Engine"))
			{
				left = "Max Speed:";
				right = "Fuel Burn (Per Cycle): ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Cargo"))
			{
				left = "Max Cargo Capacity: ";
				right = "-Brake Modifier: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Fuel Tank"))
			{
				left = "Max Fuel Capacity: ";
				right = "-Turn Modifier: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Target"))
			{
				left = "Lock Range: ";
				right = "Unused: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Energy"))
			{
				left = "Max Energy Capacity: ";
				right = "Recharge Rate: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Shield"))
			{
				left = "Max Shield Points: ";
				right = "Unused: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Hull"))
			{
				left = "Max Armor Points: ";
				right = "Unused: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Trade Good"))
			{
				left = "Weight: ";
				right = "Class: ";
			}
			// This must stay after the plain "Trade Good" check so it can override it. A Trade
			// Good whose class is "Utility" first gets "Weight:"/"Class:", then ends with "+
			// Damage:"/"+ Range:".
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Trade Good") && RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_class[num], "Utility"))
			{
				left = "+ Damage: ";
				right = "+ Range: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Utility"))
			{
				left = "Strength Points: ";
				right = "Unused: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Ammo"))
			{
				left = "+ Damage: ";
				right = "+ Range: ";
			}
			if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_type[num], "Modulator"))
			{
				left = "Modifier: +%";
				right = "Id: ";
			}
			// The background box sits at (10,40), sized 299x464, and every label below is placed
			// inside it. The same coordinates are repeated in the asteroid panel and in
			// moduleToolTip, so a layout change has to be made in all three places.
			GUI.DrawTexture(new Rect(10f, 40f, 299f, 464f), mo_module_box);
			// The stored sprite value is unboxed to an int and used as an index into sprites. A
			// missing or non-integer entry fails here before any text is drawn.
			GUI.DrawTexture(new Rect(23f, 74f, 100f, 100f), (Texture)sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_MODULE_sprite[num])]);
			GUI.DrawTexture(new Rect(33f, 195f, 34f, 139f), mo_icons);
			GUI.Label(new Rect(40f, 168f, 250f, 40f), "<size='12'>Item Overview</size>", gUIStyle);
			// InvokeBinaryOperator is needed because the name element is an object rather than a
			// string. The nested result is cast back to string for GUI.Label.
			GUI.Label(new Rect(30f, 50f, 250f, 50f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'><size='18'>", GLOBAL_VARS.DB_MODULE_name[num]), "</size></color>"), gUIStyle);
			GUI.Label(new Rect(140f, 90f, 170f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Type: </color>", GLOBAL_VARS.DB_MODULE_type[num]), "</size>"), gUIStyle);
			GUI.Label(new Rect(140f, 110f, 170f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Class: </color>", GLOBAL_VARS.DB_MODULE_class[num]), "</size>"), gUIStyle);
			// ToString is called by name with the standard "C0" format, giving a currency string
			// with no decimals in the current culture. The call is made by name because the
			// element's static type is object.
			GUI.Label(new Rect(80f, 199f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Market Price: </color>", UnityRuntimeServices.Invoke(GLOBAL_VARS.DB_MODULE_price[num], "ToString", new object[1] { "C0" }, typeof(MonoBehaviour))), "</size>"), gUIStyle);
			GUI.Label(new Rect(80f, 234f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Energy Use: </color>", GLOBAL_VARS.DB_MODULE_energy_use[num]), "</size>"), gUIStyle);
			// The stat rows sit 35 px apart, at y values 199, 234, 269 and 304. This row joins the
			// caption chosen above with the strength value. The next row does the same with the
			// special value.
			GUI.Label(new Rect(80f, 269f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>", left), "</color> "), GLOBAL_VARS.DB_MODULE_strength[num]), "</size>"), gUIStyle);
			GUI.Label(new Rect(80f, 304f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>", right), "</color> "), GLOBAL_VARS.DB_MODULE_special[num]), "</size>"), gUIStyle);
			// The blank colored space and the newline push the description down one line inside
			// its 200 px tall area.
			GUI.Label(new Rect(40f, 354f, 250f, 200f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'> </color> \n", GLOBAL_VARS.DB_MODULE_desc[num]), "</size>"), gUIStyle);
		}
		// Asteroid stats, except price, name and description, are computed from the index itself
		// rather than read from arrays.
		if (text == "asteroid")
		{
			GUI.DrawTexture(new Rect(10f, 40f, 299f, 464f), mo_module_box);
			GUI.DrawTexture(new Rect(23f, 74f, 100f, 100f), (Texture)sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_ASTEROID_sprite[num])]);
			GUI.DrawTexture(new Rect(33f, 195f, 34f, 139f), mo_icons);
			GUI.Label(new Rect(40f, 168f, 250f, 40f), "<size='12'>Asteroid Overview</size>", gUIStyle);
			GUI.Label(new Rect(30f, 50f, 250f, 50f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'><size='18'>", GLOBAL_VARS.DB_ASTEROID_name[num]), "</size></color>"), gUIStyle);
			GUI.Label(new Rect(140f, 90f, 170f, 40f), "<size='12'><color='#999999ff'>Type: </color>Asteroid</size>", gUIStyle);
			// Type and class are fixed text here. Unlike the module panel, the word "Mineral" sits
			// inside the grey color tag.
			GUI.Label(new Rect(140f, 110f, 170f, 40f), "<size='12'><color='#999999ff'>Class: Mineral</color></size>", gUIStyle);
			GUI.Label(new Rect(80f, 199f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Market Price: </color>", UnityRuntimeServices.Invoke(GLOBAL_VARS.DB_ASTEROID_price[num], "ToString", new object[1] { "C0" }, typeof(MonoBehaviour))), "</size>"), gUIStyle);
			// Rarity is computed as 1 + num*0.75 in float, so index 4 shows 4 and index 2 shows
			// 2.5.
			GUI.Label(new Rect(80f, 234f, 250f, 40f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Rarity Value: </color>", (object)(1 + num * 0.75f)), "</size>"), gUIStyle);
			// Harvest rate is computed as 1 + num*0.175, so index 4 shows 1.7.
			GUI.Label(new Rect(80f, 269f, 250f, 40f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Harvest Rate: </color> ", (object)(1 + num * 0.175f)), "</size>"), gUIStyle);
			// The mineral id is the index plus one, so index 4 shows 5.
			GUI.Label(new Rect(80f, 304f, 250f, 40f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Mineral Id: </color> ", (object)(1 + num)), "</size>"), gUIStyle);
			GUI.Label(new Rect(40f, 354f, 250f, 200f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'> </color> \n", GLOBAL_VARS.DB_ASTEROID_desc[num]), "</size>"), gUIStyle);
		}
	}

	/// <summary>
	/// Draws the same panel as databaseToolTip's module branch, but from the MODULE_ arrays, using
	/// the whole id as the index. It then chooses an install or uninstall hint and shows it through
	/// windowToolTip.
	/// </summary>
	public virtual void moduleToolTip(string id)
	{
		GUIStyle gUIStyle = new GUIStyle(GUI.skin.label);
		gUIStyle.fontSize = 10;
		gUIStyle.alignment = TextAnchor.UpperLeft;
		int num = UnityBuiltins.parseInt(id);
		string left = null;
		string right = null;
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Mining Laser"))
		{
			left = "Laser Strength (Per Cycle): ";
			right = "Rate of Fire: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Beam Weapon"))
		{
			left = "Damage Factor (Per Cycle): ";
			right = "Rate of Fire: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Projectile Weapon"))
		{
			left = "Base Strength (Per Cycle): ";
			right = "Rate of Fire: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Missile Launcher"))
		{
			left = "# Missiles (Per Cycle): ";
			right = "Rate of Fire: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Shield Booster"))
		{
			left = "Boost Factor (Per Cycle): ";
			right = "Rate of Boost: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Booster"))
		{
			// This caption has no trailing "x", unlike the database version.
			left = "Max Speed Multipler: ";
			right = "Energy Use: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Engine"))
		{
			left = "Max Speed: ";
			right = "Fuel Burn (Per Cycle): ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Cargo"))
		{
			left = "Max Cargo Capacity: ";
			right = "-Brake Modifier: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Fuel Tank"))
		{
			left = "Max Fuel Capacity: ";
			right = "-Turn Modifier: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Target"))
		{
			left = "Lock Range: ";
			right = "Unused: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Energy"))
		{
			left = "Max Energy Capacity: ";
			right = "Recharge Rate: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Shield"))
		{
			left = "Max Shield Points: ";
			right = "Unused: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Hull"))
		{
			left = "Max Armor Points: ";
			right = "Unused: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Trade Good"))
		{
			left = "Weight: ";
			right = "Class: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Trade Good") && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_class[num], "Utility"))
		{
			left = "+ Damage: ";
			right = "+ Range: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Utility"))
		{
			left = "Strength Points: ";
			right = "Unused: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Ammo"))
		{
			left = "+ Damage: ";
			right = "+ Range: ";
		}
		if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Modulator"))
		{
			left = "Modifier: +%";
			right = "Id: ";
		}
		GUI.DrawTexture(new Rect(10f, 40f, 299f, 464f), mo_module_box);
		GUI.DrawTexture(new Rect(23f, 74f, 100f, 100f), (Texture)sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[num])]);
		GUI.DrawTexture(new Rect(33f, 195f, 34f, 139f), mo_icons);
		GUI.Label(new Rect(40f, 168f, 250f, 40f), "<size='12'>Item Overview</size>", gUIStyle);
		GUI.Label(new Rect(30f, 50f, 250f, 50f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'><size='18'>", GLOBAL_VARS.MODULE_name[num]), "</size></color>"), gUIStyle);
		GUI.Label(new Rect(140f, 90f, 170f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Type: </color>", GLOBAL_VARS.MODULE_type[num]), "</size>"), gUIStyle);
		GUI.Label(new Rect(140f, 110f, 170f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Class: </color>", GLOBAL_VARS.MODULE_class[num]), "</size>"), gUIStyle);
		GUI.Label(new Rect(80f, 199f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Market Price: </color>", UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_price[num], "ToString", new object[1] { "C0" }, typeof(MonoBehaviour))), "</size>"), gUIStyle);
		GUI.Label(new Rect(80f, 234f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'>Energy Use: </color>", GLOBAL_VARS.MODULE_energy_use[num]), "</size>"), gUIStyle);
		GUI.Label(new Rect(80f, 269f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>", left), "</color> "), GLOBAL_VARS.MODULE_strength[num]), "</size>"), gUIStyle);
		GUI.Label(new Rect(80f, 304f, 250f, 40f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>", right), "</color> "), GLOBAL_VARS.MODULE_special[num]), "</size>"), gUIStyle);
		GUI.Label(new Rect(40f, 354f, 250f, 200f), (string)RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'><color='#999999ff'> </color> \n", GLOBAL_VARS.MODULE_desc[num]), "</size>"), gUIStyle);
		// The hint is picked by cascade. An installed module that is not a hull gets "Un-install".
		// An installed hull also gets it when SHIP_hull is at least SHIP_hull_max - 1: with max
		// 100, hull 99 qualifies. An installed hull below that, such as hull 50, gets the repair
		// message. Any module that is not installed gets "Install : " plus its name.
		string text = string.Empty;
		if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[num]) && !RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Hull"))
		{
			text = "<color='#00FFFFff'>LEFT CLICK Un-install</color>";
		}
		else if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[num]) && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Hull") && !(GLOBAL_VARS.SHIP_hull < GLOBAL_VARS.SHIP_hull_max - 1))
		{
			text = "<color='#00FFFFff'>LEFT CLICK Un-install</color>";
		}
		else
		{
			object obj;
			if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[num]) && RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_type[num], "Hull") && !(GLOBAL_VARS.SHIP_hull >= GLOBAL_VARS.SHIP_hull_max))
			{
				text = "YOU MUST REPAIR DAMAGE FIRST";
			}
			else
			{
				// The object-based concatenation may return a non-string, so it is coerced before
				// the cast.
				obj = RuntimeServices.InvokeBinaryOperator("op_Addition", "Install : ", GLOBAL_VARS.MODULE_name[num]);
				if (!(obj is string))
				{
					obj = RuntimeServices.Coerce(obj, typeof(string));
				}
				text = (string)obj;
			}
		}
		// No tooltip window is requested when the hint is empty.
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		// Installed modules also get a second line about right-clicking to move them. Uninstalled
		// modules show only the install hint.
		if (RuntimeServices.ToBool(GLOBAL_VARS.MODULE_installed[num]))
		{
			windowToolTip(RuntimeServices.op_Addition(text, "\n<color='#00FFFFff'>RIGHT CLICK to Move</color>"));
		}
		else
		{
			windowToolTip(text);
		}
	}
}
