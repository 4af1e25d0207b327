/*
 * Draws the laboratory window with Unity's immediate-mode GUI, rebuilding everything on each call.
 * The window has a grid of learned recipes, three input slots (one module and two cargo
 * materials), a preview of the upgraded module, and a filterable scroll list used to fill the
 * slots. Slot choices persist between calls in the lab_slot_1..3 fields and their type strings,
 * which hold indices into the parallel GLOBAL_VARS MODULE_* and CARGO_* lists. When all three
 * slots hold the right kinds, a key built from them goes to GLOBAL_VARS.researchItem, and its
 * "~"-separated result supplies the new stats, material amounts and cost. Completing research
 * spends credits, rewrites the module entry, then deducts materials and removes emptied cargo
 * stacks, shifting slot indices to match.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

public partial class GLOBAL_GUI : MonoBehaviour
{

    /// <summary>
    /// Window callback. Only the lab_* fields, lab_show, scrollpositionC and scrollbar_length carry
    /// state from one call to the next; every local here is recomputed per call.
    /// </summary>
    public virtual void laboratoryWindow(int windowID)
    {
        // Copies the skin's label style so that the size and centering set here do not change
        // every other label drawn with the shared skin.
        var labelCenter = new GUIStyle(GUI.skin.label);
        labelCenter.fontSize = 14;
        labelCenter.alignment = TextAnchor.MiddleCenter;

        float labFee;
        int gridX, gridY;
        string[] playerRecipes;
        string recipeTip;
        int recipeIndex;
        string[] recipeData;
        int slotIndex;
        string[] moduleNameParts;
        // researchResult starts null, so when the slots are incomplete every later IsNullOrEmpty
        // check treats the configuration as invalid.
        string researchKey, researchResult = null;
        string[] resultParts;
        string resultName;
        int resultSprite;
        // The zero defaults keep these readable in the material checks further down, which sit
        // outside the block that fills them.
        float newEnergyUse = 0, newStrength = 0, newSpecial = 0, newPrice = 0;
        string bonusText;
        int firstMaterialNeeded = 0, secondMaterialNeeded = 0, newLevel = 0;
        string baseName = null;
        float researchCost = 0;
        string[] nameParts;
        bool researchDone = false;
        int listRow;
        string tabColor;
        int moduleIndex, cargoIndex;
        int higherSlot, lowerSlot;
        Color windowColor = GUI.color;
        Color cellColor;

        // Applies the window-wide transparency GUI_alpha to everything drawn after this point.
        windowColor.a = GUI_alpha;
        GUI.color = windowColor;

        // CLOSE WINDOW BUTTON
        if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
        {
            if (GLOBAL_MUSIC.sound_fx_state == true)
                // sound
                beep_click_sound.Play();

            if (GLOBAL_VARS.WINDOW_laboratory == true)
                GLOBAL_VARS.WINDOW_laboratory = false;
            else
                GLOBAL_VARS.WINDOW_laboratory = true;
        }
        //DRAW WINDOW

        // Laboratory Equipment Panel
        GUI.DrawTexture(new Rect(10, 40, 299, 464), mo_module_box);
        GUI.DrawTexture(new Rect(320, 40, 260, 464), mo_module2_box);

        // The fee scales with the docked station id. For example, id 3 gives 3 × 250 = 750, which
        // the "C0" format shows as currency with no decimals.
        labFee = GLOBAL_VARS.SHIP_docked_with_id * 250;
        //Lab Fee
        GUI.Label(new Rect(40, 55, 170, 40), "<color='#00FFFFff'><size='14'>Laboratory Recipes</size></color>");
        GUI.Label(new Rect(370, 55, 170, 40), "<size='12'><color='#999999ff'>Laboratory Fee: </color>" + labFee.ToString("C0") + "</size>");
        GUI.Label(new Rect(40, 70, 240, 400), "<size='12'><color='#999999ff'> </color> \nThe Laboratory will provide you with the ability to upgrade modules using materials. Collect recipes by talking to NPCS or figuring them out with trial and error.</size>");

        gridX = 1;
        gridY = 1;
        // Splits the recipe flags on '-'. Entry i-1 equal to 1 marks recipe i as known. The grid
        // reads 25 entries, so the string must have at least 25 parts.
        playerRecipes = GLOBAL_VARS.PLAYER_recipes.Split("-"[0]);
        recipeTip = string.Empty;

        // Lays out 25 cells, five per row, each 45 px square. Columns run from x = 45 to 225, and
        // the first row sits at y = 175.
        for (recipeIndex = 1; recipeIndex <= 25; recipeIndex++)
        {
            // Locked and known cells share a dim background. Alpha returns to the window's before
            // the recipe icon is drawn.
            cellColor = GUI.color;
            // Dims the background cell to 0.3 alpha. The next lines restore GUI_alpha before any
            // recipe icon is drawn.
            cellColor.a = 0.3f;
            GUI.color = cellColor;
            GUI.DrawTexture(new Rect(gridX * 45, 130 + gridY * 45, 45, 45), module_btn);
            cellColor = GUI.color;
            cellColor.a = GUI_alpha;
            GUI.color = cellColor;
            if (UnityBuiltins.parseInt(playerRecipes[recipeIndex - 1]) == 1)
            {
                // Recipe records are ':'-separated, and field 1 is the index into sprites used for
                // the cell's icon.
                recipeData = ((string)GLOBAL_VARS.DB_LAB_recipe[recipeIndex - 1]).Split(":"[0]);
                // The tooltip carries the zero-based recipe index as text. After the scroll view,
                // GUI.tooltip passes it to recipeToolTip.
                recipeTip = (recipeIndex - 1).ToString();
                //if recipe was taught
                if (GUI.Button(new Rect(gridX * 45, 130 + gridY * 45, 45, 45), new GUIContent(string.Empty, recipeTip)))
                {
                }

                // The icon is drawn after the button so that it appears on top of the button's
                // background.
                GUI.DrawTexture(new Rect(gridX * 45, 130 + gridY * 45, 45, 45), sprites[UnityBuiltins.parseInt(recipeData[1])]);
            }
            // Advances the column. Once it reaches 6, the next block wraps it to 1 and moves down
            // a row. For example, cell 5 ends at gridX 6 and cell 6 starts at gridX 1 on gridY 2.
            if (gridX <= 5)
                gridX++;
            if (gridX == 6)
            {
                gridX = 1;
                gridY++;
            }
        }

        // SLOT 1
        slotIndex = default(int);
        // Slots hold list indices that can outlive their entries, for example after cargo is
        // sold or ejected in another window. Any index past the end of its list is cleared before
        // it is used for indexing further down.
        if (lab_slot_1 > GLOBAL_VARS.MODULE_name.length - 1)
        {
            lab_slot_1 = -1;
            lab_slot_type_1 = string.Empty;
        }
        if (lab_slot_2 > GLOBAL_VARS.CARGO_name.length - 1)
        {
            lab_slot_2 = -1;
            lab_slot_type_2 = string.Empty;
        }
        if (lab_slot_3 > GLOBAL_VARS.CARGO_name.length - 1)
        {
            lab_slot_3 = -1;
            lab_slot_type_3 = string.Empty;
        }
        // The slot buttons show their label only while empty. A filled slot draws its sprite over
        // the button, and a press clears the slot back to -1.
        if (GUI.Button(new Rect(415, 110, 70, 70), "<size='10'><color='lime'>Module</color></size>"))
        {
            if (lab_slot_1 > -1)
            {
                lab_slot_1 = -1;
                lab_slot_type_1 = string.Empty;
            }
            if (GLOBAL_MUSIC.sound_fx_state == true)
                // sound
                beep_click_sound.Play();
        }

        // Left material slot, backed by lab_slot_2.
        if (GUI.Button(new Rect(324, 204, 70, 70), "<size='10'><color='lime'>Material</color></size>"))
        {
            if (lab_slot_2 > -1)
            {
                lab_slot_2 = -1;
                lab_slot_type_2 = string.Empty;
            }
            if (GLOBAL_MUSIC.sound_fx_state == true)
                // sound
                beep_click_sound.Play();
        }
        // Right material slot, backed by lab_slot_3.
        if (GUI.Button(new Rect(503, 204, 70, 70), "<size='10'><color='lime'>Material</color></size>"))
        {
            if (lab_slot_3 > -1)
            {
                lab_slot_3 = -1;
                lab_slot_type_3 = string.Empty;
            }
            if (GLOBAL_MUSIC.sound_fx_state == true)
                // sound
                beep_click_sound.Play();
        }
        // Draws the chosen module over the slot button. Names starting with "Rare", "Epic" or
        // "Arti" get the same blue tint as in the list below.
        if (lab_slot_1 > -1)
        {
            slotIndex = lab_slot_1;
            if (((string)GLOBAL_VARS.MODULE_name[slotIndex]).Substring(0, 4).Equals("Rare") || ((string)GLOBAL_VARS.MODULE_name[slotIndex]).Substring(0, 4).Equals("Epic") || ((string)GLOBAL_VARS.MODULE_name[slotIndex]).Substring(0, 4).Equals("Arti"))
                GUI.color = new Color(0.6f, 0.62f, 0.9f, 1);
            if (lab_slot_type_1 == "Module")
            {
                // A module name of the form "Name*2" carries its level after the '*'. Without a
                // '*', no level label is drawn.
                moduleNameParts = ((string)GLOBAL_VARS.MODULE_name[slotIndex]).Split("*"[0]);
                GUI.DrawTexture(new Rect(415, 110, 70, 70), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[slotIndex])]);
                GUI.Label(new Rect(324, 88, 250, 20), ("<color='white'><size='13'>" + GLOBAL_VARS.MODULE_name[slotIndex]) + "</size></color>", labelCenter);
                if (moduleNameParts.Length > 1)
                    GUI.Label(new Rect(415, 181, 70, 70), ("<color='white'><size='12'>Level: " + moduleNameParts[1]) + "</size></color>");
            }
            // Resets the tint so it does not spill onto the material slots.
            GUI.color = new Color(1, 1, 1, 1);
        }
        if (lab_slot_2 > -1)
        {
            slotIndex = lab_slot_2;
            if (lab_slot_type_2 == "Cargo")
            {
                GUI.DrawTexture(new Rect(324, 204, 70, 70), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[slotIndex])]);
                GUI.Label(new Rect(324, 274, 70, 40), ("<color='white'><size='10'>" + GLOBAL_VARS.CARGO_name[slotIndex]) + "</size></color>");
            }
        }
        if (lab_slot_3 > -1)
        {
            slotIndex = lab_slot_3;
            if (lab_slot_type_3 == "Cargo")
            {
                GUI.DrawTexture(new Rect(503, 204, 70, 70), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[slotIndex])]);
                GUI.Label(new Rect(503, 274, 70, 40), ("<color='white'><size='10'>" + GLOBAL_VARS.CARGO_name[slotIndex]) + "</size></color>");
            }
        }
        // Research is attempted only when slot 1 holds a module and both other slots hold cargo.
        // For example, slots 0, 4 and 7 give the key "0~4~7~Module~Cargo~Cargo".
        if (lab_slot_1 > -1 && lab_slot_2 > -1 && lab_slot_3 > -1 && lab_slot_type_1 == "Module" && lab_slot_type_2 == "Cargo" && lab_slot_type_3 == "Cargo")
        {
            researchKey = lab_slot_1.ToString() + "~" + lab_slot_2.ToString() + "~" + lab_slot_3.ToString() + "~" + lab_slot_type_1 + "~" + lab_slot_type_2 + "~" + lab_slot_type_3;
            researchResult = GLOBAL_VARS.researchItem(researchKey);
        }
        // A null or empty result from researchItem means no recipe matches this combination.
        if (!string.IsNullOrEmpty(researchResult))
        {
            // Result fields used: 3 name, 4 sprite, 8 to 11 energy use, strength, special and
            // price, 15 bonus text, and 16 and 17 the per-level amounts of each material.
            resultParts = researchResult.Split("~"[0]);
            resultName = resultParts[3];
            resultSprite = UnityBuiltins.parseInt(resultParts[4]);
            newEnergyUse = UnityBuiltins.parseFloat(resultParts[8]);
            newStrength = UnityBuiltins.parseFloat(resultParts[9]);
            newSpecial = UnityBuiltins.parseFloat(resultParts[10]);
            newPrice = UnityBuiltins.parseFloat(resultParts[11]);
            bonusText = resultParts[15];
            firstMaterialNeeded = UnityBuiltins.parseInt(resultParts[16]);
            secondMaterialNeeded = UnityBuiltins.parseInt(resultParts[17]);
            newLevel = 1;
            baseName = string.Empty;
            // The cost is the station fee plus a quarter of the upgraded price. For example, a fee
            // of 750 and a price of 4000 give 750 + 1000 = 1750.
            researchCost = labFee + newPrice * 0.25f;
            nameParts = resultName.Split("*"[0]);
            researchDone = false;
            // The result name "Name*2" becomes base "Name" and new level 3. A name without a
            // positive level after '*' is kept whole and upgrades to level 1.
            if (nameParts.Length > 1 && UnityBuiltins.parseInt(nameParts[1]) > 0)
            {
                baseName = nameParts[0];
                newLevel = UnityBuiltins.parseInt(nameParts[1]) + 1;
            }
            else
                baseName = resultName;
            // Previews the upgraded module, with its level drawn in the icon's corner and as the
            // "*level" name suffix.
            GUI.DrawTexture(new Rect(324, 340, 70, 70), sprites[resultSprite]);
            GUI.Label(new Rect(334, 350, 20, 20), ("<color='white'><size='13'>" + newLevel) + "</size></color>");
            GUI.Label(new Rect(324, 323, 200, 20), ("<color='white'><size='13'>" + baseName + "*") + newLevel + "</size></color>");
            GUI.Label(new Rect(410, 350, 170, 60), ("<color='white'><size='11'>Bonus: \n" + bonusText) + "</size></color>");
            // Shows owned against needed, where needed is the per-level amount times the new
            // level. For example, 5 per level at level 3 needs 15.
            GUI.Label(new Rect(324, 188, 70, 20), ((("<color='white'><size='12'>" + GLOBAL_VARS.CARGO_qty[lab_slot_2]) + " / ") + (firstMaterialNeeded * newLevel)) + "</size></color>");
            GUI.Label(new Rect(510, 188, 70, 20), ((("<color='white'><size='12'>" + GLOBAL_VARS.CARGO_qty[lab_slot_3]) + " / ") + (secondMaterialNeeded * newLevel)) + "</size></color>");
        }
        // if user doesn't have enough materials 
        if (string.IsNullOrEmpty(researchResult))
            GUI.Label(new Rect(374, 445, 250, 40), "<color='red'><size='14'>Invalid Configuration.</size></color>");
        else
            if (!string.IsNullOrEmpty(researchResult) && (firstMaterialNeeded * newLevel) > UnityBuiltins.parseInt(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_2])) || !string.IsNullOrEmpty(researchResult) && (secondMaterialNeeded * newLevel) > UnityBuiltins.parseInt(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_3])))
            GUI.Label(new Rect(374, 445, 250, 40), "<color='red'><size='14'>Not enough Materials.</size></color>");
        // The Complete Research button appears only when both material stacks cover their scaled
        // amounts. The stored quantities are unboxed floats, converted with parseInt before
        // comparing.
        if (!string.IsNullOrEmpty(researchResult) && ((firstMaterialNeeded * newLevel) <= UnityBuiltins.parseInt(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_2]))) && ((secondMaterialNeeded * newLevel) <= UnityBuiltins.parseInt(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_3]))))
        {
            // Upgrade button
            if (GUI.Button(new Rect(324, 420, 250, 70), ("<size='14'><color='white'>Complete Research</color></size>\n<size='12'><color='lime'>" + researchCost.ToString("C0")) + "</color></size>"))
            {
                // If credits are short, the press does nothing beyond the click being consumed.
                if (researchCost <= GLOBAL_VARS.PLAYER_credits)
                {
                    GLOBAL_VARS.PLAYER_credits -= researchCost;
                    // The module is renamed to base*level, and its stats are replaced with the
                    // result's values rather than added to.
                    GLOBAL_VARS.MODULE_name[lab_slot_1] = baseName + "*" + newLevel;
                    GLOBAL_VARS.MODULE_energy_use[lab_slot_1] = newEnergyUse;
                    GLOBAL_VARS.MODULE_strength[lab_slot_1] = newStrength;
                    GLOBAL_VARS.MODULE_special[lab_slot_1] = newSpecial;
                    GLOBAL_VARS.MODULE_price[lab_slot_1] = newPrice;
                    if (GLOBAL_MUSIC.sound_fx_state == true)
                        // sound
                        credits_sound.Play();
                    // The flag makes the material removal below run in this same call, after the
                    // button handling.
                    researchDone = true;
                }
            }
        }
        // remove materials after upgrade
        if (researchDone == true)
        {
            // Cargo space falls by the units consumed, and free space is rederived from the
            // maximum rather than adjusted separately.
            GLOBAL_VARS.SHIP_cargo_space_used -= firstMaterialNeeded * newLevel;
            GLOBAL_VARS.SHIP_cargo_space_used -= secondMaterialNeeded * newLevel;
            GLOBAL_VARS.SHIP_cargo_space_free = GLOBAL_VARS.SHIP_cargo_space_max - GLOBAL_VARS.SHIP_cargo_space_used;
            GLOBAL_VARS.CARGO_qty[lab_slot_2] = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_2]) - firstMaterialNeeded * newLevel;
            GLOBAL_VARS.CARGO_qty[lab_slot_3] = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lab_slot_3]) - secondMaterialNeeded * newLevel;
            // Removes the higher index first. Removing the lower one first would shift the higher
            // entry down one place, and the second RemoveAt would hit the wrong stack. The two
            // slots never share an index, because the list hides cargo already placed in a slot.
            higherSlot = Mathf.Max(lab_slot_2, lab_slot_3);
            lowerSlot = Mathf.Min(lab_slot_2, lab_slot_3);
            if (Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[higherSlot]) <= 0)
            {
                // All seven CARGO lists are parallel, so each must drop the same index to stay
                // aligned.
                GLOBAL_VARS.CARGO_class.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_name.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_type.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_price.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_qty.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_desc.RemoveAt(higherSlot);
                GLOBAL_VARS.CARGO_sprite.RemoveAt(higherSlot);
                // The emptied stack leaves its slot.
                if (lab_slot_2 == higherSlot) lab_slot_2 = -1; else lab_slot_3 = -1;
            }
            // Removing the higher entry leaves lowerSlot pointing at the same stack, so this check
            // still reads the right quantity.
            if (Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[lowerSlot]) <= 0)
            {
                GLOBAL_VARS.CARGO_class.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_name.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_type.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_price.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_qty.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_desc.RemoveAt(lowerSlot);
                GLOBAL_VARS.CARGO_sprite.RemoveAt(lowerSlot);
                // The emptied stack leaves its slot, and a slot above it follows its entry down.
                if (lab_slot_2 == lowerSlot) lab_slot_2 = -1; else lab_slot_3 = -1;
                // For example, with slots at 2 and 5 and stack 2 emptied, the slot that held 5 now
                // holds 4.
                if (lab_slot_2 > lowerSlot) lab_slot_2--;
                if (lab_slot_3 > lowerSlot) lab_slot_3--;
            }
            // Clears the flag so the deduction happens once per completed research.
            researchDone = false;
        }
        //// Scrollview Panel
        listRow = -1;
        // select function button
        tabColor = "white";
        // Each tab label turns cyan while its filter is active. Pressing a tab sets lab_show,
        // which the lists below read in this same call.
        if (lab_show == "All") tabColor = "cyan"; else tabColor = "white";
        if (GUI.Button(new Rect(595, 50, 70, 40), ("<size='12'><color=" + tabColor) + ">All</color></size>")) lab_show = "All";
        if (lab_show == "Module") tabColor = "cyan"; else tabColor = "white";
        if (GUI.Button(new Rect(665, 50, 70, 40), ("<size='12'><color=" + tabColor) + ">Modules</color></size>")) lab_show = "Module";
        if (lab_show == "Cargo") tabColor = "cyan"; else tabColor = "white";
        if (GUI.Button(new Rect(735, 50, 70, 40), ("<size='12'><color=" + tabColor) + ">Cargo</color></size>")) lab_show = "Cargo";
        if (lab_show == "Utility") tabColor = "cyan"; else tabColor = "white";
        if (GUI.Button(new Rect(805, 50, 70, 40), ("<size='12'><color=" + tabColor) + ">Utility</color></size>")) lab_show = "Utility";

        // The content height uses the row count stored at the end of the previous call, so after
        // the list length changes, the height catches up one call later.
        scrollpositionC = GUI.BeginScrollView(new Rect(585, 100, 295, 390), scrollpositionC, new Rect(0, 0, 250, scrollbar_length * 55));
        // Modules appear under the All and Modules tabs, except the one already placed in slot 1.
        for (moduleIndex = 0; moduleIndex < GLOBAL_VARS.MODULE_name.length; moduleIndex++)
            if (lab_show == "Module" || lab_show == "All")
                if (moduleIndex != lab_slot_1)
                {
                    // listRow counts every listed row, including culled ones, so each row keeps a
                    // fixed y of listRow × 55 within the scroll content.
                    listRow++;
                    // Skips drawing rows far outside the view. At scroll y 0, rows from listRow 8
                    // onward (8 × 55 = 440 ≥ 400) are skipped. At y 1000, rows up to 10 and from
                    // 26 onward are skipped.
                    if ((scrollpositionC.y + 400) <= listRow * 55 || scrollpositionC.y >= listRow * 55 + 400) continue;
                    if (((string)GLOBAL_VARS.MODULE_name[moduleIndex]).Substring(0, 4).Equals("Rare") || ((string)GLOBAL_VARS.MODULE_name[moduleIndex]).Substring(0, 4).Equals("Epic") || ((string)GLOBAL_VARS.MODULE_name[moduleIndex]).Substring(0, 4).Equals("Arti"))
                    {
                        GUI.color = new Color(0.6f, 0.62f, 0.9f, 1);
                        GUI.DrawTexture(new Rect(10, listRow * 55, 520, 55), market_item_box);
                        GUI.DrawTexture(new Rect(10, listRow * 55, 50, 50), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[moduleIndex])]);
                    }
                    else
                    {
                        GUI.color = new Color(1, 1, 1, 1);
                        GUI.DrawTexture(new Rect(10, listRow * 55, 520, 55), market_item_box);
                        GUI.DrawTexture(new Rect(10, listRow * 55, 50, 50), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.MODULE_sprite[moduleIndex])]);
                    }
                    GUI.Label(new Rect(70, listRow * 55 - 2, 250, 25), ("<size='14'><color='#00FFFFff'>" + GLOBAL_VARS.MODULE_name[moduleIndex]) + "</color></size>");
                    GUI.Label(new Rect(70, listRow * 55 + 13, 250, 25), ("<size='12'><color='#FFFFFFff'>Type: " + GLOBAL_VARS.MODULE_type[moduleIndex]) + "</color></size>");
                    GUI.Label(new Rect(70, listRow * 55 + 26, 250, 25), ("<size='12'><color='white'>1</color><color='#66FF99ff'>   " + string.Format("{0:C0}", GLOBAL_VARS.MODULE_price[moduleIndex])) + "</color></size>");
                    // Alpha 0 makes the row-sized button invisible, so the whole row acts as the
                    // click target without covering the drawn content.
                    GUI.color = new Color(1, 1, 1, 0);
                    if (GUI.Button(new Rect(10, listRow * 55, 520, 55), string.Empty))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state == true)
                            // sound
                            beep_click_sound.Play();
                        // A click fills slot 1 only while it is empty. Otherwise it just plays the
                        // sound.
                        if (lab_slot_1 == -1)
                        {
                            lab_slot_1 = moduleIndex;
                            lab_slot_type_1 = "Module";
                        }
                    }
                    GUI.color = new Color(1, 1, 1, 1);
                }
        // Cargo appears under All, under the tab equal to its class, and under Utility when its
        // type is "Ammo".
        for (cargoIndex = 0; cargoIndex < GLOBAL_VARS.CARGO_name.length; cargoIndex++)
            if (lab_show == "All" || GLOBAL_VARS.CARGO_class[cargoIndex].Equals(lab_show) || (lab_show == "Utility" && GLOBAL_VARS.CARGO_type[cargoIndex].Equals("Ammo")))
                if (cargoIndex != lab_slot_2 && cargoIndex != lab_slot_3)
                {
                    listRow++;
                    if ((scrollpositionC.y + 400) <= listRow * 55 || scrollpositionC.y >= listRow * 55 + 400) continue;
                    GUI.DrawTexture(new Rect(10, listRow * 55, 520, 55), market_item_box);
                    GUI.DrawTexture(new Rect(10, listRow * 55, 50, 50), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.CARGO_sprite[cargoIndex])]);
                    GUI.Label(new Rect(70, listRow * 55 - 2, 250, 25), ("<size='14'><color='#00FFFFff'>" + GLOBAL_VARS.CARGO_name[cargoIndex]) + "</color></size>");
                    GUI.Label(new Rect(70, listRow * 55 + 13, 250, 25), ("<size='12'><color='#FFFFFFff'>Type: " + GLOBAL_VARS.CARGO_type[cargoIndex]) + "</color></size>");
                    // The quantity is shown through roundDecimal, and the price through "C0"
                    // currency with no decimals.
                    GUI.Label(new Rect(70, listRow * 55 + 26, 250, 25), ((("<size='12'><color='white'>" + roundDecimal(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.CARGO_qty[cargoIndex]))) + "</color><color='#66FF99ff'>   ") + string.Format("{0:C0}", GLOBAL_VARS.CARGO_price[cargoIndex])) + "</color></size>");
                    if (!GLOBAL_VARS.CARGO_class[cargoIndex].Equals("Asteroid"))
                    {
                        GUI.color = new Color(1, 1, 1, 0);
                        if (GUI.Button(new Rect(10, listRow * 55, 520, 55), string.Empty))
                        {
                            if (GLOBAL_MUSIC.sound_fx_state == true)
                                // sound
                                beep_click_sound.Play();
                            // Clicks fill the left material slot first, then the right one. When
                            // both are taken, the click only plays the sound.
                            if (lab_slot_2 == -1)
                            {
                                lab_slot_2 = cargoIndex;
                                lab_slot_type_2 = "Cargo";
                            }
                            else
                                if (lab_slot_3 == -1)
                                {
                                    lab_slot_3 = cargoIndex;
                                    lab_slot_type_3 = "Cargo";
                                }
                        }
                        GUI.color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        GUI.color = new Color(1, 1, 1, 0);
                        if (GUI.Button(new Rect(10, listRow * 55, 520, 55), string.Empty))
                        {
                            if (GLOBAL_MUSIC.sound_fx_state == true)
                                // sound
                                beep_click_sound.Play();
                            if (lab_slot_2 == -1)
                            {
                                lab_slot_2 = cargoIndex;
                                lab_slot_type_2 = "Cargo";
                            }
                            else
                                if (lab_slot_3 == -1)
                                {
                                    lab_slot_3 = cargoIndex;
                                    lab_slot_type_3 = "Cargo";
                                }
                        }
                        GUI.color = new Color(1, 1, 1, 1);
                    }
                }
        // Stores the number of rows listed this call, which sizes the scroll content on the next
        // call.
        scrollbar_length = listRow + 1;
        // Closes the scroll view opened above. The GUI.tooltip check that follows holds the
        // tooltip of whichever control is hovered this call, such as a recipe cell's index.
        GUI.EndScrollView();
        //// END Scrollview Panel
        // tooltip reporter
        if (!string.IsNullOrEmpty(GUI.tooltip))
            recipeToolTip(GUI.tooltip);
    }
}
