/*
 * Draws the bodies of two immediate-mode GUI windows: a news list and a skill library where the
 * player buys and trains skills. Both read and write static state in GLOBAL_VARS and share this
 * class's GUI_alpha, sprites, close button and click sound. The library parses PLAYER_skills, a
 * dash-separated list of per-skill levels indexed like the DB_SKILL arrays, into a string array.
 * Buy and train buttons change entries in that array and the player's credits, then the array is
 * joined back into PLAYER_skills and GLOBAL_VARS.updateShipStats is called. The list's scroll
 * height comes from scrollbar_length, which the previous call wrote.
 */
using System;
using UnityEngine;

public partial class GLOBAL_GUI : MonoBehaviour
{
    public virtual void newsWindow(int windowID)
    {
        GUIStyle titleStyle;
        GUIStyle textStyle;
        int i;
        Color color = GUI.color;
        // Applies the shared GUI fade alpha to everything drawn in this window.
        color.a = GUI_alpha;
        GUI.color = color;
        // The close button flips WINDOW_news, so clicking it while the window is shown turns the
        // flag off.
        if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
        {
            if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
            if (GLOBAL_VARS.WINDOW_news) GLOBAL_VARS.WINDOW_news = false; else GLOBAL_VARS.WINDOW_news = true;
        }
        titleStyle = new GUIStyle(GUI.skin.label);
        titleStyle.fontSize = 14;
        textStyle = new GUIStyle(GUI.skin.label);
        textStyle.fontSize = 12;
        GUI.Label(new Rect(40, 60, 544, 25), "Current News", titleStyle);
        // NEWS_title and NEWS_desc are parallel arrays read with the same index, and the title
        // array's length bounds the loop. Entries sit 55 px apart, so with i = 2 the icon and
        // title start at y 210 and the description at y 225.
        for (i = 0; i < GLOBAL_VARS.NEWS_title.length; i++)
        {
            GUI.DrawTexture(new Rect(50, i * 55 + 100, 50, 50), sprites[102]);
            UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(110, i * 55 + 100, 750, 25), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#00FFFFff'>", GLOBAL_VARS.NEWS_title[i]), "</color>"), titleStyle}, typeof(MonoBehaviour));
            UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(110, i * 55 + 115, 750, 50), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "<color='#999999ff'>", GLOBAL_VARS.NEWS_desc[i]), "</color>"), textStyle}, typeof(MonoBehaviour));
        }
    }

    public virtual void libraryWindow(int windowID)
    {
        bool skillsChanged;
        int row;
        string[] skillLevels;
        int totalSpent;
        int learnedCount;
        int level;
        int i;
        int skillIndex;
        float basePrice;
        int price;
        int newLevel;
        string tooltipKey;
        string skillString;
        int j;
        float alpha = GUI_alpha;
        Color color = GUI.color;
        color.a = alpha;
        GUI.color = color;
        if (GUI.Button(new Rect(855, 10, 32, 32), close_btn))
        {
            if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
            // Flips the library flag the same way the news window flips its own.
            if (GLOBAL_VARS.WINDOW_library) GLOBAL_VARS.WINDOW_library = false; else GLOBAL_VARS.WINDOW_library = true;
        }
        skillsChanged = false;
        row = -1;
        // A string like "0-3-0" gives three skills with levels 0, 3 and 0. Entry i lines up with
        // DB_SKILL_* entry i.
        skillLevels = GLOBAL_VARS.PLAYER_skills.Split(new char[]{'-'});
        totalSpent = 0;
        learnedCount = 0;
        level = 0;
        // Counts skills with a level above zero and totals their cost value. That total is lvlreq
        // squared times 500 per learned skill, so a skill with lvlreq 4 adds 16 * 500 = 8000
        // whatever its level. The station price modifier is not applied here.
        for (i = 0; i < skillLevels.Length; i++)
        {
            level = UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[i]);
            if (level > 0)
            {
                learnedCount++;
                totalSpent = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", totalSpent, Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[]{GLOBAL_VARS.DB_SKILL_lvlreq[i]}, typeof(MonoBehaviour)), UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[]{GLOBAL_VARS.DB_SKILL_lvlreq[i]}, typeof(MonoBehaviour))), 500)));
            }
        }
        GUI.DrawTexture(new Rect(10, 40, 299, 464), mo_module_box);
        // The station portrait and price modifier both come from the DB_STATION arrays, indexed by
        // SHIP_docked_with_id.
        GUI.DrawTexture(new Rect(23, 54, 100, 100), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_STATION_sprite[GLOBAL_VARS.SHIP_docked_with_id])]);
        GUI.Label(new Rect(140, 50, 170, 45), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<color='#00FFFFff'><size='14'>", GLOBAL_VARS.SHIP_docked_with_name), "</size></color>"));
        GUI.Label(new Rect(140, 80, 170, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Price Multiplier: </color>", (object)roundDecimal(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]))), "</size>"));
        GUI.Label(new Rect(140, 100, 170, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Total Skills : </color>", (object)GLOBAL_VARS.DB_SKILL_name.length), "</size>"));
        GUI.Label(new Rect(40, 168, 250, 40), "<size='13'>Skills Overview</size>");
        GUI.DrawTexture(new Rect(33, 195, 34, 139), mo_icons);
        GUI.Label(new Rect(80, 198, 250, 45), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Total Spent Value: </color>", totalSpent.ToString("C0")), "</size>"));
        GUI.Label(new Rect(80, 233, 250, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Unused Skill Points: </color>", (object)GLOBAL_VARS.PLAYER_skill_points), "</size>"));
        GUI.Label(new Rect(80, 268, 250, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Skills Learned: </color>", (object)learnedCount), "</size>"));
        // Remaining is the number of skill definitions minus the number with a level above zero.
        GUI.Label(new Rect(80, 303, 250, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='12'><color='#999999ff'>Skills Remaining: </color>", (object)(GLOBAL_VARS.DB_SKILL_name.length - learnedCount)), "</size>"));
        GUI.Label(new Rect(40, 350, 250, 200), "<size='12'>The University is a place where pilots can advance their knowledge about various aspects of combat and ship maintenance. Although skills can be expensive, and often overlooked, it is wise to invest in a few skills that help to sharpen your most important weapon of all, your mind.</size>");
        // When skillbuy_mode is set, only the left-hand station and overview panel is drawn.
        if (!skillbuy_mode)
        {
            GUI.Label(new Rect(330, 50, 570, 25), Boo.Lang.Runtime.RuntimeServices.op_Addition("<color='#999999ff'>Skill Book Inventory                                        Skill Points: </color>", (object)GLOBAL_VARS.PLAYER_skill_points));
            // The content height uses the row count stored at the end of the previous call. With
            // scrollbar_length 6 it is 7 * 105 = 735 px, and with -1 (no rows) it is 0.
            scrollpositionJ = GUI.BeginScrollView(new Rect(320, 79, 564, 415), scrollpositionJ, new Rect(0, 0, 400, (scrollbar_length + 1) * 105));
            for (skillIndex = 0; skillIndex < GLOBAL_VARS.DB_SKILL_name.length; skillIndex++)
            {
                // Only skills whose level requirement the player meets get a row. row counts only
                // these, so a row's position can differ from skillIndex.
                if (Boo.Lang.Runtime.RuntimeServices.ToBool((object)(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", GLOBAL_VARS.PLAYER_level, GLOBAL_VARS.DB_SKILL_lvlreq[skillIndex]))))
                {
                    row++;
                    // Draws only rows near the view. A row is drawn when row * 105 lies between
                    // scroll y - 400 and scroll y + 400, both exclusive. With scroll y = 500 that
                    // is rows 1 to 8.
                    if (!(scrollpositionJ.y + 400 <= row * 105) && !(scrollpositionJ.y >= row * 105 + 400))
                    {
                        // Price is lvlreq squared times 500 times the station modifier, truncated,
                        // then multiplied by the current level + 1. For lvlreq 3 and modifier 1.2:
                        // 9 * 500 * 1.2 = 5400. That is the price at level 0, and at level 2 it
                        // becomes 16200.
                        basePrice = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", GLOBAL_VARS.DB_SKILL_lvlreq[skillIndex], GLOBAL_VARS.DB_SKILL_lvlreq[skillIndex]), 500), GLOBAL_VARS.DB_STATION_price_modifier[GLOBAL_VARS.SHIP_docked_with_id]));
                        price = UnityScript.Lang.UnityBuiltins.parseInt(basePrice) * (UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]) + 1);
                        GUI.DrawTexture(new Rect(10, row * 105, 520, 105), ship_item_box);
                        if (UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]) > 0)
                        {
                            GUI.DrawTexture(new Rect(10, row * 105, 100, 100), sprites[191]);
                            // Draws the level number twice, black offset 2 px left and down under
                            // white, to give it a shadow.
                            GUI.Label(new Rect(28, (row * 105 + 2), 414, 35), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='25'><color='black'>", skillLevels[skillIndex]), "</color></size>"));
                            GUI.Label(new Rect(30, row * 105, 414, 35), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<size='25'><color='white'>", skillLevels[skillIndex]), "</color></size>"));
                        }
                        else
                        {
                            // Unlearned skills get the level frame at 30% opacity. The window
                            // alpha is restored right after so later draws are not dimmed.
                            GUI.color = new Color(1, 1, 1, 0.3f);
                            GUI.DrawTexture(new Rect(10, row * 105, 100, 100), sprites[191]);
                            GUI.color = new Color(1, 1, 1, alpha);
                        }
                        // Tints the skill icon green at half alpha. White at window alpha is
                        // restored after the icon.
                        GUI.color = new Color(0, 1.5f, 0, 0.5f);
                        GUI.DrawTexture(new Rect(30, 15 + row * 105, 65, 65), sprites[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(GLOBAL_VARS.DB_SKILL_sprite[skillIndex])]);
                        GUI.color = new Color(1, 1, 1, alpha);
                        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(120, row * 105 + 5, 414, 35), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='18'><color='#00FFFFff'>", GLOBAL_VARS.DB_SKILL_name[skillIndex]), "</color></size>")}, typeof(MonoBehaviour));
                        // The bonus shown is the per-level bonus times the current level. A bonus
                        // of 2.5 at level 4 reads "+10%", and an unlearned skill shows +0%.
                        UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(GUI), "Label", new object[]{new Rect(120, row * 105 + 40, 414, 25), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "<size='12'>", GLOBAL_VARS.DB_SKILL_type[skillIndex]), " / +"), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseFloat", new object[]{GLOBAL_VARS.DB_SKILL_bonus[skillIndex]}, typeof(MonoBehaviour)), UnityScript.Lang.UnityBuiltins.parseFloat(skillLevels[skillIndex]))), "% </size>")}, typeof(MonoBehaviour));
                        GUI.Label(new Rect(120, (row * 105 + 56), 414, 45), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<color='#66FF99ff'><size='16'>", price.ToString("C0")), "</size></color>"));
                        GUI.color = new Color(1, 1, 1, alpha);
                        // BUY appears only at level 0 and TRAIN only at levels 1 to 99, so the two
                        // buttons never share the same rect at once. Buying needs enough credits
                        // and sets the level to 1 without spending a skill point.
                        if (!(GLOBAL_VARS.PLAYER_credits < price) && UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]) == 0 && Boo.Lang.Runtime.RuntimeServices.ToBool((object)(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", GLOBAL_VARS.PLAYER_level, GLOBAL_VARS.DB_SKILL_lvlreq[skillIndex]))) && GUI.Button(new Rect(424, row * 105 + 4, 100, 40), "<color='#66FF99ff'>BUY</color>"))
                        {
                            if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
                            GLOBAL_VARS.PLAYER_credits -= price;
                            skillLevels[skillIndex] = "1";
                            skillsChanged = true;
                        }
                        // Training also needs at least one unused skill point and costs one.
                        // Because of the < 100 check, a skill can reach level 100 at most.
                        if (UnityScript.Lang.UnityBuiltins.parseInt(GLOBAL_VARS.PLAYER_skill_points) > 0 && !(GLOBAL_VARS.PLAYER_credits < price) && UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]) > 0 && UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]) < 100 && GUI.Button(new Rect(424, row * 105 + 4, 100, 40), Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<color='#66FF99ff'><size='12'>+TRAIN LVL\n", price.ToString("C0")), "</size></color>")))
                        {
                            if (GLOBAL_MUSIC.sound_fx_state) beep_click_sound.Play();
                            GLOBAL_VARS.PLAYER_credits -= price;
                            GLOBAL_VARS.PLAYER_skill_points--;
                            newLevel = UnityScript.Lang.UnityBuiltins.parseInt(skillLevels[skillIndex]);
                            newLevel++;
                            skillLevels[skillIndex] = newLevel.ToString();
                            skillsChanged = true;
                        }
                        tooltipKey = skillIndex.ToString();
                        // An invisible full-row button carries the skill index as its tooltip.
                        // GUI.tooltip then holds that index while the row is hovered.
                        GUI.color = new Color(1, 1, 1, 0);
                        if (GUI.Button(new Rect(10, row * 105, 520, 105), new GUIContent("", tooltipKey)))
                        {
                        }
                        GUI.color = new Color(1, 1, 1, alpha);
                        // Runs right after a purchase in this row, so the change is saved before
                        // later rows are drawn. Resetting the flag stops later rows from
                        // rebuilding the string again.
                        if (skillsChanged)
                        {
                            skillString = string.Empty;
                            // Rejoins entries 0 through 39 with '-', the same separator Split
                            // used, so the array is written back in the format it was read from.
                            for (j = 0; j < 40; j++)
                            {
                                if (j > 0) skillString = Boo.Lang.Runtime.RuntimeServices.op_Addition(skillString, "-");
                                skillString = Boo.Lang.Runtime.RuntimeServices.op_Addition(skillString, skillLevels[j].ToString());
                            }
                            GLOBAL_VARS.PLAYER_skills = skillString;
                            skillsChanged = false;
                            GLOBAL_VARS.updateShipStats();
                        }
                    }
                }
            }
            // Stores the last row index for the next call's scroll content height.
            scrollbar_length = row;
            GUI.EndScrollView();
        }
        // Called after the scroll view ends, so the hovered skill index from any row is passed to
        // skillToolTip.
        if (!string.IsNullOrEmpty(GUI.tooltip)) skillToolTip(GUI.tooltip);
    }
}
