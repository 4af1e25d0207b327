/*
 * Runs a stage-driven tutorial from four parallel tables, indexed by the stage in
 * GLOBAL_VARS.PLAYER_plot, that hold each dialogue's title, text, next stage and gate group.
 * Update checks game state each frame and, when the current stage's condition holds, writes a gate
 * group to GLOBAL_VARS.PLAYER_plot_if, raises popbox_state and refreshes the objective text. OnGUI
 * shows the box only while the tutorial is on and the stage's gate group equals PLAYER_plot_if.
 * popBox types the text out and moves PLAYER_plot on when clicked. Main must fill the tables
 * before OnGUI indexes them.
 */
using UnityEngine;

[System.Serializable] 

public class GLOBAL_PLOT : MonoBehaviour {
/// <summary>
/// popbox_state is static, so every instance shares one flag. Update sets it true to open the box,
/// and OnGUI sets it false whenever the show conditions fail.
/// </summary>
[System.NonSerialized]
public static bool popbox_state = true; 

// PLOTBOX DATA
public UnityScript.Lang.Array DB_PLOT_name = new UnityScript.Lang.Array();
/// <summary>
/// Dialogue body per stage. popBox reveals it one character per call, so a long entry takes many
/// GUI passes to finish.
/// </summary>
public UnityScript.Lang.Array DB_PLOT_text = new UnityScript.Lang.Array();
/// <summary>
/// Stage that a click on the box or the Continue button jumps to. Chaining these links each
/// dialogue to the next; for example, stage 17 leads to 18.
/// </summary>
public UnityScript.Lang.Array DB_PLOT_btn_go = new UnityScript.Lang.Array();
/// <summary>
/// Gate group per stage. An entry is shown only while GLOBAL_VARS.PLAYER_plot_if holds the same
/// number, so moving to a stage whose group differs hides the box until Update assigns that group.
/// </summary>
public UnityScript.Lang.Array DB_PLOT_if = new UnityScript.Lang.Array();

public GUISkin customSkin;
public Texture2D pop_box_0;
public Texture2D face_0;
public Texture2D close_btn;

/// <summary>
/// The popbox_name, popbox_text and popbox_btn_go fields are copies of the current stage's table
/// entries, refreshed by OnGUI on each pass before popBox reads them.
/// </summary>
public string popbox_name;
public string popbox_text;
public int popbox_btn_go;
public string popbox_text_display;
/// <summary>
/// Count of characters revealed so far. It is reset to 0 whenever the stage changes, so the next
/// text starts typing from its first character.
/// </summary>
public int popbox_text_position;
/// <summary>
/// Screen size cached in Update. popBox centres its rectangles on half of screen_width.
/// </summary>
public float screen_width;
public float screen_height;

/// <summary>
/// Start does nothing; the tables are filled in Main.
/// </summary>
public void Start(){
}

/// <summary>
/// Each branch pairs a stage with a game condition. When one matches, it sets PLAYER_plot_if to the
/// gate group of that stage's entry, which lets OnGUI show it. Example: the player clicks on from
/// stage 17 to stage 18, whose group is 1. The box then hides because PLAYER_plot_if is still 0,
/// until the ship docks and the stage-18 branch sets it to 1. The checks run in order, so a later
/// objective assignment in the same frame wins.
/// </summary>
public void Update(){

// Read every frame, so popBox, which runs in OnGUI, uses the current size even after the window is
// resized.
screen_width = Screen.width;
screen_height = Screen.height;

// Stage 1 reopens the box on every frame while undocked, so it stays visible until the player
// clicks on.
if( GLOBAL_VARS.PLAYER_plot==1 && GLOBAL_VARS.SHIP_docked==false ){
GLOBAL_VARS.PLAYER_plot_if=0;
popbox_state=true;
GLOBAL_VARS.PLAYER_plot_objective = "A) Learn the Basic Controls.\nB) Right Click + Drag = Rotate Camera.\nC) Mouse wheel = Zoom In / Out.\nD) DOCK with ASTROX STATION.";
}
// Stage 18 opens on docking. If the player reaches it while already docked, it shows on the next
// frame.
if( GLOBAL_VARS.PLAYER_plot==18 && GLOBAL_VARS.SHIP_docked==true ){
GLOBAL_VARS.PLAYER_plot_if=1;
popbox_state=true;
GLOBAL_VARS.PLAYER_plot_objective = "A) Purchase some UPGRADES.\nB) Install UPGRADES at GARAGE.\nC) UNDOCK from the station.";
}
// Stage 23 opens once the ship is undocked again.
if( GLOBAL_VARS.PLAYER_plot==23 && GLOBAL_VARS.SHIP_docked==false ){
GLOBAL_VARS.PLAYER_plot_if=2;
popbox_state=true;
GLOBAL_VARS.PLAYER_plot_objective = "A) Select ADAMYTE ASTEROID.\nB) Activate BASIC MINER lasers.\nC) Mine ADAMYTE ASTEROID.\nD) Return to ASTROX STATION.";
}
// checkCargo with "Asteroid" must return non-zero, so docking with nothing from it keeps stage 31
// hidden.
if( GLOBAL_VARS.PLAYER_plot==31 && GLOBAL_VARS.SHIP_docked==true && GLOBAL_VARS.checkCargo(0,"Asteroid")!=0 ){
GLOBAL_VARS.PLAYER_plot_if=3;
popbox_state=true;
GLOBAL_VARS.PLAYER_plot_objective = "A) Sell ADAMYTE ORE at Refinery.\nB) Install SMALL LASER.\nC) UNDOCK from station.";
}
// Stage 34 waits, while undocked, for isInstalledActiveModule(24) to return true. Entry 33 tells
// the player to install the small laser.
if( GLOBAL_VARS.PLAYER_plot==34 && GLOBAL_VARS.SHIP_docked==false && GLOBAL_VARS.isInstalledActiveModule(24)){
GLOBAL_VARS.PLAYER_plot_if=4;
popbox_state=true;
GLOBAL_VARS.PLAYER_plot_objective = "A) LIST PIRATES on TARGETING box.\nB) Select each PIRATE.\nC) Destroy all PIRATES.\nD) Destroy OFFICER and escorts.";
}
// Stage 41 needs at least one officer destroyed and no pirates left on the map. No objective text
// is set here, so the previous one stays.
if( GLOBAL_VARS.PLAYER_plot==41 && GLOBAL_VARS.SHIP_docked==false && GLOBAL_VARS.STATS_Highest_boss_commander_destroyed>=1 && GLOBAL_VARS.GAME_pirates_on_map<=0){
GLOBAL_VARS.PLAYER_plot_if=5;
popbox_state=true;
}
// Stages 44, 47, 50 and 53 each rewrite the objective every frame with a live counter, then open
// the box once the counter reaches its target. Example: with 2 rocks mined the text reads
// "Progress (2 of 3)"; at 3 the group becomes 6 and entry 44 appears.
if( GLOBAL_VARS.PLAYER_plot==44 ){
GLOBAL_VARS.PLAYER_plot_objective = "A) Mine any 3 Asteroids. \nProgress (" + GLOBAL_VARS.STATS_Total_rocks_mined + " of 3)";
}
if( GLOBAL_VARS.PLAYER_plot==44 && GLOBAL_VARS.STATS_Total_rocks_mined>=3 ){
GLOBAL_VARS.PLAYER_plot_if=6;
popbox_state=true;
}
if( GLOBAL_VARS.PLAYER_plot==47 ){
GLOBAL_VARS.PLAYER_plot_objective = "A) Kill 25 Pirates. \nProgress (" + GLOBAL_VARS.STATS_Total_pirates_killed + " of 25)";
}
if( GLOBAL_VARS.PLAYER_plot==47 && GLOBAL_VARS.STATS_Total_pirates_killed>=25 ){
GLOBAL_VARS.PLAYER_plot_if=7;
popbox_state=true;
}

if( GLOBAL_VARS.PLAYER_plot==50  ){
GLOBAL_VARS.PLAYER_plot_objective = "A) Upgrade your ship for combat.\nB) Clear 3 SECTORS of pirates.\nProgress (" + GLOBAL_VARS.STATS_Highest_boss_commander_destroyed + " of 3 Officers Cleared)";
}
if( GLOBAL_VARS.PLAYER_plot==50 && GLOBAL_VARS.STATS_Highest_boss_commander_destroyed>=3 ){
GLOBAL_VARS.PLAYER_plot_if=8;
popbox_state=true;
}

// "C2" formats the credits total as currency with two decimals, using the current culture.
if( GLOBAL_VARS.PLAYER_plot==53 ){
GLOBAL_VARS.PLAYER_plot_objective = "A) Earn 50,000 Credits \nProgress (" + GLOBAL_VARS.STATS_Total_credits_earned.ToString("C2") + " of 50,000)";
}
if( GLOBAL_VARS.PLAYER_plot==53 && GLOBAL_VARS.STATS_Total_credits_earned>=50000 ){
GLOBAL_VARS.PLAYER_plot_if=9;
popbox_state=true;
}

// Runs after the stage-53 branch, so once group 9 is set it overwrites that objective every frame
// with the galaxy's win goal. If genopt_game_win is neither "Destroy" nor "Earn", the stage-53
// text remains.
if (GLOBAL_VARS.PLAYER_plot_if==9) {
// Progress counts destroyed officers against the generated number of systems.
if (GENERATOR.genopt_game_win=="Destroy") {GLOBAL_VARS.PLAYER_plot_objective = "A) Clear all " + GENERATOR.number_of_systems + " Sectors.\nProgress (" + GLOBAL_VARS.STATS_Highest_boss_commander_destroyed + " of " + GENERATOR.number_of_systems + ")";}
if (GENERATOR.genopt_game_win=="Earn") {GLOBAL_VARS.PLAYER_plot_objective = "A) Earn " + GENERATOR.genopt_game_win_a + " " + GENERATOR.genopt_game_win_b + ".";}
}

}


/// <summary>
/// Runs once per GUI event, which Unity can send several times a frame, so the reveal speed in
/// popBox follows the GUI event rate rather than frame time.
/// </summary>
public void OnGUI(){

GUI.skin = customSkin; 	

// Four conditions must hold: a non-negative stage, the tutorial enabled, popbox_state raised, and
// the stage's gate group equal to PLAYER_plot_if. object.Equals compares the boxed values, so a
// group stored as a different numeric type would never match. If any condition fails, popbox_state
// drops to false and only Update raises it again.
if (GLOBAL_VARS.PLAYER_plot>=0 && GLOBAL_VARS.PLAYER_tutorial==true && popbox_state==true && object.Equals(GLOBAL_VARS.PLAYER_plot_if, DB_PLOT_if[GLOBAL_VARS.PLAYER_plot])) {
// The casts need each table slot for the stage to hold a string or an int. Main fills slots 1 to
// 54.
popbox_name = (string)DB_PLOT_name[GLOBAL_VARS.PLAYER_plot];
popbox_text = (string)DB_PLOT_text[GLOBAL_VARS.PLAYER_plot];
popbox_btn_go = (int)DB_PLOT_btn_go[GLOBAL_VARS.PLAYER_plot];

// popBox reads popbox_name, popbox_text and popbox_btn_go, so they must be set just before it
// runs.
popBox();
} else { popbox_state=false; }

// Silences the typing sound once the box is hidden, since popBox stops it only when a text
// finishes.
if (GLOBAL_GUI.txtreadout_sound!=null && GLOBAL_GUI.txtreadout_sound.isPlaying && popbox_state==false && GLOBAL_MUSIC.sound_fx_state==true) { GLOBAL_GUI.txtreadout_sound.Stop();  }


}

/// <summary>
/// Draws the box and handles its three inputs. The close button ends the tutorial, a click anywhere
/// on the box jumps to the next stage, and the Continue button does the same once the text is fully
/// shown.
/// </summary>
public void popBox(){
bool endtext = false;

// The box and portrait are laid out around the screen centre. For a 1280-pixel width the box
// starts at x 405 and spans 483 pixels, with the close button at x 856.
GUI.DrawTexture (new Rect (screen_width/2-235, 0, 483, 180), pop_box_0);
GUI.DrawTexture (new Rect (screen_width/2-215, 42, 80,100), face_0);
// Closing sets PLAYER_tutorial to false, which makes OnGUI hide the box on every later pass until
// something sets the flag back.
if (GUI.Button(new Rect( screen_width/2+216 ,2, 25, 24), close_btn)) { GLOBAL_VARS.PLAYER_tutorial = false;popbox_state = false;if (GLOBAL_MUSIC.sound_fx_state==true) { GLOBAL_GUI.beep_click_sound.Play(); } }
// Reveals one more character per call and stops at Length-1. For a 120-character text the position
// halts at 119, so Substring shows the first 119 characters.
if (popbox_text_position<popbox_text.Length-1) { popbox_text_position++; }
if (endtext==true) { popbox_text_position=popbox_text.Length; }
// Substring(0, position) gives the visible prefix; at position 0 it is empty.
popbox_text_display = popbox_text.Substring(0,popbox_text_position);
// The title uses Unity rich-text tags for size, bold and colour, and is shown upper-cased.
GUI.Label(new Rect(  screen_width/2-215, 3, 450,140) , "<size='14'><b><color='#00FFFFff'>"+ popbox_name.ToUpper() +"</color></b></size>");
GUI.Label(new Rect(  screen_width/2-110, 40, 322,150) , "<size='13'><color='#FFFFFFff'>"+ popbox_text_display +"</color></size>");

// Alpha 0 makes the next button invisible, so it acts as a click target over the whole box without
// hiding the box art.
GUI.color = new Color (1f, 1f, 1f, 0f);
// A click anywhere on the box moves PLAYER_plot to popbox_btn_go at once, even while text is still
// typing.
if (GUI.Button(new Rect( screen_width/2-235,0 ,483, 180), "")) { 
endtext=true;
// Resetting the position here makes the next stage's text type out from its start.
GLOBAL_VARS.PLAYER_plot = popbox_btn_go;popbox_text_position = 0;
if (GLOBAL_MUSIC.sound_fx_state==true) { GLOBAL_GUI.beep_click_sound.Play(); }
}

// Restores full opacity so the Continue button and any GUI drawn later are visible.
GUI.color = new Color (1f, 1f, 1f, 1f);

// Uses the same Length-1 bound as the reveal step, so this branch is reached exactly when typing
// has stopped.
if (popbox_text_position >= popbox_text.Length-1) { 
GLOBAL_GUI.txtreadout_sound.Stop();
// Continue appears only for a positive next stage. Every entry filled in Main has one.
if (popbox_btn_go>0 && GUI.Button(new Rect(  screen_width/2+90, 145, 150,30) , "Continue")) { GLOBAL_VARS.PLAYER_plot = popbox_btn_go; popbox_text_position = 0; 
if (GLOBAL_MUSIC.sound_fx_state==true) { GLOBAL_GUI.beep_click_sound.Play(); } 
} 

} else {
// While characters remain, the typing sound restarts whenever it is not playing, so it loops for
// the length of the reveal when sound effects are on.
if (!GLOBAL_GUI.txtreadout_sound.isPlaying && popbox_state==true && GLOBAL_MUSIC.sound_fx_state==true){ 
GLOBAL_GUI.txtreadout_sound.Play();
} 
}

}


/// <summary>
/// Fills the tables slot by slot. Slot 0 is never set, so the story starts at stage 1. Entries that
/// share a gate group form one run of boxes, shown back to back after the same trigger.
/// </summary>
public void Main(){
DB_PLOT_name[1] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[1] = "Welcome to Astrox, the most hostile mining prison in the galaxy. I don't even want to know what you did to catch a sentence like this... I suspect it wasn't much, the Corporate Feds are low on profits. ";
// Each block sets the title, text, next stage and gate group for one stage. Blocks 1 to 17 use
// group 0, which the undocked stage-1 check in Update sets.
DB_PLOT_btn_go[1] = 2;
DB_PLOT_if[1] = 0;

DB_PLOT_name[2] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[2] = "If you want to have any chance of escaping this frozen hell, you best listen carefully to my instructions. My last partner was killed at the warpgate because he was stubborn and thought he knew it all. ";
DB_PLOT_btn_go[2] = 3;
DB_PLOT_if[2] = 0;

DB_PLOT_name[3] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[3] = "These newbies are all the same, they want to get rich quick without paying their dues. Hopefully you won't fall victim to the same fate as they. ";
DB_PLOT_btn_go[3] = 4;
DB_PLOT_if[3] = 0;

DB_PLOT_name[4] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[4] = "I'm already sick and tired of training you idiots, although I must admit, your exploding ships do look like pretty fireworks... Anyway, I've got a few credits riding on you in the pool. ";
DB_PLOT_btn_go[4] = 5;
DB_PLOT_if[4] = 0;

DB_PLOT_name[5] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[5] = "If you don't want my help, just open your OPTIONS by pressing (ESC) or pressing the small GEAR icon on the bottom of your ship HUD... Unless you are a veteran, I would NOT recommend that. ";
DB_PLOT_btn_go[5] = 6;
DB_PLOT_if[5] = 0;

DB_PLOT_name[6] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[6] = "Alrighty, enough of the pleasantries. Forget everything you know about space cruisers, these hunks of junk aren't anything like the ones back home, so pay attention. ";
DB_PLOT_btn_go[6] = 7;
DB_PLOT_if[6] = 0;

DB_PLOT_name[7] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[7] = "Each mining ship has all the basic stock components you will need to get started. However, you can upgrade just about every aspect of the ship, as well as purchasing new ships. ";
DB_PLOT_btn_go[7] = 8;
DB_PLOT_if[7] = 0;

DB_PLOT_name[8] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[8] = "In the upper right corner of your screen, you have a targeting system. This can display all the objects located on the map. When a target is selected, additional info will be displayed there as well. ";
DB_PLOT_btn_go[8] = 9;
DB_PLOT_if[8] = 0;

DB_PLOT_name[9] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[9] = "At the bottom of the screen, you can see a basic ship overview. This will show you the status of your SHIELDS, HULL, CARGO , ENERGY, and FUEL, as well as the active MODULES you currently have installed. ";
DB_PLOT_btn_go[9] = 10;
DB_PLOT_if[9] = 0;

DB_PLOT_name[10] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[10] = "Active MODULES will allow your ship to do some really cool things. You can see you currently have a basic MINING LASER. This laser when activated will allow your ship to harvest dust from asteroids. ";
DB_PLOT_btn_go[10] = 11;
DB_PLOT_if[10] = 0;

DB_PLOT_name[11] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[11] = "Mining is the easiest way to make money out here, but it's not the only way. Once you get a few upgrades under your belt, you may choose to transport TRADE GOODS, or even hunt PIRATES. ";
DB_PLOT_btn_go[11] = 12;
DB_PLOT_if[11] = 0;

DB_PLOT_name[12] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[12] = "For now, just stick to mining until you can afford a ship with some meat on it's bones. It won't take you very long before the money comes rolling in, just be smart about how you spend your earnings. ";
DB_PLOT_btn_go[12] = 13;
DB_PLOT_if[12] = 0;

DB_PLOT_name[13] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[13] = "Now, before you head to the station, lets talk about the remote camera that follows your ship. you can HOLD RIGHT CLICK and move your mouse around to rotate the view. your MOUSE WHEEL will zoom in and out. ";
DB_PLOT_btn_go[13] = 14;
DB_PLOT_if[13] = 0;

DB_PLOT_name[14] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[14] = "When navigating around, CLICKING an OBJECT will take you to it, but you can always turn off your AUTO PILOT and use the WASD or ARROW keys to manually fly your ship. This can be helpful sometimes in combat. ";
DB_PLOT_btn_go[14] = 15;
DB_PLOT_if[14] = 0;

DB_PLOT_name[15] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[15] = "Go ahead and CLICK on the station on the screen. This will bring your ship into DOCKING range. Once in range, you will notice a button appears underneath the STATION targeting box. ";
DB_PLOT_btn_go[15] = 16;
DB_PLOT_if[15] = 0;

DB_PLOT_name[16] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[16] = "You may need to rotate your camera a bit to see it. You can do this by holding (RIGHT CLICK) and (DRAGGING) the mouse, or (? Key). I know there is lots to see out here, but first things first. ";
DB_PLOT_btn_go[16] = 17;
DB_PLOT_if[16] = 0;

DB_PLOT_name[17] = "Orientation Officer - Welcome to Astrox";
DB_PLOT_text[17] = "DOCK your ship now, I'll see you on the inside. From there, I will help you spend some of your start up cash to purchase a few simple upgrades. Don't fool around out here, it's dangerous without upgrades. ";
DB_PLOT_btn_go[17] = 18;
DB_PLOT_if[17] = 0;


// Stages 18 to 22 need group 1, which is set when the player docks at stage 18.
DB_PLOT_name[18] = "Orientation Officer - Station Overview";
DB_PLOT_text[18] = "Okay, lets take a look at the services these stations have to offer. Most options are self explanatory, but for now, lets take a look at the market. ";
DB_PLOT_btn_go[18] = 19;
DB_PLOT_if[18] = 1;

DB_PLOT_name[19] = "Orientation Officer - Station Overview";
DB_PLOT_text[19] = "Open the MARKET window and take a moment to look at what is available. Your first purchase should be a second MINING laser. After that, I would suggest a CARGO upgrade and an ENERGY core. ";
DB_PLOT_btn_go[19] = 20;
DB_PLOT_if[19] = 1;

DB_PLOT_name[20] = "Orientation Officer - Station Overview";
DB_PLOT_text[20] = "Once you have a few small upgrades purchased, open the GARAGE window and INSTALL / UNINSTALL your MODULES by clicking them. MOUSE OVER the icons to view additional info about each MODULE you have. ";
DB_PLOT_btn_go[20] = 21;
DB_PLOT_if[20] = 1;

DB_PLOT_name[21] = "Orientation Officer - Station Overview";
DB_PLOT_text[21] = "Once you have your MODULES installed, take note that the GARAGE will also provide you the means to REFUEL and REPAIR your ship. You don't want to run out of FUEL out there, pirates will eat you alive! ";
DB_PLOT_btn_go[21] = 22;
DB_PLOT_if[21] = 1;

DB_PLOT_name[22] = "Orientation Officer - Station Overview";
DB_PLOT_text[22] = "Take a moment to explore the station services a bit. When you are ready to MINE your first ASTEROID, click the UNDOCK button, I will meet you on the outside of the station. ";
DB_PLOT_btn_go[22] = 23;
DB_PLOT_if[22] = 1;


// Stages 23 to 30 need group 2, which is set once the ship is undocked at stage 23.
DB_PLOT_name[23] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[23] = "Alright... so far, so good. I'm glad to see you are paying attention here. Most newbies are cocky and try to figure this shit out on their own. Needless to say, we have a place for them... it's called a graveyard. ";
DB_PLOT_btn_go[23] = 24;
DB_PLOT_if[23] = 2;

DB_PLOT_name[24] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[24] = "Try to avoid being detected by PIRATES when mining. They have really crappy sensors and will only engage you if you get too close to them. They mostly hang out at the WARPGATES and try to jump unsuspecting pilots. ";
DB_PLOT_btn_go[24] = 25;
DB_PLOT_if[24] = 2;

DB_PLOT_name[25] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[25] = "Your best bet is to ZOOM OUT a little (MOUSE WHEEL), and find an ASTEROID that isn't too far from the STATION, and not near any PIRATES. Rotate the camera around first. (RIGHT CLICK + DRAG) or (? Key) ";
DB_PLOT_btn_go[25] = 26;
DB_PLOT_if[25] = 2;

DB_PLOT_name[26] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[26] = "Go ahead and SELECT an (ADAMYTE) ASTEROID if you haven't already... Your ship will automatically fly and stop within range of any object you select, provided you didn't toggle your AUTOPILOT. ";
DB_PLOT_btn_go[26] = 27;
DB_PLOT_if[26] = 2;

DB_PLOT_name[27] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[27] = "Now, to activate an ACTIVE MODULE, just click on it's icon down there in your MODULE DISPLAY. Go ahead and fire up your BASIC MINERS. This will start the process of harvesting the ASTEROID. ";
DB_PLOT_btn_go[27] = 28;
DB_PLOT_if[27] = 2;

DB_PLOT_name[28] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[28] = "While the ASTEROID is being harvested, take note of the ENERGY being drained. When your ENERGY is depleted, you will need to allow it to recharge before the laser can fire again. ";
DB_PLOT_btn_go[28] = 29;
DB_PLOT_if[28] = 2;

DB_PLOT_name[29] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[29] = "Once your CARGO hold is full, your mining laser will automatically deactivate. That's when it's time to head back to a STATION and sell your ORE at the REFINERY. ";
DB_PLOT_btn_go[29] = 30;
DB_PLOT_if[29] = 2;

DB_PLOT_name[30] = "Orientation Officer - Mining Tutorial";
DB_PLOT_text[30] = "When ready, SELECT the ASTROX STATION to dock with so we can sell that ORE. Some STATIONS buy ORE at higher prices, so it's not a bad idea to price shop alittle. ";
DB_PLOT_btn_go[30] = 31;
DB_PLOT_if[30] = 2;


// Stages 31 to 33 need group 3, so they wait for a dock with a non-zero checkCargo result.
DB_PLOT_name[31] = "Orientation Officer - Refinery Overview";
DB_PLOT_text[31] = "It's time to get paid! Open the REFINERY and SELL the ORE you have collected. You will notice that each station has a PRICE MODIFIER, this is important when buying and selling stuff. ";
DB_PLOT_btn_go[31] = 32;
DB_PLOT_if[31] = 3;

DB_PLOT_name[32] = "Orientation Officer - Refinery Overview";
DB_PLOT_text[32] = "You can SELL unwanted cargo items as SCRAP at the REFINERY as well, although it is always best to sell these items at the MARKET for a higher price, provided the station is buying it. ";
DB_PLOT_btn_go[32] = 33;
DB_PLOT_if[32] = 3;


DB_PLOT_name[33] = "Orientation Officer - Refinery Overview";
DB_PLOT_text[33] = "For now, make a few more MINING runs and collect enough CREDITS to buy yourself a few ship upgrades. Once you are ready, Install your SMALL LASER and I will help you wax a few PIRATE RECONS. ";
DB_PLOT_btn_go[33] = 34;
DB_PLOT_if[33] = 3;


// Stages 34 to 40 use group 4, gated on the module check in Update.
DB_PLOT_name[34] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[34] = "Great job! It looks like you are ready to pop that combat cherry of yours... don't worry though, PIRATE RECONS are more of an annoyance than anything. ";
DB_PLOT_btn_go[34] = 35;
DB_PLOT_if[34] = 4;

DB_PLOT_name[35] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[35] = "You can manually zoom out and select a PIRATE RECON to engage, but this time, lets use your TARGETING SYSTEM. CLICK the small 'LIST PIRATES' icon (TRIANGLE ship Button) under the TARGETING BOX. ";
DB_PLOT_btn_go[35] = 36;
DB_PLOT_if[35] = 4;

DB_PLOT_name[36] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[36] = "This displays a list of all the PIRATES in this system. Now, find the closest one and CLICK on it from the list. Again, with AUTOPILOT on, this will bring your ship within range of the PIRATE RECON. ";
DB_PLOT_btn_go[36] = 37;
DB_PLOT_if[36] = 4;

DB_PLOT_name[37] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[37] = "Before you get into range, fire up that SMALL LASER. This will help you get off an early shot before the RECON has time to bring its guns to bare on you. Always have your weapons ready to go! ";
DB_PLOT_btn_go[37] = 38;
DB_PLOT_if[37] = 4;

DB_PLOT_name[38] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[38] = "PIRATE RECONS are weak, and not really designed for heavy combat. Just a few shots from your SMALL LASER should pop him. They are a bit fast though, so you may need to switch off your AUTOPILOT. ";
DB_PLOT_btn_go[38] = 39;
DB_PLOT_if[38] = 4;

DB_PLOT_name[39] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[39] = "You shouldn't have any problem clearing the map of these PIRATE RECONS, however... Pirate OFFICERS warp in with escorts when they don't receive any transmissions from their squad. Be prepared for a fight! ";
DB_PLOT_btn_go[39] = 40;
DB_PLOT_if[39] = 4;

DB_PLOT_name[40] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[40] = "The upside is those OFFICERS have some pretty decent equipment... sometimes you find something special in the wreckage. Just don't forget about me when you're rich! ";
DB_PLOT_btn_go[40] = 41;
DB_PLOT_if[40] = 4;

// Stage 41 switches to group 5, which is set only after an officer kill with the map cleared of
// pirates.
DB_PLOT_name[41] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[41] = "Well I'll be Damned!... You handled that like a pro! Something tells me you've been target practicing on those wamp-rats back home. The Pirates won't stay gone unless you wipe out the Officer of this sector. ";
DB_PLOT_btn_go[41] = 42;
DB_PLOT_if[41] = 5;

DB_PLOT_name[42] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[42] = "If your warp out of this sector without waxing the OFFICER, you can bet those pirates will come swarming back in. Officers can drop special items too, so that always helps compensate you for the effort. ";
DB_PLOT_btn_go[42] = 43;
DB_PLOT_if[42] = 5;

DB_PLOT_name[43] = "Orientation Officer - Combat Tutorial";
DB_PLOT_text[43] = "Anyway, Lets see how fast you can mine 3 rocks. Just make the appropriate upgrades and it shouldn't be that difficult. ";
DB_PLOT_btn_go[43] = 44;
DB_PLOT_if[43] = 5;


// Stages 44, 45 and 46 all use group 6, so once the rock target is reached they play straight
// through.
DB_PLOT_name[44] = "Orientation Officer - Resourcing Operation";
DB_PLOT_text[44] = "Wow! You racking up those credits! Hopefully you took some time to learn how to use the targeting system for mining. Try BANDBOX targeting, then SHIFT+CLICK to add or remove items from the list. ";
DB_PLOT_btn_go[44] = 45;
DB_PLOT_if[44] = 6;

DB_PLOT_name[45] = "Orientation Officer - It's hunting time!";
DB_PLOT_text[45] = "Looks like you have earned enough credits to buy yourself something nice for the dance. Let's see you take down 25 pirates in the next system. Leave the OFFICER alive, and he will warp in plenty of reinforcements. ";
DB_PLOT_btn_go[45] = 46;
DB_PLOT_if[45] = 6;

DB_PLOT_name[46] = "Orientation Officer - It's hunting time!";
DB_PLOT_text[46] = "You can make a living from hunting pirates. The Corporate feds pay a pretty nice bounty for killing those pirate scum. Kill 25 Pirates, and I will check back in on you. Good luck. ";
DB_PLOT_btn_go[46] = 47;
DB_PLOT_if[46] = 6;


// Stages 47 to 49 share group 7, opened when 25 pirate kills are reached.
DB_PLOT_name[47] = "Orientation Officer - Nice work!";
DB_PLOT_text[47] = "Okay, looks like you have got the hang of combat. Earn some credits by mining and hunting pirates. Upgrade your ship and attempt to clear 3 sectors, one by one. ";
DB_PLOT_btn_go[47] = 48;
DB_PLOT_if[47] = 7;



DB_PLOT_name[48] = "Orientation Officer - Clear 3 sectors";
DB_PLOT_text[48] = "To clear a sector, just eliminate all pirates from the map. When the Officer arrives, destroy his ship and any remaining pirate escorts. The map text will turn green once a sector is clear. ";
DB_PLOT_btn_go[48] = 49;
DB_PLOT_if[48] = 7;

DB_PLOT_name[49] = "Orientation Officer - Clear 3 sectors";
DB_PLOT_text[49] = "You must clear each sector from the lowest, to the highest level, in order. Officers will not respond if you attempt to skip a sector. Once maps 0 through 2 are clear, I'll pop back in. ";
DB_PLOT_btn_go[49] = 50;
DB_PLOT_if[49] = 7;


// Stages 50 to 52 need group 8, opened at 3 destroyed officers.
DB_PLOT_name[50] = "Orientation Officer - Perfect!";
DB_PLOT_text[50] = "Now that you have cleared out 3 sectors, It is time to focus on your escape plan. If you want any chance of success, it would be wise to spend some time stacking up some credits. ";
DB_PLOT_btn_go[50] = 51;
DB_PLOT_if[50] = 8;




DB_PLOT_name[51] = "Orientation Officer - Earn your keep.";
DB_PLOT_text[51] = "How long do you think it will take for you to earn 50,000 credits? At the rate you are going, I don't suspect it will take very long. Just keep mining and hunting, and always remember... ";
DB_PLOT_btn_go[51] = 52;
DB_PLOT_if[51] = 8;

DB_PLOT_name[52] = "Orientation Officer - Earn your keep.";
DB_PLOT_text[52] = "Keep an eye out for high paying jobs, and always check the stations for better prices when buy and selling goods and ore. Remember these simple tips and you will survive Astrox! ";
DB_PLOT_btn_go[52] = 53;
DB_PLOT_if[52] = 8;


// Stage 53 needs group 9, opened once 50,000 credits have been earned.
DB_PLOT_name[53] = "Orientation Officer - Good Luck!";
DB_PLOT_text[53] = "Complete your main Objectives to win the game. You've done quite well this time around, consider trying a customized galaxy next time. Something a bit more challenging perhaps. ";
DB_PLOT_btn_go[53] = 54;
DB_PLOT_if[53] = 9;

// Stage 54 needs group 10, which Update in this class never assigns, and its next stage points
// back to 53.
DB_PLOT_name[54] = "Orientation Officer - Good Luck!";
DB_PLOT_text[54] = "What?";
DB_PLOT_btn_go[54] = 53;
DB_PLOT_if[54] = 10;

}
}
