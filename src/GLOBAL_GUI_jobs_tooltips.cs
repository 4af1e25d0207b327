/*
 * Draws the job board window and several hover tooltips with Unity's immediate-mode GUI,
 * rebuilding styles and text on each call from parallel GLOBAL_VARS arrays indexed by job, ship,
 * skill or station position. jobsWindow filters jobs by the job_show field and lays matching rows
 * into a scroll view. That view's height comes from scrollbar_length as stored on the previous
 * pass, and a completion goes to GLOBAL_VARS.completeJob. smallToolTip and windowToolTip place a
 * box beside the mouse by converting Input.mousePosition, whose y grows upward, into GUI
 * coordinates, whose y grows downward. shipToolTip and skillToolTip fill the same 299×464 side
 * panel from the database row picked by a numeric id string.
 */
using System;
using UnityScript.Lang;

public partial class GLOBAL_GUI : UnityEngine.MonoBehaviour
{
    public virtual void jobsWindow(int windowID)
    {
        // Color is a struct, so a copy is changed and then assigned back. GUI_alpha then applies
        // to everything drawn afterward in this window.
        UnityEngine.Color gcolor = UnityEngine.GUI.color;
        gcolor.a = GUI_alpha;
        UnityEngine.GUI.color = gcolor;
        int j = 0;
        int t = 0;
        int job_sprite = 0;
        // The close button flips WINDOW_jobs instead of clearing it, so it hides the window only
        // while the flag is true. The click sound plays only when sound effects are on.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(855, 10, 32, 32), close_btn))
        {
            if (GLOBAL_MUSIC.sound_fx_state)
                beep_click_sound.Play();

            if (GLOBAL_VARS.WINDOW_jobs)
                GLOBAL_VARS.WINDOW_jobs = false;
            else
                GLOBAL_VARS.WINDOW_jobs = true;
        }

        // These are new copies of the skin's label style, so setting fontSize here leaves
        // GUI.skin.label unchanged for other windows.
        UnityEngine.GUIStyle label_style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        label_style.fontSize = 12;
        UnityEngine.GUIStyle label_style_grey = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        label_style_grey.fontSize = 12;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 40, 299, 464), mo_module_box);
        // Each filter button shows its label in cyan when its value equals job_show and in white
        // otherwise. The button labeled Transport sets the value "Trade", and Kill sets "Hunt".
        string ccolor = "white";
        if (job_show == "All")
            ccolor = "cyan";
        else
            ccolor = "white";

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(310, 50, 142, 40), "<size\x3d\'14\'>" + "<color\x3d" + ccolor + ">All</color></size>"))
            job_show = "All";

        if (job_show == "Mine")
            ccolor = "cyan";
        else
            ccolor = "white";

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(452, 50, 142, 40), "<size\x3d\'14\'>" + "<color\x3d" + ccolor + ">Mine</color></size>"))
            job_show = "Mine";

        if (job_show == "Trade")
            ccolor = "cyan";
        else
            ccolor = "white";

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(594, 50, 142, 40), "<size\x3d\'14\'>" + "<color\x3d" + ccolor + ">Transport</color></size>"))
            job_show = "Trade";

        if (job_show == "Hunt")
            ccolor = "cyan";
        else
            ccolor = "white";

        if (UnityEngine.GUI.Button(new UnityEngine.Rect(736, 50, 142, 40), "<size\x3d\'14\'>" + "<color\x3d" + ccolor + ">Kill</color></size>"))
            job_show = "Hunt";

        // Content height is scrollbar_length rows times the 105 px row pitch. scrollbar_length is
        // only written after the loop, so the height follows the previous pass's row count: 3 rows
        // give 315 px, and a newly chosen filter is sized correctly one pass later.
        GLOBAL_GUI.scrollpositionA = UnityEngine.GUI.BeginScrollView(new UnityEngine.Rect(320, 100, 564, 390), GLOBAL_GUI.scrollpositionA, new UnityEngine.Rect(0, 0, 400, scrollbar_length * 105));
        UnityScript.Lang.Array info_array = new UnityScript.Lang.Array();
        int qty = 0;
        int qty_max = 0;
        j = 0;
        // Every job index is visited, even those filtered out, because the local-job count at the
        // end of the loop covers all jobs. j counts only drawn rows and sets each row's top at j ×
        // 105.
        for (int i = 0; i < GLOBAL_VARS.JOB_name.length; i++)
        {
            if (job_show == "All" || object.Equals(job_show, GLOBAL_VARS.JOB_type[i]))
            {
                // job_sprite keeps its last value when the job type is none of Mine, Trade or Hunt.
                // Such a row then shows the overlay of the previous row, or sprite 0 on the first
                // row.
                if (object.Equals(GLOBAL_VARS.JOB_type[i], "Mine"))
                    job_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_ASTEROID_sprite[System.Convert.ToInt32(GLOBAL_VARS.JOB_value_0[i])]);

                if (object.Equals(GLOBAL_VARS.JOB_type[i], "Trade"))
                    job_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_MODULE_sprite[System.Convert.ToInt32(GLOBAL_VARS.JOB_value_0[i])]);

                if (object.Equals(GLOBAL_VARS.JOB_type[i], "Hunt"))
                    job_sprite = System.Convert.ToInt32(GLOBAL_VARS.DB_SHIP_pirate_sprite[System.Convert.ToInt32(GLOBAL_VARS.JOB_value_0[i])]);

                // JOB_sprite fills the 100×100 row icon. The 60×60 overlay at (30, y+20) sits 20
                // px inside it on each side, which centers it because 20 + 60 + 20 = 100.
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, j * 105, 100, 100), sprites[System.Convert.ToInt32(GLOBAL_VARS.JOB_sprite[i])]);
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(30, j * 105 + 20, 60, 60), sprites[job_sprite]);
                // Part 0 of the name is the title and part 1 the destination, so every JOB_name
                // needs at least one '-'. Text after a second '-' is not shown.
                string[] name_parts = GLOBAL_VARS.JOB_name[i].ToString().Split('-');
                // The first element of isJobComplete's result becomes qty, which enables COMPLETE
                // and is passed to completeJob. The second becomes qty_max, shown as "( qty_max of
                // JOB_value_2 )". parseInt turns whatever the elements hold into integers.
                info_array = GLOBAL_VARS.isJobComplete(GLOBAL_VARS.JOB_type[i], GLOBAL_VARS.JOB_value_1[i], GLOBAL_VARS.JOB_value_2[i], GLOBAL_VARS.JOB_value_3[i]);
                qty = System.Convert.ToInt32(UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[]
                {info_array[0]}, typeof(UnityEngine.MonoBehaviour)));
                qty_max = System.Convert.ToInt32(UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[]
                {info_array[1]}, typeof(UnityEngine.MonoBehaviour)));
                UnityEngine.GUI.Label(new UnityEngine.Rect(120, j * 105, 420, 50), "<color\x3d\'#00FFFFff\'>" + "<size\x3d\'13\'>" + name_parts[0] + "</size></color>" + "<size\x3d\'11\'>" + "<color\x3dgrey>    ( " + qty_max + " of " + GLOBAL_VARS.JOB_value_2[i] + " )</color></size>" + "\n" + "<color\x3dgrey>Destination:</color> " + name_parts[1], label_style);
                // The {0:C0} format shows the price as currency of the current culture with no
                // decimals; 1500 under en-US shows as "$1,500".
                UnityEngine.GUI.Label(new UnityEngine.Rect(120, j * 105 + 36, 414, 25), "<size\x3d\'12\'>" + "<color\x3dgrey>Job Pay: </color>" + "<color\x3d\'#66FF99ff\'>" + string.Format("{0:C0}", GLOBAL_VARS.JOB_price[i]) + "</color></size>");
                UnityEngine.GUI.Label(new UnityEngine.Rect(120, j * 105 + 58, 414, 50), "<size\x3d\'12\'>" + "<color\x3dgrey>" + GLOBAL_VARS.JOB_desc[i] + "</color></size>");
                // The COMPLETE button is offered only when qty is non-zero.
                if (qty != 0)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(424, j * 105 + 5, 100, 40), "<color\x3d\'#66FF99ff\'>COMPLETE</color>"))
                    {
                        if (GLOBAL_MUSIC.sound_fx_state)
                            credits_sound.Play();

                        // The break ends the loop right after the payout. On that pass later rows
                        // are not drawn, t misses later jobs, and scrollbar_length gets only the
                        // rows counted so far.
                        GLOBAL_VARS.completeJob(i, GLOBAL_VARS.JOB_type[i], qty);
                        break;
                    }

                }

                j++;
            }

            // This check runs for every job whatever the filter: a job counts as local when its
            // JOB_value_3 equals the docked station's name.
            if (object.Equals(GLOBAL_VARS.SHIP_docked_with_name, GLOBAL_VARS.JOB_value_3[i]))
                t++;
        }

        // Stored for the next pass, where it sizes the scroll content.
        scrollbar_length = j;

        UnityEngine.GUI.EndScrollView();
        // The side panel is drawn after the scroll view closes, back in window coordinates. The
        // station sprite is looked up by SHIP_docked_with_id, while the title uses
        // SHIP_docked_with_name.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 40, 299, 464), mo_module_box);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(33, 54, 100, 100), sprites[System.Convert.ToInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
        UnityEngine.GUI.Label(new UnityEngine.Rect(140, 50, 170, 40), "<color\x3d\'#00FFFFff\'>" + "<size\x3d\'14\'>" + GLOBAL_VARS.SHIP_docked_with_name + "</size></color>", label_style);
        // Total is the full, unfiltered job count; the Local line below shows t.
        UnityEngine.GUI.Label(new UnityEngine.Rect(140, 80, 170, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Total Jobs: </color>" + GLOBAL_VARS.JOB_name.length + "</size>", label_style);
        UnityEngine.GUI.Label(new UnityEngine.Rect(140, 100, 170, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Local Jobs: </color>" + t + "</size>", label_style);
        UnityEngine.GUI.Label(new UnityEngine.Rect(40, 160, 250, 400), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'> </color> \nThe Job Center will provide pilots the ability to contract particular tasks in order to earn credits. There are a few different job TYPES that you can choose from.\n\n Jobs do not require that you \'ACCEPT\' them. To complete a Job, just transport the items to the station and visit the Job Center for payment. Jobs will expire eventually, so get to work!</size>", label_style);
    }

    public virtual void smallToolTip(string label)
    {
        UnityEngine.GUIStyle label_style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        label_style.fontSize = 10;
        label_style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        // The width is estimated from the visible text, so the cyan opening tag and every closing
        // color tag are removed first. Any other markup still counts toward the length.
        string clean = label;
        clean = clean.Replace("<color\x3d\'#00FFFFff\'>", string.Empty);
        clean = clean.Replace("</color>", string.Empty);
        int length = clean.Length;
        // Width is 5.7 px per character, truncated, with a 100 px floor. 30 characters give 171,
        // and 10 characters give 57, which is raised to 100.
        int width = (int)(length * 5.7f);
        if (width < 100)
            width = 100;

        // The left edge is mouse.x − width + add_w, so the default add_w of width/2 centers the
        // box on the cursor. The default add_h of −25 puts it 25 px above the cursor.
        int add_w = width / 2;
        int add_h = -25;
        // When mouse.x is below the full width, add_w becomes width so the box starts at the
        // cursor and extends right. The test uses the full width even though a centered box needs
        // only half.
        if (!(UnityEngine.Input.mousePosition.x - width >= 0))
            add_w = width;

        // If the centered right edge would pass the screen width, half the width is taken back.
        // From the default this gives add_w = 0, so the box ends at the cursor. With width 171 and
        // mouse.x 1900 on a 1920-wide screen, 1900 + 85 exceeds 1920, and the box spans 1729 to
        // 1900.
        if (!(UnityEngine.Input.mousePosition.x + width / 2 <= UnityEngine.Screen.width))
            add_w -= width / 2;

        // mousePosition.y is measured from the bottom, so this catches a cursor within 25 px of
        // the top. The box then moves 25 px below the cursor.
        if (!(UnityEngine.Input.mousePosition.y <= UnityEngine.Screen.height - 25))
            add_h = 25;

        // Screen.height − mouse.y converts to GUI y. Texture, empty box and label share one rect,
        // and the label gets the original text with its tags, so its colors still render.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width + add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y + add_h, width, 20), black_box);
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width + add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y + add_h, width, 20), string.Empty);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width + add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y + add_h, width, 20), label, label_style);
    }

    public virtual void windowToolTip(string label)
    {
        UnityEngine.GUIStyle label_style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        label_style.fontSize = 10;
        label_style.alignment = UnityEngine.TextAnchor.MiddleCenter;
        int width = 200;
        int height = 40;
        // The x position works out to mouse.x − (Screen.width/2 − 450) − 100: the cursor x
        // measured from a point 450 px left of screen center, less half the 200 px width. On a
        // 1920-wide screen with mouse.x 1000, add_w is 960 − 450 − 100 = 410 and x is 1000 − 200 −
        // 410 = 390.
        int add_w = UnityEngine.Screen.width / 2 - 450;
        // The y position works out to Screen.height − mouse.y − (Screen.height/2 − 240) − 25,
        // which is 25 px above the cursor measured from 240 px above screen center. Unlike
        // smallToolTip, there is no screen-edge adjustment.
        int add_h = UnityEngine.Screen.height / 2 - 240;
        add_h += 25;
        add_w -= width / 2;
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width - add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - add_h, width, height), black_box);
        UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width - add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - add_h, width, height), string.Empty);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Input.mousePosition.x - width - add_w, UnityEngine.Screen.height - UnityEngine.Input.mousePosition.y - add_h, width, height), label, label_style);
    }

    public virtual void shipToolTip(string id)
    {
        UnityEngine.GUIStyle label_style = new UnityEngine.GUIStyle(UnityEngine.GUI.skin.label);
        label_style.fontSize = 12;
        label_style.alignment = UnityEngine.TextAnchor.UpperLeft;
        // The parsed id is the row index used for every DB_SHIP array below.
        int index = UnityScript.Lang.UnityBuiltins.parseInt(id);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 40, 299, 464), mo_module_box);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(23, 74, 100, 100), sprites[System.Convert.ToInt32(GLOBAL_VARS.DB_SHIP_sprite[index])]);
        // Invoke selects the GUI.Label overload at runtime from the argument types, here (Rect,
        // string, GUIStyle), which matches a direct GUI.Label call.
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(30, 50, 250, 45), "<color\x3d\'#00FFFFff\'>" + "<size\x3d\'16\'>" + GLOBAL_VARS.DB_SHIP_name[index] + "</size></color>", label_style}, typeof(UnityEngine.MonoBehaviour));
        // The three slot counts appear in the order s_slot / slot / m_slot, and the Slots line
        // further down repeats that order.
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(140, 80, 170, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Base Slots: </color>" + GLOBAL_VARS.DB_SHIP_s_slot[index] + " / " + GLOBAL_VARS.DB_SHIP_slot[index] + " / " + GLOBAL_VARS.DB_SHIP_m_slot[index] + "</size>", label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(140, 100, 170, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Turn Speed: </color>" + GLOBAL_VARS.DB_SHIP_turn_speed[index] + "</size>", label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityEngine.GUI.Label(new UnityEngine.Rect(40, 168, 250, 40), "<size\x3d\'12\'>Ship Overview</size>", label_style);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(33, 195, 150, 139), ship_icons);
        // The drone line always shows 0 as its first figure, followed by DB_SHIP_drones.
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 198, 55, 45), "<color\x3d\'#999999ff\'>Drones: </color>\n0 / " + GLOBAL_VARS.DB_SHIP_drones[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 233, 250, 40), "<color\x3d\'#999999ff\'>Slots: </color>\n" + GLOBAL_VARS.DB_SHIP_s_slot[index] + " / " + GLOBAL_VARS.DB_SHIP_slot[index] + " / " + GLOBAL_VARS.DB_SHIP_m_slot[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 268, 250, 40), "<color\x3d\'#999999ff\'>Hull: </color>\n" + GLOBAL_VARS.DB_SHIP_base_hull[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 303, 250, 40), "<color\x3d\'#999999ff\'>Shield: </color>\n" + GLOBAL_VARS.DB_SHIP_base_shield[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(190, 198, 270, 60), "<color\x3d\'#999999ff\'>Speed: </color>\n" + GLOBAL_VARS.DB_SHIP_base_speed[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(190, 233, 270, 60), "<color\x3d\'#999999ff\'>Targeting: </color>\n" + GLOBAL_VARS.DB_SHIP_base_targeting[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(190, 268, 270, 60), "<color\x3d\'#999999ff\'>Energy: </color>\n" + GLOBAL_VARS.DB_SHIP_base_energy[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(190, 303, 270, 60), "<color\x3d\'#999999ff\'>Cargo: </color>\n" + GLOBAL_VARS.DB_SHIP_base_cargo[index], label_style}, typeof(UnityEngine.MonoBehaviour));
        // DB_SHIP_bonus holds comma-separated "stat:percent" pairs. "2:10,5:15" draws "+10% " with
        // DB_SHIP_bonus_stat[2] at y 348 and "+15% " with stat 5 at y 365. Every entry needs a ':'
        // and a numeric first part, and an empty string still yields one entry.
        string[] info_array = GLOBAL_VARS.DB_SHIP_bonus[index].ToString().Split(',');
        string[] info_bonus = null;
        for (int i = 0; i < info_array.Length; i++)
        {
            info_bonus = info_array[i].Split(':');
            // No style is passed here, so these rows use the default skin label and rely on the
            // size tag for 12 pt text.
            UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
            {new UnityEngine.Rect(40, 348 + i * 17, 270, 60), "<size\x3d\'12\'>" + "<color\x3d\'#00FFFFff\'> +" + info_bonus[1] + "% " + GLOBAL_VARS.DB_SHIP_bonus_stat[UnityScript.Lang.UnityBuiltins.parseInt(info_bonus[0])] + "</color></size>"}, typeof(UnityEngine.MonoBehaviour));
        }

        // The description starts at y 400, so bonus rows at 348, 365 and 382 fit above it; a
        // fourth row at 399 would run into it.
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(40, 400, 250, 200), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'> </color> \n" + GLOBAL_VARS.DB_SHIP_desc[index] + "</size>", label_style}, typeof(UnityEngine.MonoBehaviour));
    }

    public virtual void skillToolTip(string id)
    {
        int index = UnityScript.Lang.UnityBuiltins.parseInt(id);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(10, 40, 299, 464), mo_module_box);
        // Sprite 191 is the backdrop, and the skill's own sprite is drawn over it with the tint
        // set on the next line.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(23, 54, 100, 100), sprites[191]);
        // GUI.color multiplies drawn textures, so the skill sprite comes out green at half
        // opacity.
        UnityEngine.GUI.color = new UnityEngine.Color(0, 1.5f, 0, 0.5f);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(23, 54, 100, 100), sprites[System.Convert.ToInt32(GLOBAL_VARS.DB_SKILL_sprite[index])]);
        // Resets the tint to opaque white so the labels that follow are not tinted. Any alpha set
        // before this call is not restored.
        UnityEngine.GUI.color = new UnityEngine.Color(1, 1, 1, 1);
        // Base price is lvlreq² × 500, so lvlreq 4 gives 8000. The station price multiplies that
        // by the docked station's price modifier, so 1.25 gives 10000.
        float sprice = System.Convert.ToSingle(GLOBAL_VARS.DB_SKILL_lvlreq[index]) * System.Convert.ToSingle(GLOBAL_VARS.DB_SKILL_lvlreq[index]) * 500;
        float price = System.Convert.ToSingle(GLOBAL_VARS.DB_SKILL_lvlreq[index]) * System.Convert.ToSingle(GLOBAL_VARS.DB_SKILL_lvlreq[index]) * 500 * System.Convert.ToSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]);
        // parseInt drops any fraction of sprice. price is left as is, and its C0 display rounds it
        // instead.
        sprice = UnityScript.Lang.UnityBuiltins.parseInt(sprice);
        // Labels given no style use the default skin label.
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(140, 50, 170, 40), "<color\x3d\'#00FFFFff\'>" + "<size\x3d\'14\'>" + GLOBAL_VARS.DB_SKILL_name[index] + "</size></color>"}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(140, 80, 170, 50), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Type: \n</color>" + GLOBAL_VARS.DB_SKILL_type[index] + "</size>"}, typeof(UnityEngine.MonoBehaviour));
        UnityEngine.GUI.Label(new UnityEngine.Rect(40, 168, 250, 40), "<size\x3d\'12\'>Skillbook Overview</size>");
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(33, 195, 35, 139), mo_icons);
        UnityEngine.GUI.Label(new UnityEngine.Rect(80, 198, 250, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Base Price: </color>" + sprice.ToString("C0") + "</size>");
        UnityEngine.GUI.Label(new UnityEngine.Rect(80, 233, 250, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Station Price: </color>" + price.ToString("C0") + "</size>");
        // The bonus line repeats the skill type, then DB_SKILL_bonus read through parseFloat;
        // "2.5" shows as "2.5% per level".
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 268, 250, 50), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Bonus: </color>+" + System.Convert.ToString(GLOBAL_VARS.DB_SKILL_type[index]) + "\n" + UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseFloat", new object[]
        {GLOBAL_VARS.DB_SKILL_bonus[index]}, typeof(UnityEngine.MonoBehaviour)) + "% per level.</size>"}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(80, 303, 250, 40), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'>Level Requirement: </color>" + System.Convert.ToString(GLOBAL_VARS.DB_SKILL_lvlreq[index]) + "</size>"}, typeof(UnityEngine.MonoBehaviour));
        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[]
        {new UnityEngine.Rect(40, 350, 250, 200), "<size\x3d\'12\'>" + "<color\x3d\'#999999ff\'> </color> \n" + GLOBAL_VARS.DB_SKILL_desc[index] + "</size>"}, typeof(UnityEngine.MonoBehaviour));
    }
}
