/*
 * Builds research results, clears and lists scene objects as targets, and tracks windows, save
 * text, recipe flags and warp routes, all through static fields shared on GLOBAL_VARS.
 * researchItem reads the MODULE_* and CARGO_sprite tables and returns a changed copy of one module
 * record as a "~"-joined string. When that succeeds it calls updateRecipes, which sets one flag in
 * PLAYER_recipes. wipeAllObjects depends on wipeTagged, and both it and targetAll rewrite the
 * parallel ALL_TARGETS / ALL_TARGETS_name lists. setWarpDestination only fills PLAYER_warp_chain
 * and sets PLAYER_autowarp_on, leaving the actual warping to whatever reads them.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
public partial class GLOBAL_VARS : MonoBehaviour
{
    /// <summary>
    /// Takes "moduleIndex~cargoIndex1~cargoIndex2~kind~oldType~newType" and returns the module's
    /// record with one stat changed, or an empty string when no rule matches. The MODULE_* arrays
    /// are only read here; callers get the changed record as the return value and must store it
    /// themselves.
    /// </summary>
    public static string researchItem(string item_data)
    {
        // Input with fewer than six "~" fields makes the t[...] reads below throw an
        // IndexOutOfRangeException.
        string[] t = item_data.Split("~"[0]);
        // num_id indexes every MODULE_* array, and the two cargo numbers index CARGO_sprite, so
        // all three must be within those arrays.
        int num_id = UnityBuiltins.parseInt(t[0]);
        int num_cargo1 = UnityBuiltins.parseInt(t[1]);
        int num_cargo2 = UnityBuiltins.parseInt(t[2]);
        string str_success = t[3];
        string str_old_type = t[4];
        string str_new_type = t[5];
        string str = string.Empty;
        string str_id = string.Empty;
        string str_type = string.Empty;
        string str_class = string.Empty;
        string str_name = string.Empty;
        string str_sprite = string.Empty;
        string str_state = string.Empty;
        string str_installed = string.Empty;
        string str_prefab = string.Empty;
        string str_energy = string.Empty;
        string str_strength = string.Empty;
        string str_special = string.Empty;
        string str_price = string.Empty;
        string str_desc = string.Empty;
        string str_charge = string.Empty;
        string str_ammo = string.Empty;
        string str_second_effect = string.Empty;
        // new_value holds each recomputed stat just long enough to turn it back into text.
        float new_value = 0;
        bool can_change = false;
        // recipe and recipe_id_size are fixed at 10 and only appear as the last two fields of the
        // result.
        int recipe = 10;
        int recipe_id_size = 10;
        // def_id stays 0 unless a rule matches, and then names the recipe flag that updateRecipes
        // will set.
        int def_id = default(int);
        // Only this exact triple of words leads to any change; all other input falls through to
        // the empty result.
        if (str_success == "Module" && str_old_type == "Cargo" && str_new_type == "Cargo")
        {
            // Every field is copied as text, so the fields that no rule touches come back exactly
            // as the tables hold them.
            str_id = (MODULE_id[num_id]).ToString();
            str_type = (MODULE_type[num_id]).ToString();
            str_class = (MODULE_class[num_id]).ToString();
            str_name = (MODULE_name[num_id]).ToString();
            str_sprite = (MODULE_sprite[num_id]).ToString();
            str_state = (MODULE_state[num_id]).ToString();
            str_installed = (MODULE_installed[num_id]).ToString();
            str_prefab = (MODULE_prefab_is_live[num_id]).ToString();
            str_energy = (MODULE_energy_use[num_id]).ToString();
            str_strength = (MODULE_strength[num_id]).ToString();
            str_special = (MODULE_special[num_id]).ToString();
            str_price = (MODULE_price[num_id]).ToString();
            str_desc = (MODULE_desc[num_id]).ToString();
            str_charge = (MODULE_charge[num_id]).ToString();
            str_ammo = (MODULE_ammo[num_id]).ToString();
            def_id = 0;
            // The key is the two cargo sprite values joined by "-", for example sprites 193 and
            // 196 give "193-196". Each rule below tests both orders, so swapping the two cargo
            // slots gives the same result.
            string str_fx = ((CARGO_sprite[num_cargo1]).ToString() + "-") + (CARGO_sprite[num_cargo2]).ToString();
            // Rules are grouped by module type. Inside one group the pairs are all different, so
            // at most one rule fires for a given key.
            if (str_type == "Mining Laser")
            {
                if (str_fx == "193-196" || str_fx == "196-193")
                {
                    str_second_effect = "2% Reduction in Cycle rate.";
                    // A reduction multiplies the stat by (1 - rate). For example, special "10"
                    // with 2% becomes 10 - 0.2 = 9.8, which is stored back as the text "9.8".
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.02f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 39;
                }
                if (str_fx == "192-201" || str_fx == "201-192")
                {
                    str_second_effect = "2% Increase in Mining yield.";
                    // An increase multiplies by (1 + rate). For example, strength 50 with 2%
                    // becomes 51.
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 38;
                }
                if (str_fx == "205-195" || str_fx == "195-205")
                {
                    str_second_effect = "1% Reduction in Energy usage.";
                    new_value = (UnityBuiltins.parseFloat(str_energy)) - ((UnityBuiltins.parseFloat(str_energy)) * 0.01f);
                    str_energy = (new_value).ToString();
                    can_change = true;
                    def_id = 37;
                }
            }
            // Weapon groups use the same three stats: special, strength and energy.
            if (str_type == "Beam Weapon")
            {
                if (str_fx == "192-199" || str_fx == "199-192")
                {
                    str_second_effect = "2% Reduction in Fire rate.";
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.02f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 36;
                }
                if (str_fx == "203-198" || str_fx == "198-203")
                {
                    str_second_effect = "2% Increase in Laser damage.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 35;
                }
                if (str_fx == "194-205" || str_fx == "205-194")
                {
                    str_second_effect = "1% Reduction in Energy usage.";
                    new_value = (UnityBuiltins.parseFloat(str_energy)) - ((UnityBuiltins.parseFloat(str_energy)) * 0.01f);
                    str_energy = (new_value).ToString();
                    can_change = true;
                    def_id = 34;
                }
            }
            if (str_type == "Projectile Weapon")
            {
                if (str_fx == "196-202" || str_fx == "202-196")
                {
                    str_second_effect = "2% Reduction in Reload rate.";
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.02f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 31;
                }
                if (str_fx == "202-198" || str_fx == "198-202")
                {
                    str_second_effect = "2% Increase to Projectile damage.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 32;
                }
                if (str_fx == "205-193" || str_fx == "193-205")
                {
                    str_second_effect = "1% Reduction in energy usage.";
                    new_value = (UnityBuiltins.parseFloat(str_energy)) - ((UnityBuiltins.parseFloat(str_energy)) * 0.01f);
                    str_energy = (new_value).ToString();
                    can_change = true;
                    def_id = 33;
                }
            }
            if (str_type == "Missile Launcher")
            {
                if (str_fx == "197-201" || str_fx == "201-197")
                {
                    str_second_effect = "3% Reduction in Reload rate.";
                    // This is the only 3% rule. For example, special 5 becomes 5 - 0.15 = 4.85.
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.03f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 28;
                }
                if (str_fx == "203-202" || str_fx == "202-203")
                {
                    str_second_effect = "2% increase to Missile damage.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 29;
                }
                if (str_fx == "205-196" || str_fx == "196-205")
                {
                    str_second_effect = "2% Reduction in energy usage.";
                    new_value = (UnityBuiltins.parseFloat(str_energy)) - ((UnityBuiltins.parseFloat(str_energy)) * 0.02f);
                    str_energy = (new_value).ToString();
                    can_change = true;
                    def_id = 30;
                }
            }
            if (str_type == "Engine")
            {
                if (str_fx == "195-200" || str_fx == "200-195")
                {
                    str_second_effect = "1% Increase to Engine Speed.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.01f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 21;
                }
                if (str_fx == "203-195" || str_fx == "195-203")
                {
                    str_second_effect = "1% Reduction to Fuel Burn rate.";
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.01f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 22;
                }
            }
            // "Cargo" here is the module's own type and is separate from the "Cargo" words checked
            // in the request.
            if (str_type == "Cargo")
            {
                if (str_fx == "197-204" || str_fx == "204-197")
                {
                    str_second_effect = "2% Increase to Cargo max capacity.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 20;
                }
                if (str_fx == "200-192" || str_fx == "192-200")
                {
                    str_second_effect = "1% Increase to speed braking.";
                    // This rule lowers special by 1%, just as the reduction rules do.
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.01f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 19;
                }
            }
            if (str_type == "Fuel Tank")
            {
                if (str_fx == "199-197" || str_fx == "197-199")
                {
                    str_second_effect = "2% Increase to Fuel Tank capacity.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 23;
                }
                if (str_fx == "200-205" || str_fx == "205-200")
                {
                    str_second_effect = "1% Decrease in Turn Lag.";
                    new_value = (UnityBuiltins.parseFloat(str_special)) - ((UnityBuiltins.parseFloat(str_special)) * 0.01f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 24;
                }
            }
            if (str_type == "Hull")
            {
                if (str_fx == "197-195" || str_fx == "195-197")
                {
                    str_second_effect = "2% Increase to Max Hull Armor.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 18;
                }
            }
            if (str_type == "Target")
            {
                if (str_fx == "205-201" || str_fx == "201-205")
                {
                    str_second_effect = "1% Increase to Targeting Range.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.01f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 40;
                }
            }
            if (str_type == "Shield")
            {
                if (str_fx == "205-197" || str_fx == "197-205")
                {
                    str_second_effect = "2% Increase to Max Shields.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 27;
                }
            }
            if (str_type == "Energy")
            {
                if (str_fx == "199-205" || str_fx == "205-199")
                {
                    str_second_effect = "2% Increase to Max Energy capacity.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.02f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 25;
                }
                if (str_fx == "196-204" || str_fx == "204-196")
                {
                    str_second_effect = "1% increase in Recharge Rate.";
                    // Recharge rate is the one special value that is raised rather than lowered.
                    new_value = (UnityBuiltins.parseFloat(str_special)) + ((UnityBuiltins.parseFloat(str_special)) * 0.01f);
                    str_special = (new_value).ToString();
                    can_change = true;
                    def_id = 26;
                }
            }
            if (str_type == "Booster")
            {
                // Pairs are matched on sprite text only, so any cargo values can form a key.
                if (str_fx == "200-82" || str_fx == "82-200")
                {
                    str_second_effect = "1% Increase to Maximum Boost.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.01f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 42;
                }
            }
            if (str_type == "Shield Booster")
            {
                if (str_fx == "58-82" || str_fx == "82-58")
                {
                    str_second_effect = "1% Increase to Maximum Boost.";
                    new_value = (UnityBuiltins.parseFloat(str_strength)) + ((UnityBuiltins.parseFloat(str_strength)) * 0.01f);
                    str_strength = (new_value).ToString();
                    can_change = true;
                    def_id = 41;
                }
            }
        }
        // can_change is set only inside a matching rule.
        if (can_change)
        {
            // Builds 18 fields: the 15 module fields, then the effect text, then the two fixed
            // 10s. The order must match whatever splits this string later.
            str = (((((((((((((((((((((((((((((((((str_id + "~") + str_type) + "~") + str_class) + "~") + str_name) + "~") + str_sprite) + "~") + str_state) + "~") + str_installed) + "~") + str_prefab) + "~") + str_energy) + "~") + str_strength) + "~") + str_special) + "~") + str_price) + "~") + str_desc) + "~") + str_charge) + "~") + str_ammo) + "~") + str_second_effect) + "~") + (recipe).ToString()) + "~") + (recipe_id_size).ToString();
            // Each rule sets def_id to a value from 18 to 42, so this passes whenever a rule
            // matched, and the recipe is marked before the result is returned.
            if (def_id > 0)
            {
                updateRecipes(def_id);
            }
        }
        else
        {
            // An empty string is how callers can tell that no upgrade applied.
            str = string.Empty;
        }
        return str;
    }
    /// <summary>
    /// Destroys the space objects that outlive level loads (DontDestroyOnLoad) and forgets the
    /// targets, so that a new or loaded game starts from an empty galaxy.
    /// </summary>
    public static void wipeAllObjects()
    {
        // The tags must exist in Unity's tag list, or FindGameObjectsWithTag throws.
        wipeTagged("PLAYER", "ASTEROID", "PLANET", "STATION", "WARPGATE", "NPC", "PIRATE", "CRATE", "DRONE", "DUST", "MAP");
        // The player's weapons are kept across level loads as the ship is, and go with it.
        foreach (Type weapon in new Type[] { typeof(SCRIPT_player_mining_laser_0), typeof(SCRIPT_player_laser_0), typeof(SCRIPT_projectile_0), typeof(SCRIPT_launcher_0) })
        {
            // Matches any object carrying one of these components, whatever its tag is.
            foreach (Component part in FindObjectsOfType(weapon))
            {
                // Destroy takes effect at the end of the current frame, so these objects can still
                // be found until then.
                Destroy(part.gameObject);
            }
        }
    }

    /// <summary>Destroys the live objects of these tags and forgets the targets.</summary>
    public static void wipeTagged(params string[] tags)
    {
        // With no tags passed, nothing is destroyed, but the target state below is still reset.
        foreach (string tag in tags)
        {
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tag))
            {
                Destroy(obj);
            }
        }
        // The target lists are cleared because they hold references to objects that were just
        // destroyed.
        ALL_TARGETS.Clear();
        ALL_TARGETS_name.Clear();
        TARGET = null;
    }

    /// <summary>
    /// Lists every live object of a tag (of that name only, when one is given) as the targets,
    /// with their "name,type,id,sprite" labels, as the objects' own shift-click adds them.
    /// </summary>
    public static void targetAll(string tag, string name)
    {
        // Clearing first means each call replaces the list instead of adding to it.
        ALL_TARGETS.Clear();
        ALL_TARGETS_name.Clear();
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(tag))
        {
            // label stays null for objects that carry none of the five components, and those
            // objects are skipped.
            string label = null;
            SCRIPT_asteroid asteroid = obj.GetComponent<SCRIPT_asteroid>();
            SCRIPT_crate crate = obj.GetComponent<SCRIPT_crate>();
            SCRIPT_npc_ship npc = obj.GetComponent<SCRIPT_npc_ship>();
            SCRIPT_pirate_ship pirate = obj.GetComponent<SCRIPT_pirate_ship>();
            SCRIPT_warpgate gate = obj.GetComponent<SCRIPT_warpgate>();
            // These checks run in order and each overwrites label, so an object with several of
            // these components keeps the last match. A warp gate wins over all others.
            if (asteroid) label = asteroid.ASTEROID_name + "," + asteroid.ASTEROID_type + "," + asteroid.ASTEROID_id + "," + asteroid.ASTEROID_sprite;
            if (crate) label = crate.CRATE_name + "," + crate.CRATE_type + "," + crate.CRATE_id + "," + crate.CRATE_sprite;
            // NPC sprites come from DB_SHIP_npc_sprite by ship id rather than from the component,
            // so SHIP_id must be a valid index there.
            if (npc) label = npc.SHIP_name + "," + npc.SHIP_type + "," + npc.SHIP_id + "," + DB_SHIP_npc_sprite[npc.SHIP_id];
            if (pirate) label = pirate.SHIP_name + "," + pirate.SHIP_type + "," + pirate.SHIP_id + "," + pirate.SHIP_sprite;
            // Warp gates always report the fixed type text "Warp Gate".
            if (gate) label = gate.WARPGATE_name + ",Warp Gate," + gate.WARPGATE_id + "," + gate.WARPGATE_sprite;
            // A null or empty name keeps every labelled object. Otherwise only objects whose first
            // label field equals name exactly are kept.
            if (label == null || (!string.IsNullOrEmpty(name) && label.Split(',')[0] != name)) continue;
            // Both lists are pushed together so that index i in one always matches index i in the
            // other.
            ALL_TARGETS.Push(obj);
            ALL_TARGETS_name.Push(label);
        }
    }

    /// <summary>
    /// Returns true if any of the 15 WINDOW_* flags is set. Every flag is checked, and the order of
    /// the checks does not affect the result.
    /// </summary>
    public static bool isWindowOpen()
    {
        bool c = false;
        if (WINDOW_options == true)
        {
            c = true;
        }
        if (WINDOW_cargo == true)
        {
            c = true;
        }
        if (WINDOW_refinery == true)
        {
            c = true;
        }
        if (WINDOW_ship == true)
        {
            c = true;
        }
        if (WINDOW_shop == true)
        {
            c = true;
        }
        if (WINDOW_garage == true)
        {
            c = true;
        }
        if (WINDOW_news == true)
        {
            c = true;
        }
        if (WINDOW_jobs == true)
        {
            c = true;
        }
        if (WINDOW_shipyard == true)
        {
            c = true;
        }
        if (WINDOW_pilot == true)
        {
            c = true;
        }
        if (WINDOW_library == true)
        {
            c = true;
        }
        if (WINDOW_laboratory == true)
        {
            c = true;
        }
        if (WINDOW_lounge == true)
        {
            c = true;
        }
        if (WINDOW_hangar == true)
        {
            c = true;
        }
        if (WINDOW_galaxy_edit == true)
        {
            c = true;
        }
        return c;
    }
    /// <summary>
    /// Stores the text unchanged in GAME_save_data.
    /// </summary>
    public static void encryptData(string savedata)
    {
        GAME_save_data = savedata;
    }
    /// <summary>
    /// Does the same as encryptData, so GAME_save_data ends up holding exactly the text passed in.
    /// </summary>
    public static void decryptData(string savedata)
    {
        GAME_save_data = savedata;
    }
    public static void updateRecipes(int id)
    {
        // Recipe ids start at 18, so id 18 maps to the first flag. The ids researchItem uses, 18
        // to 42, give offsets 0 to 24.
        int offset_id = id - 18;
        // PLAYER_recipes is a "-"-separated list of flags and must have more than offset_id
        // entries, or the write below throws.
        string[] flags = PLAYER_recipes.Split("-"[0]);
        string rebuilt = string.Empty;
        // Setting a flag that is already "1" changes nothing. For example, id 20 turns "0-0-0"
        // into "0-0-1".
        flags[offset_id] = "1";
        // Rejoins the flags with "-" between them, so the layout stays the same as what was read.
        for (int i = 0; i < flags.Length; i++)
        {
            if (i > 0)
            {
                rebuilt += "-";
            }
            rebuilt += flags[i].ToString();
        }
        PLAYER_recipes = rebuilt;
    }
    public static void setWarpDestination(int map_id)
    {
        // The chain lists every map id from the next one up to and including map_id, leaving out
        // the current map.
        string chain = string.Empty;
        // Going up from map 2 to map 5 gives "3,4,5".
        if (map_id > PLAYER_map_id)
        {
            for (int i = PLAYER_map_id + 1; i <= map_id; i++)
            {
                if (chain != string.Empty)
                {
                    chain += ",";
                }
                chain += i;
            }
        }
        else
        {
            // Going down from map 5 to map 2 gives "4,3,2". If map_id equals the current map, this
            // loop never runs and the chain is empty.
            for (int i = PLAYER_map_id - 1; i >= map_id; i--)
            {
                if (chain != string.Empty)
                {
                    chain += ",";
                }
                chain += i;
            }
        }
        // Whatever reads PLAYER_warp_chain gets the whole route at once, as a comma-separated
        // list.
        PLAYER_warp_chain = chain;
        // Auto-warp is switched on even when the chain is empty.
        PLAYER_autowarp_on = true;
    }
}
