/*
 * Manages the ship's cargo bay, per-station hangar storage, installed modules and job hand-ins,
 * all as static methods over shared parallel UnityScript Arrays. Each item is one index across a
 * set of arrays: seven CARGO arrays, eight HCARGO arrays (the eighth is the station), sixteen
 * MODULE arrays and nine JOB arrays. Every add pushes to each array of its set, and every removal
 * calls RemoveAt on each, so the rows stay aligned. Items are matched by name, and hangar rows
 * also by station id. Quantities are stored untyped and re-parsed with runtime operators. Hangar
 * capacity is the first field of a station's comma-separated description.
 */
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_VARS : MonoBehaviour
{
    /// <summary>
    /// Opens a salvage crate. Only Cclass "random" rolls a crate; any other class leaves the roll
    /// at 0, so no branch runs and the passed item is added as it is.
    /// </summary>
    public static void getCargoItem(string Cclass, string Ctype, string Cname, float Cprice, float Cqty, string Cdesc, int Csprite)
    {
        // A roll of 0 means the caller's item is stored as passed. Any branch that sets the roll
        // to 1 means nothing more is added below.
        var crateRoll = 0;
        if (Cclass == "random")
        {
            // The int overload excludes the max, so the roll is 1 to 4, and one block below
            // handles each value.
            crateRoll = UnityEngine.Random.Range(1, 5);
        }

        if (crateRoll == 1)
        {
            // Credits scale with the map: Range(1, 100) gives 1 to 99, multiplied by map id + 1.
            // For example, a roll of 50 on map 2 gives 150.
            var credits = UnityEngine.Random.Range(1, 100) * (PLAYER_map_id + 1);
            PLAYER_credits += credits;
            STATS_Total_credits_earned += UnityBuiltins.parseInt(credits);
            SHIP_status = "Crate: Credits - " + credits.ToString("C0") + " collected.";
            // Each crate branch here pushes one title, one description and one sprite, which keeps
            // the three pop-up stacks paired by index.
            PU_pop_up_box_title.Push(credits + " Credits Collected!");
            PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>The Crate contains (" + credits +
                                    ") Credits.</size></color>");
            PU_pop_up_box_sprite.Push(218);
        }

        if (crateRoll == 2)
        {
            // The int Range excludes the max, so any asteroid entry can be picked.
            var asteroidIndex = UnityEngine.Random.Range(0, DB_ASTEROID_name.length);
            // The parameters are overwritten so that the shared add step at the end stores this
            // ore instead of the passed item.
            Cclass = "Asteroid";
            Cname = (string)RuntimeServices.Coerce(DB_ASTEROID_name[asteroidIndex], typeof(string));
            Ctype = "Asteroid";
            Cprice = RuntimeServices.UnboxSingle(DB_ASTEROID_price[asteroidIndex]);
            // 1 to 9 units times map id + 1. For example, a roll of 4 on map 1 gives 8.
            Cqty = UnityEngine.Random.Range(1, 10) * (PLAYER_map_id + 1);
            // Keeps one slot plus one per drone in reserve. With 20 free and 3 drones, 16 units
            // fit (16 is not above 20 - 3 - 1) but 17 do not.
            if (!(Cqty > SHIP_cargo_space_free - SHIP_drone_count - 1))
            {
                Cdesc = (string)RuntimeServices.Coerce(DB_ASTEROID_desc[asteroidIndex], typeof(string));
                Csprite = RuntimeServices.UnboxInt32(DB_ASTEROID_sprite[asteroidIndex]);
                SHIP_status = "Crate: " + Cname + " - " + UnityBuiltins.parseInt(Cqty) + " collected.";
                PU_pop_up_box_title.Push(Cname + " Ore Recovered!");
                // The free space shown is the value once this crate's ore is added.
                PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>The Crate contains (" + Cqty + " " + Cname +
                                        ") ore. You now have " + (SHIP_cargo_space_free - Cqty) +
                                        " free space available in your cargo bay.</size></color>");
                PU_pop_up_box_sprite.Push(Csprite);
            }
            else
            {
                SHIP_status = "Cargo bay is full, make room in the bay.";
                PU_pop_up_box_title.Push("Cargo Bay Full");
                PU_pop_up_box_desc.Push(
                    "<color='#FFFFFFff'><size='13'>You are unable to open this crate as there is no room in your cargo bay. If you must have it, eject something from your cargo to make room.</size></color>");
                // A crate that can't be opened adds nothing: the roll is set to 1, as for a rare
                // module, so the add step below skips it.
                PU_pop_up_box_sprite.Push(Csprite);
                crateRoll = 1;
            }
        }

        if (crateRoll == 3)
        {
            // Builds a list of the DB module indices typed "Trade Good". The random pick below
            // needs at least one such entry.
            var tradeGoodIndices = new Array();
            int moduleDbIndex;
            for (moduleDbIndex = 0; moduleDbIndex < DB_MODULE_name.length; moduleDbIndex++)
            {
                if (RuntimeServices.EqualityOperator(DB_MODULE_type[moduleDbIndex], "Trade Good"))
                {
                    tradeGoodIndices.Push(moduleDbIndex);
                }
            }

            // Picks a random position in that list (the max is excluded) and reads back the DB
            // module index stored there, parsed to int.
            var moduleIndex =
                RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                    new object[1] { tradeGoodIndices[UnityEngine.Random.Range(0, tradeGoodIndices.length)] }, typeof(MonoBehaviour)));
            Cclass = "Cargo";
            Cname = (string)RuntimeServices.Coerce(DB_MODULE_name[moduleIndex], typeof(string));
            Ctype = "Trade Good";
            Cprice = RuntimeServices.UnboxSingle(DB_MODULE_price[moduleIndex]);
            Cqty = UnityEngine.Random.Range(1, 10) * (PLAYER_map_id + 1);
            // Uses the same drone and one-slot reserve rule as ore.
            if (!(Cqty > SHIP_cargo_space_free - SHIP_drone_count - 1))
            {
                Cdesc = (string)RuntimeServices.Coerce(DB_MODULE_desc[moduleIndex], typeof(string));
                Csprite = RuntimeServices.UnboxInt32(DB_MODULE_sprite[moduleIndex]);
                SHIP_status = "Crate: " + Cname + " - " + UnityBuiltins.parseInt(Cqty) + " collected.";
                PU_pop_up_box_title.Push(Cname + " Recovered!");
                PU_pop_up_box_desc.Push("<color='#FFFFFFff'><size='13'>The Crate contains (" + Cqty + " " + Cname +
                                        "). You now have " + (SHIP_cargo_space_free - Cqty) +
                                        " free space available in your cargo bay.</size></color>");
                PU_pop_up_box_sprite.Push(Csprite);
            }
            else
            {
                SHIP_status = "Cargo bay is full, make room in the bay.";
                PU_pop_up_box_title.Push("Cargo Bay Full");
                PU_pop_up_box_desc.Push(
                    "<color='#FFFFFFff'><size='13'>You are unable to open this crate as there is no room in your cargo bay. If you must have it, eject something from your cargo to make room.</size></color>");
                PU_pop_up_box_sprite.Push(85);
                // As with ore, a full bay sets the roll to 1 so the add step skips this crate.
                crateRoll = 1;
            }
        }

        if (crateRoll == 4)
        {
            // The rare module is produced by GENERATOR. The roll becomes 1 so that no cargo row is
            // added below.
            GENERATOR.getRareModule(PLAYER_map_id);
            crateRoll = 1;
        }

        // Adds to cargo only for ore and trade goods that the checks above let in, and for items
        // passed in (roll 0), which are checked against free space alone.
        if (crateRoll != 1 && !(Cqty > SHIP_cargo_space_free))
        {
            var found = false;
            // Matches on name only. The first row with the same name absorbs the quantity, and
            // that row keeps its own class, type, price, description and sprite.
            for (var i = 0; i < CARGO_name.length; i++)
            {
                if (RuntimeServices.EqualityOperator(Cname, CARGO_name[i]))
                {
                    var currentQty = RuntimeServices.UnboxSingle(CARGO_qty[i]);
                    CARGO_qty[i] = currentQty + UnityBuiltins.parseInt(Cqty);
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // A new item is pushed to all seven CARGO arrays together, so its index is the
                // same in each.
                CARGO_class.Push(Cclass);
                CARGO_name.Push(Cname);
                CARGO_type.Push(Ctype);
                CARGO_price.Push(Cprice);
                CARGO_qty.Push(UnityBuiltins.parseInt(Cqty));
                CARGO_desc.Push(Cdesc);
                CARGO_sprite.Push(Csprite);
            }
        }
    }

    /// <summary>
    /// Moves cargo_qty units from cargo row cargo_id into the hangar of the station at
    /// SHIP_docked_with_id, merging into that station's row for the same item when one exists.
    /// </summary>
    public static void moveCargoToHangar(int cargo_id, int cargo_qty)
    {
        var hangarSpace = -1;
        var stationData1 = -1;
        var stationData2 = -1;
        var stationData3 = -1;
        var hangarIndex = -1;
        var stationDesc = (string)RuntimeServices.Coerce(DB_STATION_desc[SHIP_docked_with_id], typeof(string));
        // The station description is expected to hold four comma-separated ints, hangar space
        // first (leaseHangarSpace grows it). Any other field count gives -1 for all four.
        var stationParts = stationDesc.Split(","[0]);
        if (stationParts.Length == 4)
        {
            hangarSpace = UnityBuiltins.parseInt(stationParts[0]);
            stationData1 = UnityBuiltins.parseInt(stationParts[1]);
            stationData2 = UnityBuiltins.parseInt(stationParts[2]);
            stationData3 = UnityBuiltins.parseInt(stationParts[3]);
        }
        else
        {
            hangarSpace = -1;
            stationData1 = -1;
            stationData2 = -1;
            stationData3 = -1;
        }

        // Hangar rows are kept per station: a match needs the same name and an HCARGO_station
        // equal to the docked id, so the same item held at two stations occupies two rows.
        for (var i = 0; i < HCARGO_name.length; i++)
        {
            if (RuntimeServices.EqualityOperator(CARGO_name[cargo_id], HCARGO_name[i]) && RuntimeServices.EqualityOperator(SHIP_docked_with_id, UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                    new object[1] { HCARGO_station[i] }, typeof(MonoBehaviour))))
            {
                hangarIndex = i;
                break;
            }
        }

        if (hangarIndex > -1)
        {
            // The stored quantity is parsed to int and then adjusted with runtime operators.
            // Moving 5 of 12 leaves 7 in cargo and adds 5 to the hangar row.
            CARGO_qty[cargo_id] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { CARGO_qty[cargo_id] }, typeof(MonoBehaviour)), cargo_qty);
            HCARGO_qty[hangarIndex] = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { HCARGO_qty[hangarIndex] }, typeof(MonoBehaviour)), cargo_qty);
        }
        else
        {
            // A new hangar row copies the cargo row's fields but holds only the moved quantity,
            // and it is tagged with the docked station id.
            HCARGO_class.Push(CARGO_class[cargo_id]);
            HCARGO_name.Push(CARGO_name[cargo_id]);
            HCARGO_type.Push(CARGO_type[cargo_id]);
            HCARGO_price.Push(CARGO_price[cargo_id]);
            HCARGO_qty.Push(UnityBuiltins.parseInt(cargo_qty));
            HCARGO_desc.Push(CARGO_desc[cargo_id]);
            HCARGO_sprite.Push(CARGO_sprite[cargo_id]);
            HCARGO_station.Push(SHIP_docked_with_id);
            CARGO_qty[cargo_id] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { CARGO_qty[cargo_id] }, typeof(MonoBehaviour)), cargo_qty);
        }

        // Once the cargo quantity reaches zero or below (for example, moving all 12 of 12), the
        // row leaves all seven CARGO arrays and every later cargo index shifts down by one.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", CARGO_qty[cargo_id], 0)))
        {
            CARGO_class.RemoveAt(cargo_id);
            CARGO_name.RemoveAt(cargo_id);
            CARGO_type.RemoveAt(cargo_id);
            CARGO_price.RemoveAt(cargo_id);
            CARGO_qty.RemoveAt(cargo_id);
            CARGO_desc.RemoveAt(cargo_id);
            CARGO_sprite.RemoveAt(cargo_id);
        }

        updateShipStats();
    }

    /// <summary>
    /// Moves hcargo_qty units from hangar row hcargo_id into cargo, merging with a same-named cargo
    /// row. Because the quantity is an object, all arithmetic here goes through runtime operators.
    /// </summary>
    public static void moveHangarToCargo(int hcargo_id, object hcargo_qty)
    {
        var cargoIndex = -1;
        for (var i = 0; i < CARGO_name.length; i++)
        {
            // Takes the first cargo row with the same name. That cargo name must also test true
            // under ToBool.
            if (RuntimeServices.EqualityOperator(HCARGO_name[hcargo_id], CARGO_name[i]) && RuntimeServices.ToBool(CARGO_name[i]))
            {
                cargoIndex = i;
                break;
            }
        }

        if (cargoIndex > -1)
        {
            CARGO_qty[cargoIndex] = RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { CARGO_qty[cargoIndex] }, typeof(MonoBehaviour)), hcargo_qty);
            HCARGO_qty[hcargo_id] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins),
                "parseInt", new object[1] { HCARGO_qty[hcargo_id] }, typeof(MonoBehaviour)), hcargo_qty);
        }
        else
        {
            // If no cargo row matches, a new row copies the hangar row's fields, with the moved
            // quantity parsed to int.
            CARGO_class.Push(HCARGO_class[hcargo_id]);
            CARGO_name.Push(HCARGO_name[hcargo_id]);
            CARGO_type.Push(HCARGO_type[hcargo_id]);
            CARGO_price.Push(HCARGO_price[hcargo_id]);
            CARGO_qty.Push(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1] { hcargo_qty },
                typeof(MonoBehaviour)));
            CARGO_desc.Push(HCARGO_desc[hcargo_id]);
            CARGO_sprite.Push(HCARGO_sprite[hcargo_id]);
            HCARGO_qty[hcargo_id] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins),
                "parseInt", new object[1] { HCARGO_qty[hcargo_id] }, typeof(MonoBehaviour)), hcargo_qty);
        }

        // An emptied hangar row is removed from all eight HCARGO arrays, including its station
        // tag, so later hangar indices shift down.
        if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", HCARGO_qty[hcargo_id], 0)))
        {
            HCARGO_class.RemoveAt(hcargo_id);
            HCARGO_name.RemoveAt(hcargo_id);
            HCARGO_type.RemoveAt(hcargo_id);
            HCARGO_price.RemoveAt(hcargo_id);
            HCARGO_qty.RemoveAt(hcargo_id);
            HCARGO_desc.RemoveAt(hcargo_id);
            HCARGO_sprite.RemoveAt(hcargo_id);
            HCARGO_station.RemoveAt(hcargo_id);
        }

        updateShipStats();
    }

    /// <summary>
    /// Buys 1000 more hangar units at the docked station by rewriting that station's description
    /// string.
    /// </summary>
    public static void leaseHangarSpace()
    {
        // The price grows with the station id: 500 at id 0 and 2000 at id 3.
        var leaseCost = SHIP_docked_with_id * 500 + 500;
        // Without enough credits the method returns without changing anything and without showing
        // a message.
        if (!(PLAYER_credits < leaseCost))
        {
            var hangarSpace = 0;
            var stationData1 = -1;
            var stationData2 = -1;
            var stationData3 = -1;
            var stationDesc = (string)RuntimeServices.Coerce(DB_STATION_desc[SHIP_docked_with_id], typeof(string));
            var stationParts = stationDesc.Split(","[0]);
            if (stationParts.Length == 4)
            {
                hangarSpace = UnityBuiltins.parseInt(stationParts[0]);
                stationData1 = UnityBuiltins.parseInt(stationParts[1]);
                stationData2 = UnityBuiltins.parseInt(stationParts[2]);
                stationData3 = UnityBuiltins.parseInt(stationParts[3]);
                // A first field of -1 counts as no space, so the first lease gives exactly 1000.
                if (hangarSpace == -1)
                {
                    hangarSpace = 0;
                }
            }
            else
            {
                // A description without four fields is rewritten with -1 in the last three fields.
                hangarSpace = 0;
                stationData1 = -1;
                stationData2 = -1;
                stationData3 = -1;
            }

            PLAYER_credits -= leaseCost;
            var newHangarSpace = hangarSpace + 1000;
            // For example, "-1,4,0,2" becomes "1000,4,0,2", and "1000,4,0,2" becomes "2000,4,0,2".
            var newStationDesc = newHangarSpace + "," + stationData1 + "," + stationData2 + "," + stationData3;
            DB_STATION_desc[SHIP_docked_with_id] = newStationDesc;
        }
    }

    /// <summary>
    /// Counts the MODULE rows whose name equals the name of DB module id, installed or not. It
    /// returns 0 when none match.
    /// </summary>
    public static int hasModule(int id)
    {
        var moduleName = DB_MODULE_name[id];
        var count = 0;
        for (var i = 0; i < MODULE_name.length; i++)
        {
            if (RuntimeServices.EqualityOperator(moduleName, MODULE_name[i]))
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// True when a module row of that DB module id is installed on the ship.
    /// </summary>
    public static bool isInstalledModule(int id)
    {
        for (var i = 0; i < MODULE_id.length; i++)
        {
            // Rows whose MODULE_installed does not test true are passed over, even when they are
            // the same module.
            if (RuntimeServices.EqualityOperator(MODULE_id[i], id) && RuntimeServices.ToBool(MODULE_installed[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// True when a module row of that DB module id is installed and switched on.
    /// </summary>
    public static bool isInstalledActiveModule(int id)
    {
        for (var i = 0; i < MODULE_id.length; i++)
        {
            // Both the installed flag and the state must test true. The first row that passes ends
            // the search.
            if (RuntimeServices.EqualityOperator(MODULE_id[i], id) && RuntimeServices.ToBool(MODULE_installed[i]) && RuntimeServices.ToBool(MODULE_state[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// What a job asks against what the player has, docked at its station: [quantity to hand in
    /// (0 until all of it is there), quantity held up to what is asked]. Ore and trade goods are
    /// counted in cargo by name, pirate kills by the dog tags that bounties give.
    /// </summary>
    public static UnityScript.Lang.Array isJobComplete(object type, object value_1, object value_2, object value_3)
    {
        // value_1 holds the item name, value_2 the amount asked and value_3 the station name the
        // player must be docked at.
        int asked = UnityBuiltins.parseInt(value_2);
        float held = 0;
        // Away from that station, held stays 0, so any positive ask returns [0, 0].
        if (SHIP_docked && RuntimeServices.EqualityOperator(SHIP_docked_with_name, value_3))
        {
            if (RuntimeServices.EqualityOperator(type, "Hunt"))
            {
                held = STATS_ship_kill_dogtags;
            }
            else
            {
                for (var i = 0; i < CARGO_name.length; i++)
                {
                    // Sums every cargo row with that name, whereas checkCargo reads only the first
                    // matching row.
                    if (RuntimeServices.EqualityOperator(value_1, CARGO_name[i])) held += RuntimeServices.UnboxSingle(CARGO_qty[i]);
                }
            }
        }
        // held is capped at the asked amount and parsed to int. With 10 asked, holding 12 returns
        // [10, 10] and holding 7 returns [0, 7].
        int have = UnityBuiltins.parseInt(Mathf.Min(held, asked));
        return new UnityScript.Lang.Array(have >= asked ? asked : 0, have);
    }

    /// <summary>Hands in what job job_id asks, pays it and takes it off the board.</summary>
    public static void completeJob(int job_id, object type, int qty)
    {
        // JOB_value_0 is read as a DB index: into the asteroid table for Mine jobs and the module
        // table for Trade jobs.
        int item = UnityBuiltins.parseInt(JOB_value_0[job_id]);
        // reduceCargo takes qty from the first matching cargo row and lowers the used cargo space.
        if (RuntimeServices.EqualityOperator(type, "Mine")) reduceCargo(item, "Asteroid", qty);
        if (RuntimeServices.EqualityOperator(type, "Trade")) reduceCargo(item, "Module", qty);
        // Hunt jobs spend dog tags. Any type other than Mine, Trade or Hunt takes nothing before
        // paying.
        if (RuntimeServices.EqualityOperator(type, "Hunt")) STATS_ship_kill_dogtags -= qty;
        float pay = RuntimeServices.UnboxSingle(JOB_price[job_id]);
        PLAYER_credits += pay;
        STATS_Total_credits_earned += UnityBuiltins.parseInt(pay);
        STATS_Total_jobs_completed++;
        SHIP_status = "Job Completed: " + JOB_name[job_id] + " pays " + pay.ToString("C0");
        // The job's row is removed from all nine JOB arrays, so the ids of later jobs drop by one.
        foreach (UnityScript.Lang.Array table in new UnityScript.Lang.Array[] { JOB_name, JOB_type, JOB_price, JOB_sprite, JOB_desc, JOB_value_0, JOB_value_1, JOB_value_2, JOB_value_3 })
        {
            table.RemoveAt(job_id);
        }
        updateShipStats();
    }

    /// <summary>
    /// Returns the quantity in the first cargo row named like DB module id, parsed as a float, or 0
    /// when there is no such row.
    /// </summary>
    public static float hasCargo(int id)
    {
        var moduleName = DB_MODULE_name[id];
        float quantity = 0;
        for (var i = 0; i < CARGO_name.length; i++)
        {
            if (RuntimeServices.EqualityOperator(moduleName, CARGO_name[i]))
            {
                quantity = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat",
                    new object[1] { CARGO_qty[i] }, typeof(MonoBehaviour)));
                break;
            }
        }

        return quantity;
    }

    /// <summary>
    /// Like hasCargo, except that type chooses which table supplies the name. Only "Asteroid" and
    /// "Module" choose a table.
    /// </summary>
    public static float checkCargo(int id, string type)
    {
        var itemName = string.Empty;
        float quantity = 0;
        if (type == "Asteroid")
        {
            itemName = (string)RuntimeServices.Coerce(DB_ASTEROID_name[id], typeof(string));
        }

        if (type == "Module")
        {
            itemName = (string)RuntimeServices.Coerce(DB_MODULE_name[id], typeof(string));
        }

        for (var i = 0; i < CARGO_name.length; i++)
        {
            if (RuntimeServices.EqualityOperator(itemName, CARGO_name[i]))
            {
                quantity = RuntimeServices.UnboxSingle(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseFloat",
                    new object[1] { CARGO_qty[i] }, typeof(MonoBehaviour)));
                break;
            }
        }

        return quantity;
    }

    public static bool reduceCargo(int id, string type, int ammount)
    {
        var itemName = string.Empty;
        // A negative amount becomes 1: -3 removes one unit, while 0 stays 0.
        if (ammount < 0)
        {
            ammount = 1;
        }

        if (type == "Asteroid")
        {
            itemName = (string)RuntimeServices.Coerce(DB_ASTEROID_name[id], typeof(string));
        }

        if (type == "Module")
        {
            itemName = (string)RuntimeServices.Coerce(DB_MODULE_name[id], typeof(string));
        }

        // "Utility" items take their names from the module table, just as "Module" items do.
        if (type == "Utility")
        {
            itemName = (string)RuntimeServices.Coerce(DB_MODULE_name[id], typeof(string));
        }

        var result = false;
        // Only the first row with the name is reduced. The break ends the loop whether or not that
        // row was removed.
        for (var i = 0; i < CARGO_name.length; i++)
        {
            if (!RuntimeServices.EqualityOperator(itemName, CARGO_name[i]))
            {
                continue;
            }

            CARGO_qty[i] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { CARGO_qty[i] }, typeof(MonoBehaviour)), ammount);
            // A row at zero or below is dropped from all seven CARGO arrays.
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.Invoke(typeof(UnityBuiltins),
                    "parseInt", new object[1] { CARGO_qty[i] }, typeof(MonoBehaviour)), 0)))
            {
                CARGO_class.RemoveAt(i);
                CARGO_name.RemoveAt(i);
                CARGO_type.RemoveAt(i);
                CARGO_price.RemoveAt(i);
                CARGO_qty.RemoveAt(i);
                CARGO_desc.RemoveAt(i);
                CARGO_sprite.RemoveAt(i);
            }

            break;
        }

        // Used space falls by the amount and free space is recomputed from the max. With max 50,
        // used 30 and an amount of 5, used becomes 25 and free becomes 25.
        SHIP_cargo_space_used -= ammount;
        SHIP_cargo_space_free = SHIP_cargo_space_max - SHIP_cargo_space_used;
        return result;
    }

    /// <summary>
    /// Works like reduceCargo on hangar rows, but only on rows tagged with the docked station, and
    /// it leaves the cargo space totals alone.
    /// </summary>
    public static bool reduceHCargo(int id, string type, int ammount)
    {
        var itemName = string.Empty;
        if (ammount < 0)
        {
            ammount = 1;
        }

        if (type == "Asteroid")
        {
            itemName = (string)RuntimeServices.Coerce(DB_ASTEROID_name[id], typeof(string));
        }

        if (type == "Module")
        {
            itemName = (string)RuntimeServices.Coerce(DB_MODULE_name[id], typeof(string));
        }

        if (type == "Utility")
        {
            itemName = (string)RuntimeServices.Coerce(DB_MODULE_name[id], typeof(string));
        }

        var result = false;
        for (var i = 0; i < HCARGO_name.length; i++)
        {
            if (!RuntimeServices.EqualityOperator(itemName, HCARGO_name[i]) || !RuntimeServices.EqualityOperator(SHIP_docked_with_id, HCARGO_station[i]))
            {
                continue;
            }

            HCARGO_qty[i] = RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt",
                new object[1] { HCARGO_qty[i] }, typeof(MonoBehaviour)), ammount);
            if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", UnityRuntimeServices.Invoke(typeof(UnityBuiltins),
                    "parseInt", new object[1] { HCARGO_qty[i] }, typeof(MonoBehaviour)), 0)))
            {
                HCARGO_class.RemoveAt(i);
                HCARGO_name.RemoveAt(i);
                HCARGO_type.RemoveAt(i);
                HCARGO_price.RemoveAt(i);
                HCARGO_qty.RemoveAt(i);
                HCARGO_desc.RemoveAt(i);
                HCARGO_sprite.RemoveAt(i);
                HCARGO_station.RemoveAt(i);
            }

            break;
        }

        return result;
    }

    /// <summary>
    /// id is a position in the MODULE arrays, not a DB module id. The row is removed from all
    /// sixteen arrays so the others stay aligned.
    /// </summary>
    public static void reduceModule(int id)
    {
        MODULE_id.RemoveAt(id);
        MODULE_type.RemoveAt(id);
        MODULE_class.RemoveAt(id);
        MODULE_name.RemoveAt(id);
        MODULE_sprite.RemoveAt(id);
        MODULE_installed.RemoveAt(id);
        MODULE_state.RemoveAt(id);
        MODULE_prefab_is_live.RemoveAt(id);
        MODULE_energy_use.RemoveAt(id);
        MODULE_strength.RemoveAt(id);
        MODULE_special.RemoveAt(id);
        MODULE_price.RemoveAt(id);
        MODULE_desc.RemoveAt(id);
        MODULE_charge.RemoveAt(id);
        MODULE_ammo.RemoveAt(id);
        MODULE_last_stat.RemoveAt(id);
    }
}
