/*
 * Draws the refinery window of the station GUI, where the player sells cargo, refines asteroids
 * into dust, or scraps modules that are not installed. A tab field chooses which list is shown.
 * Rows go in one scroll view, with a shared row counter that places cargo rows first and then
 * module rows. Clicks only record an index during drawing. The parallel cargo lists or the module
 * store are changed after each loop ends, and then ship stats are recalculated. A tooltip raised
 * by any row is drawn last, outside the scroll view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_GUI : MonoBehaviour
{
    /// <summary>
    /// Unity calls this window callback for every GUI event, so all layout, click handling and
    /// state changes happen again on each call. It reads the docked station's id and modifier from
    /// GLOBAL_VARS and accumulates this.total_pay for the header.
    /// </summary>
    public virtual void refineryWindow(int windowID)
    {
        // Copies GUI.color, changes only its alpha and assigns it back, so the window fades with
        // GUI_alpha while keeping its tint.
        Color guiColor = GUI.color;
        guiColor.a = GUI_alpha;
        GUI.color = guiColor;
        // The close button flips WINDOW_refinery instead of setting it false. The window only
        // closes here because it is open while this draws.
        if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
        {
            if (GLOBAL_MUSIC.sound_fx_state)
            {
                beep_click_sound.Play();
            }
            GLOBAL_VARS.WINDOW_refinery = !GLOBAL_VARS.WINDOW_refinery;
        }
        // Fresh styles based on the skin label are built on each call, so size changes do not
        // touch the shared skin. textStyle3 centres text on the empty message and on the SELL,
        // REFINE and SCRAP captions.
        GUIStyle textStyle = new GUIStyle(GUI.skin.label);
        textStyle.fontSize = 14;
        GUIStyle textStyle2 = new GUIStyle(GUI.skin.label);
        textStyle2.fontSize = 10;
        GUIStyle textStyle3 = new GUIStyle(GUI.skin.label);
        textStyle2.fontSize = 10;
        textStyle3.alignment = TextAnchor.MiddleCenter;
        // Starts at -1 because each listed row increments it before use, so the first row lands at
        // y 0. Cargo rows and module rows share it, so module rows continue below any cargo rows.
        int row = -1;
        GUI.DrawTexture(new Rect(10, 40, 299, 464), mo_module_box);
        // The station sprite and price modifier are looked up in the DB_STATION lists by
        // SHIP_docked_with_id. This assumes the ship is docked at a valid station index.
        GUI.DrawTexture(new Rect(23, 54, 100, 100), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
        GUI.Label(new Rect(140, 50, 170, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color='#00FFFFff'><size='14'>", GLOBAL_VARS.SHIP_docked_with_name), "</size></color>"), textStyle);
        GUI.Label(new Rect(140, 80, 170, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Price Multiplier: </color>", roundDecimal(RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]))), "</size>"), textStyle);
        // total_pay is a running sum of everything sold or scrapped through this window. "C0"
        // formats it as currency with no decimals in the current culture.
        GUI.Label(new Rect(140, 100, 170, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Total Payout: </color>", total_pay.ToString("C0")), "</size>"), textStyle);
        GUI.Label(new Rect(40, 160, 250, 200), "<size='12'><color='#999999ff'> </color> \nThe Refinery is a place where an item can be broken down into dust, and sold by weight. Items and modules can be refined, however it is always best to find a buyer instead.</size>", textStyle);
        string tabColor = "white";
        // The selected tab label is coloured cyan and the others white, using Unity rich text.
        tabColor = ((this.refinery_show == "Asteroid") ? "cyan" : "white");
        if (GUI.Button(new Rect(310, 50, 142, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color=", tabColor), ">Asteroids</color>")))
        {
            this.refinery_show = "Asteroid";
            // Each tab switch also clears refinery_show2. That field is not read anywhere in this
            // method.
            this.refinery_show2 = String.Empty;
        }
        tabColor = ((this.refinery_show == "Module") ? "cyan" : "white");
        if (GUI.Button(new Rect(452, 50, 142, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color=", tabColor), ">Modules</color>")))
        {
            this.refinery_show = "Module";
            this.refinery_show2 = String.Empty;
        }
        tabColor = ((this.refinery_show == "Cargo") ? "cyan" : "white");
        if (GUI.Button(new Rect(594, 50, 142, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color=", tabColor), ">Cargo</color>")))
        {
            this.refinery_show = "Cargo";
            this.refinery_show2 = String.Empty;
        }
        tabColor = ((this.refinery_show == "Utility") ? "cyan" : "white");
        if (GUI.Button(new Rect(736, 50, 142, 40), RuntimeServices.op_Addition(RuntimeServices.op_Addition("<color=", tabColor), ">Utility</color>")))
        {
            this.refinery_show = "Utility";
            this.refinery_show2 = String.Empty;
        }
        // itemCount only sizes the scroll content at 55 pixels per row and decides the empty
        // message. The rows themselves come from the filters in the loops further down.
        int itemCount = 0;
        if (this.refinery_show == "Asteroid")
        {
            for (int i = 0; i < GLOBAL_VARS.CARGO_name.length; i++)
            {
                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[i], "Asteroid"))
                {
                    itemCount++;
                }
            }
        }
        else if (this.refinery_show == "Module")
        {
            for (int i = 0; i < GLOBAL_VARS.MODULE_name.length; i++)
            {
                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_installed[i], false))
                {
                    itemCount++;
                }
            }
        }
        else if (this.refinery_show == "Utility")
        {
            for (int j = 0; j < GLOBAL_VARS.CARGO_name.length; j++)
            {
                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_type[j], "Utility") || RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_type[j], "Ammo"))
                {
                    itemCount++;
                }
            }
        }
        else if (this.refinery_show == "Cargo")
        {
            for (int k = 0; k < GLOBAL_VARS.CARGO_name.length; k++)
            {
                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_type[k], "Trade Good"))
                {
                    itemCount++;
                }
            }
        }
        // Content height is itemCount * 55. For example, 10 items give 550 pixels inside a
        // 385-pixel view, so scrolling is possible.
        scrollpositionC = GUI.BeginScrollView(new Rect(320, 100, 550, 385), scrollpositionC, new Rect(0, 0, 400, itemCount * 55));
        if (itemCount <= 0)
        {
            GUI.Label(new Rect(0, 0, 550, 385), "<color='#FFFFFFff'><size='14'>No Items Available</size></color>", textStyle3);
        }
        // A click only records which index to remove. The lists are not changed until the loop
        // over them has finished, so indices stay valid while rows are drawn.
        int removeIndex = 0;
        bool removeItem = false;
        string tooltipText = null;
        // Lists cargo whose class matches the tab name. The Utility tab also includes items typed
        // "Ammo".
        for (int l = 0; l < GLOBAL_VARS.CARGO_name.length; l++)
        {
            if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[l], refinery_show) || (refinery_show == "Utility" && RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_type[l], "Ammo")))
            {
                // Base value is the stored unit price times the station's price modifier.
                float price = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", GLOBAL_VARS.CARGO_price[l], GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]));
                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[l], "Asteroid"))
                {
                    // Asteroids get SHIP_buff_asteroid_value as a percentage bonus, and all other
                    // cargo is halved. For example, price 100 at modifier 1.2 gives 120. With a
                    // buff of 10 an asteroid is worth 120 + 12 = 132, while other cargo is worth
                    // 60.
                    price += price * (GLOBAL_VARS.SHIP_buff_asteroid_value * 0.01f);
                }
                if (!RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[l], "Asteroid"))
                {
                    price /= 2;
                }
                price = GLOBAL_GUI.roundDecimal(price);
                // The row's payout is the rounded unit price times the stack quantity. For
                // example, 60 × 5 gives 300.
                float total = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", price, GLOBAL_VARS.CARGO_qty[l]));
                // The row counter advances even for rows that are not drawn, so every row keeps a
                // fixed y of row * 55.
                row++;
                // Only draws rows whose top is within 400 pixels of the scroll offset, which saves
                // work. At scroll y 0, rows 0 to 7 are drawn, because 7 × 55 = 385 < 400 and 8 ×
                // 55 = 440 is not.
                if (scrollpositionC.y + 400 > row * 55 && scrollpositionC.y < row * 55 + 400)
                {
                    GUI.DrawTexture(new Rect(10, row * 55, 520, 55), market_item_box);
                    GUI.DrawTexture(new Rect(10, row * 55, 50, 50), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[l])]);
                    UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[3]
                    {
                        new Rect(70, row * 55 - 2, 544, 25),
                        RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'>", GLOBAL_VARS.CARGO_name[l]), "</color>"),
                        textStyle
                    }, typeof(MonoBehaviour));
                    UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[3]
                    {
                        new Rect(70, row * 55 + 13, 414, 25),
                        RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#FFFFFFff'>Type: ", GLOBAL_VARS.CARGO_type[l]), "</color>"),
                        textStyle2
                    }, typeof(MonoBehaviour));
                    // The detail line shows the quantity, the stored CARGO_price and the computed
                    // total for the row.
                    UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
                    {
                        new Rect(70, row * 55 + 26, 544, 25),
                        RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='13'><color='white'>", GLOBAL_VARS.CARGO_qty[l]), "</color><color='#66FF99ff'>  "), UnityRuntimeServices.Invoke(GLOBAL_VARS.CARGO_price[l], "ToString", new object[1]
                                        {
                                            "C0"
                                        }, typeof(MonoBehaviour))), " / "), total.ToString("C0")), "</color></size>")
                    }, typeof(MonoBehaviour));
                    // The button has empty text. Its caption is drawn over it by the SELL label
                    // below, so the centred rich text sits on top of the button.
                    if (GUI.Button(new Rect(424, row * 55, 100, 40), String.Empty))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state)
                        {
                            credits_sound.Play();
                        }
                        // A sale adds the whole row total to the window sum, the player's credits
                        // and the earnings statistic. The statistic receives it as an integer via
                        // parseInt.
                        this.total_pay += GLOBAL_GUI.roundDecimal(total);
                        GLOBAL_VARS.STATS_Total_credits_earned += UnityBuiltins.parseInt(total);
                        GLOBAL_VARS.PLAYER_credits += total;
                        // If more than one button were clicked in a single event, only the last
                        // recorded index would be removed.
                        removeIndex = l;
                        removeItem = true;
                    }
                    GUI.Label(new Rect(424, row * 55, 100, 40), "<size='13'><color='#66FF99ff'>SELL</color></size>", textStyle3);
                    if (RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[l], "Asteroid"))
                    {
                        // Only asteroids get a REFINE button. It sits to the left of SELL in the
                        // same row.
                        if (GUI.Button(new Rect(320, row * 55, 100, 40), String.Empty))
                        {
                            if (GLOBAL_MUSIC.sound_fx_state)
                            {
                                credits_sound.Play();
                            }
                            // The stack quantity is parsed to an int, because the amounts of dust
                            // below are computed in whole units.
                            int refineQty = RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(typeof(UnityBuiltins), "parseInt", new object[1]
                            {
                                GLOBAL_VARS.CARGO_qty[l]
                            }, typeof(MonoBehaviour)));
                            int asteroidIndex = 0;
                            // The loop has no break, so a repeated asteroid name resolves to its
                            // last match. A name with no match leaves the index at 0.
                            for (int m = 0; m < GLOBAL_VARS.DB_ASTEROID_name.length; m++)
                            {
                                if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_ASTEROID_name[m], GLOBAL_VARS.CARGO_name[l]))
                                {
                                    asteroidIndex = m;
                                }
                            }
                            // Each asteroid owns two consecutive entries in the module database,
                            // starting at 130. For example, asteroid 3 maps to entries 136 and
                            // 137.
                            int dustIndex = 130 + asteroidIndex * 2;
                            int dustIndex2 = 130 + asteroidIndex * 2 + 1;
                            // The asteroid stack is removed after the loop in the same way as a
                            // sale. Its quantity is returned to free cargo space first.
                            removeIndex = l;
                            removeItem = true;
                            GLOBAL_VARS.SHIP_cargo_space_free += refineQty;
                            string cargoClass = "Cargo";
                            string cargoType = "Trade Good";
                            object dustNameValue = GLOBAL_VARS.DB_MODULE_name[dustIndex];
                            string dustName = (string)(!(dustNameValue is string) ? RuntimeServices.Coerce(dustNameValue, typeof(string)) : dustNameValue);
                            float dustPrice = RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_MODULE_price[dustIndex]);
                            // With int arguments, Random.Range excludes its upper bound, and the
                            // +1 ensures at least one unit. For example, refining 40 gives
                            // Range(8, 10), so 8 or 9, plus 1 is 9 or 10. For stacks under 5 both
                            // bounds are 0, which yields 0 and then 1.
                            float dustQty = UnityEngine.Random.Range(refineQty / 5, refineQty / 4) + 1;
                            object dustDescValue = GLOBAL_VARS.DB_MODULE_desc[dustIndex];
                            // Each dust type is added as Trade Good cargo, using the name, price,
                            // description and sprite from its module database entry. The two
                            // quantities are rolled independently.
                            GLOBAL_VARS.getCargoItem(cargoClass, cargoType, dustName, dustPrice, dustQty, (string)(!(dustDescValue is string) ? RuntimeServices.Coerce(dustDescValue, typeof(string)) : dustDescValue), RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_MODULE_sprite[dustIndex]));
                            string cargoClass2 = "Cargo";
                            string cargoType2 = "Trade Good";
                            object dustName2Value = GLOBAL_VARS.DB_MODULE_name[dustIndex2];
                            string dustName2 = (string)(!(dustName2Value is string) ? RuntimeServices.Coerce(dustName2Value, typeof(string)) : dustName2Value);
                            float dustPrice2 = RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_MODULE_price[dustIndex2]);
                            float dustQty2 = UnityEngine.Random.Range(refineQty / 5, refineQty / 4) + 1;
                            object dustDesc2Value = GLOBAL_VARS.DB_MODULE_desc[dustIndex2];
                            GLOBAL_VARS.getCargoItem(cargoClass2, cargoType2, dustName2, dustPrice2, dustQty2, (string)(!(dustDesc2Value is string) ? RuntimeServices.Coerce(dustDesc2Value, typeof(string)) : dustDesc2Value), RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_MODULE_sprite[dustIndex2]));
                        }
                        GUI.Label(new Rect(320, row * 55, 100, 40), "<size='13'><color='#66FF99ff'>REFINE</color></size>", textStyle3);
                    }
                    // Reset for each drawn cargo row, so a row never shows the tooltip of the row
                    // before it.
                    tooltipText = String.Empty;
                    if (!RuntimeServices.EqualityOperator(GLOBAL_VARS.CARGO_class[l], "Asteroid"))
                    {
                        for (int n = 0; n < GLOBAL_VARS.DB_MODULE_name.length; n++)
                        {
                            if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_name[n], GLOBAL_VARS.CARGO_name[l]))
                            {
                                // The tooltip carries the DB module index as text; asteroids get
                                // an index with an ".asteroid" suffix so databaseToolTip can tell
                                // the two apart. An item with no DB match gets no tooltip.
                                tooltipText = n.ToString();
                                break;
                            }
                        }
                        // The full-row button is drawn with zero alpha, so it is invisible and
                        // exists only to carry the tooltip. GUI.color is then set back to opaque
                        // white.
                        GUI.color = new Color(1, 1, 1, 0);
                        GUI.Button(new Rect(10, row * 55, 520, 55), new GUIContent(String.Empty, tooltipText));
                        GUI.color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        for (int a = 0; a < GLOBAL_VARS.DB_ASTEROID_name.length; a++)
                        {
                            if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_ASTEROID_name[a], GLOBAL_VARS.CARGO_name[l]))
                            {
                                tooltipText = RuntimeServices.op_Addition(a.ToString(), ".asteroid");
                                break;
                            }
                        }
                        GUI.color = new Color(1, 1, 1, 0);
                        GUI.Button(new Rect(10, row * 55, 520, 55), new GUIContent(String.Empty, tooltipText));
                        GUI.color = new Color(1, 1, 1, 1);
                    }
                }
            }
        }
        // The seven CARGO lists are parallel. The same index is removed from each so they stay
        // aligned. Stats are recalculated afterwards, because cargo contents and free space have
        // changed.
        if (removeItem)
        {
            ((IList)GLOBAL_VARS.CARGO_class).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_name).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_type).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_price).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_qty).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_desc).RemoveAt(removeIndex);
            ((IList)GLOBAL_VARS.CARGO_sprite).RemoveAt(removeIndex);
            GLOBAL_VARS.updateShipStats();
            // Cleared so that the module pass below only reacts to a SCRAP click made in this same
            // call.
            removeItem = false;
        }
        for (int moduleIndex = 0; moduleIndex < GLOBAL_VARS.MODULE_name.length; moduleIndex++)
        {
            // Lists only modules that are not installed, when the tab is "Module" or "All".
            if ((RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_installed[moduleIndex], false) && refinery_show == "Module") || (RuntimeServices.EqualityOperator(GLOBAL_VARS.MODULE_installed[moduleIndex], false) && refinery_show == "All"))
            {
                float modulePrice = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", GLOBAL_VARS.MODULE_price[moduleIndex], GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]));
                modulePrice = GLOBAL_GUI.roundDecimal(modulePrice);
                // Scrap pays a quarter of the module's adjusted price. For example, price 400 at
                // modifier 1.0 gives 100.
                float scrapValue = modulePrice / 4;
                row++;
                // The same visibility window as for cargo, written inverted, so off-screen rows
                // skip all drawing after the row counter has advanced.
                if (scrollpositionC.y + 400 <= row * 55 || scrollpositionC.y >= row * 55 + 400)
                {
                    continue;
                }
                // Names starting with "Rare", "Epic" or "Arti" are tinted bluish. The tint stays
                // in GUI.color for the labels of this row until the tooltip button resets it.
                if (RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[moduleIndex], "Substring", new object[2]
                {
                    0,
                    4
                }, typeof(MonoBehaviour)), "Rare") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[moduleIndex], "Substring", new object[2]
                {
                    0,
                    4
                }, typeof(MonoBehaviour)), "Epic") || RuntimeServices.EqualityOperator(UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_name[moduleIndex], "Substring", new object[2]
                {
                    0,
                    4
                }, typeof(MonoBehaviour)), "Arti"))
                {
                    GUI.color = new Color(0.6f, 0.62f, 0.9f, 1);
                    GUI.DrawTexture(new Rect(10, row * 55, 520, 55), market_item_box);
                    GUI.DrawTexture(new Rect(10, row * 55, 50, 50), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[moduleIndex])]);
                }
                else
                {
                    GUI.color = new Color(1, 1, 1, 1);
                    GUI.DrawTexture(new Rect(10, row * 55, 520, 55), market_item_box);
                    GUI.DrawTexture(new Rect(10, row * 55, 50, 50), sprites[RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[moduleIndex])]);
                }
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[3]
                {
                    new Rect(70, row * 55 - 2, 544, 25),
                    RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'>", GLOBAL_VARS.MODULE_name[moduleIndex]), "</color>"),
                    textStyle
                }, typeof(MonoBehaviour));
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[3]
                {
                    new Rect(70, row * 55 + 13, 414, 25),
                    RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#FFFFFFff'>Type: ", GLOBAL_VARS.MODULE_type[moduleIndex]), "</color>"),
                    textStyle2
                }, typeof(MonoBehaviour));
                // The detail line always shows a quantity of 1, the stored MODULE_price and the
                // scrap value.
                UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[2]
                {
                    new Rect(70, row * 55 + 26, 544, 25),
                    RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='13'><color='white'>1</color><color='#66FF99ff'>   ", UnityRuntimeServices.Invoke(GLOBAL_VARS.MODULE_price[moduleIndex], "ToString", new object[1]
                                {
                                    "C0"
                                }, typeof(MonoBehaviour))), " / "), scrapValue.ToString("C0")), "</color></size>")
                }, typeof(MonoBehaviour));
                if (GUI.Button(new Rect(424, row * 55, 100, 40), String.Empty))
                {
                    // Scrapping adds scrapValue to the window sum and to credits. Unlike SELL, it
                    // does not add to STATS_Total_credits_earned.
                    this.total_pay += GLOBAL_GUI.roundDecimal(scrapValue);
                    GLOBAL_VARS.PLAYER_credits += scrapValue;
                    removeIndex = moduleIndex;
                    removeItem = true;
                    if (GLOBAL_MUSIC.sound_fx_state)
                    {
                        credits_sound.Play();
                    }
                }
                GUI.Label(new Rect(424, row * 55, 100, 40), "<size='13'><color='#FF0000ff'>SCRAP</color></size>", textStyle3);
                // The module's database entry for the tooltip is found by matching the sprite
                // index, not the name, and the first match is taken.
                for (int dbIndex = 0; dbIndex < GLOBAL_VARS.DB_MODULE_name.length; dbIndex++)
                {
                    if (RuntimeServices.EqualityOperator(GLOBAL_VARS.DB_MODULE_sprite[dbIndex], GLOBAL_VARS.MODULE_sprite[moduleIndex]))
                    {
                        tooltipText = dbIndex.ToString();
                        break;
                    }
                }
                // The same invisible tooltip button as for cargo rows, which also clears any
                // rarity tint left in GUI.color.
                GUI.color = new Color(1, 1, 1, 0);
                GUI.Button(new Rect(10, row * 55, 520, 55), new GUIContent(String.Empty, tooltipText));
                GUI.color = new Color(1, 1, 1, 1);
            }
        }
        if (removeItem)
        {
            // Modules are not held in the CARGO lists, so removal goes through reduceModule with
            // the module index. Ship stats are then recalculated.
            GLOBAL_VARS.reduceModule(removeIndex);
            GLOBAL_VARS.updateShipStats();
            removeItem = false;
        }
        GUI.EndScrollView();
        // GUI.tooltip holds the tooltip of the control under the mouse. It is rendered after
        // EndScrollView, so it is not clipped by the scroll area. databaseToolTip receives either
        // a module index or an index ending in ".asteroid".
        if (!String.IsNullOrEmpty(GUI.tooltip))
        {
            databaseToolTip(GUI.tooltip);
        }
    }
}
