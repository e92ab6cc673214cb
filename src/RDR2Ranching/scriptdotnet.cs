/*
 * Runs a tick-driven ranching and crop-planting mod in which one integer, ma, holds the current
 * state, and OnTick runs the matching case on each tick. State 0 spawns world props, money boxes
 * and job-offer blips once. State 1 watches the offer points and fills the chosen job's positions
 * before moving to 100, which resets the per-job flags and picks a chore loop (101 to 104) by
 * jobtype. The chore helpers take a progress value and return the updated one for the caller to
 * store back; they share the wmode bucket flag and the wcount tally, and they pay out through
 * paybox or timedpaybox. States 2 to 8 drive a plot planting menu that writes each plot's progress
 * to an INI file, which state 0 reads back when the scene is built.
 */
using RDR2;
using RDR2.Math;
using RDR2.Native;
using RDR2.UI;
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.Media;
using RDR2RanchingV2;

namespace RDR2Ranching
{
    public class RDR2Ranching : RDR2.Script
    {
        private bool deathactive = true;
        /// <summary>
        /// Always holds the most recent blip made by spawnblip, whatever its kind. States 6 to 8
        /// delete the current objective marker through it, so any other spawnblip call in between
        /// would change which blip gets deleted.
        /// </summary>
        private Blip loot1blip = null;
        private Blip loot2blip = null;
        private Prop chestprop1;
        private Ped odrisped;
        private int dai = 0;
        private bool oncea;
        private Blip obectiveblip = null;
        private PointF fas = new PointF(61.59945f, 79.10033f);
        private int thescen = 0;
        private int omdai = 0;




        private bool mainactive = true;
        private int holdcheck = 0;
        private bool m8t = true;
        private int dasda = 0;
        private bool sprintb = false;
        private bool doubletapped = false;
        private int waitresetdoubletap = 0;
        private bool lastusepos = false;

        /// <summary>
        /// Plot progress store, read and written under the section "Big Valley Cabin" with the keys
        /// "Plot N Type" and "Plot N Stage", where N is 1 to 3.
        /// </summary>
        IniFile2 MyIni = new IniFile2("scripts\\RDR2Ranching.ini");

        /// <summary>
        /// Menu text rows. draws rebuilds Text1 to Text3 on each call and state 4 rebuilds Text4 to
        /// Text7 on each tick, so no row keeps its text between frames.
        /// </summary>
        private RDR2.UI.TextElement Text1;
        private RDR2.UI.TextElement Text2;
        private RDR2.UI.TextElement Text3;
        private RDR2.UI.TextElement Text4;
        private RDR2.UI.TextElement Text5;
        private RDR2.UI.TextElement Text6;
        private RDR2.UI.TextElement Text7;
        private RDR2.UI.TextElement Text8;
        private RDR2.UI.TextElement Text9;
        /// <summary>
        /// Menu background. It is made when state 3 opens the menu and drawn by draws, so it is
        /// null until then and draws must not run before state 3.
        /// </summary>
        private RDR2.UI.Sprite boxprite = null;
        /// <summary>
        /// Background box for helpmessage, created once in state 0.
        /// </summary>
        private RDR2.UI.Sprite boxpritemicro = null;
        /// <summary>
        /// Row highlight, replaced by a new sprite on every drawsel call.
        /// </summary>
        private RDR2.UI.Sprite boxpritesel = null;
        private Blip tblip;
        private float pointx = 20f;
        private float pointy = 20f;
        private int menus = -21;
        private int mai = -1310;
        private PointF pointf = new PointF(80.85066f, 85.50087f);
        private System.Drawing.SizeF sizef = new System.Drawing.SizeF(290f, 75f);


        private RDR2.Math.Vector3 spawnsetuppos;
        private string setscenario;
        private float plposx;
        private float plposy;
        private float plposz;
        private float plheading;
        private float hposx;
        private float hposy;
        private float hposz;
        private float hheading;
        private int poutfit;
        private int possetint = -645611;
        /// <summary>
        /// Game time at which jump was pressed at a plot; state 3 measures the 3000 ms hold from
        /// it.
        /// </summary>
        private int timerb;
        private Ped badped = null;
        private Ped goodped = null;
        private int efirstdeathindex;
        private bool spawnhogtiedsetup = false;
        private Ped temped = null;
        private string spawnmodelhash = "cs_mp_bonnie";
        private int spawnsgood;
        /// <summary>
        /// Highlighted crop row in the plant menu, kept between 0 and 2 by state 4 and reset to 0
        /// when the menu opens or a crop is chosen.
        /// </summary>
        private int selsection = 0;
        private bool setupinv = false;
        private int spawnoutfit = 0;
        private uint spawnweapon = 0;
        private Ped temped2 = null;
        private int followtrigs = 0;


        private int deleteftime;
        private int deleteetime;
        private int nextparte;
        private int nextpartf;
        private bool movetoggled = false;
        private Ped otempede = null;
        private Ped otempedf = null;
        private string invibc = "false";
        private string usingpos = "false";
        private string usenewmod = "false";
        private string newmod = "false";
        private Ped oge = null;
        private int ogetime;
        private Ped oge2 = null;
        private int ogetime2;
        /// <summary>
        /// Current state of the OnTick machine. A helper that sets it only takes effect on the next
        /// tick, because OnTick's switch has already picked its case for this one.
        /// </summary>
        private int ma = 0;
        private List<Ped> pedlist = new List<Ped>();
        private List<Ped> goodlist = new List<Ped>();
        private int listlength;
        private int listlength2;
        private int rand1;
        private int rand2;
        private int ogelistcount;
        private int ogelistcount2;
        private int newtime1;
        private int newtime2;
        private Ped newtemped;
        private Ped newtemped2;
        private Ped newgooddeadtemped;
        private Ped newbaddeadtemped;
        private int deletere = -2;
        private int deleterf = -2;

        private List<Ped> ewaitinglist = new List<Ped>();
        private List<Ped> edeadlist = new List<Ped>();
        private List<Ped> fdeadlist = new List<Ped>();
        private List<Ped> fwaitinglist = new List<Ped>();

        private bool badstage = false;
        private bool goodstage = false;
        /// <summary>
        /// Law switch read on every tick. A value of 0 keeps law and disturbance crimes off and
        /// clears the wanted level each tick; 1 turns them back on once and then drops to -1; -1
        /// leaves the law alone.
        /// </summary>
        private int nolaw = -1;
        private int toaddtimegood = 0;
        private int toaddtimebad = 0;

        private bool despawnersenabled;

        private int gt = -1;
        private bool deadlistinit = false;
        private List<Ped> ogelist = new List<Ped>();
        private int bt = -1;
        private bool deadlistinit2 = false;
        private List<Ped> ogelist2 = new List<Ped>();
        private int constrem = -1;
        private int atdlibad = -1;
        private int atdli = -1;
        private int ndl = -1;
        private int ndl2 = -1;
        private List<Ped> newdeadlist2 = new List<Ped>();
        private List<Ped> newdeadlist = new List<Ped>();
        private List<Ped> enemdeadlist = new List<Ped>();
        private int genwarswitch = -1;
        private int delebad = -1;
        private int delegood = -1;
        private int lastenemyindex;
        private int lastenemyindex2;
        private Ped enem1;
        private Ped enem2;
        private Ped enem3;
        private Ped enem4;
        private Ped enem5;
        private Ped enem6;
        private Ped enem7;
        private Ped enem8;
        private Ped enem9;
        private Ped enem10;
        private Ped enem11;
        private Ped enem12;
        private Ped enem13;
        private Ped enem14;
        private Ped enem15;
        private Ped enem16;
        private Ped fre1;
        private Ped fre2;
        private Ped fre3;
        private Ped fre4;
        private Ped fre5;
        private Ped fre6;
        private Ped fre7;
        private Ped fre8;
        private Ped fre9;
        private Ped fre10;
        private Ped fre11;
        private Ped fre12;
        private Ped fre13;
        private Ped fre14;
        private Ped fre15;
        private RDR2.Math.Vector3 spawn1;
        private RDR2.Math.Vector3 spawn2;
        private RDR2.Math.Vector3 spawn3;
        private RDR2.Math.Vector3 spawn4;
        private List<Prop> lootlist = new List<Prop>();
        /// <summary>
        /// Receives every prop made through spawnproptolist in this code, including the attached
        /// fence pieces and the plant rows.
        /// </summary>
        private List<Prop> proplist = new List<Prop>();
        private List<Prop> constproplist = new List<Prop>();
        /// <summary>
        /// Blips that quitjob deletes and clears. The job-offer blips are made with addtolist
        /// false, so they stay on the map after a job ends.
        /// </summary>
        private List<Blip> bliplist = new List<Blip>();
        private List<Prop> chestlist = new List<Prop>();
        private int gametype = -1;
        private int finishtype = -1;
        private int entrytype = -1;
        private int entrysubtype = -1;
        private int maptype = -1;
        private int randomnazi = -1;
        private List<Ped> gooddeadlist = new List<Ped>();
        private bool counterstartedbad = false;
        private bool counterstartedgood = false;
        /// <summary>
        /// Position of the last prop in the list it was added to, found with IndexOf after the add.
        /// </summary>
        private int lastpropindex;
        /// <summary>
        /// Position of the last blip added to bliplist, found the same way.
        /// </summary>
        private int lastblipindex;
        private float headingemen;
        private float headingfriend;
        private string spawnww2props;
        private int spoints = -1;
        private RDR2.Math.Vector3 menutrigzone;
        private int menutriggers = -1;
        private int battlemenu = -1;
        private List<string> enemweapons = new List<string>();
        private List<string> frienweapons = new List<string>();
        private int spawntowander = -1;
        /// <summary>
        /// Output slot of spawnproptolist and spawnpropnolist, which callers read right after the
        /// call to keep the new prop. If the model fails the validity check, no prop is made and
        /// temprop keeps the previous one.
        /// </summary>
        private Prop temprop;
        private Prop chest1;
        private Prop chest2;
        private Prop chest3;
        private Prop chest4;
        private bool debugwritepos = true;
        /// <summary>
        /// Hooks the tick and key handlers. Interval = 1 sets a 1 ms gap between ticks, so OnTick
        /// runs about once per frame and the per-frame control disabling keeps working.
        /// </summary>
        public RDR2Ranching()
        {
            KeyDown += onKeyDown;
            Tick += OnTick;
            Interval = 1;

        }
        private Blip yourbaseblip = null;
        private Blip enembaseblip = null;
        private bool battleactive = false;
        private int takeovertimer;
        private int dwp = 1;
        private int chestsfiller = -1;
        private RDR2.Math.Vector3 enlistmentpos;
        private RDR2.Math.Vector3 enlistmenthorsepos;
        string casww;
        private int fillchesttimer;
        private Blip cbaseblip = null;
        private int attackrandtimer;
        private int nextattackarea;
        private RDR2.Math.Vector3 attackzone;
        private Vehicle tempveh;
        private Vehicle veh1;
        private Vehicle veh2;
        private Vehicle veh3;
        private int currentobjective;
        /// <summary>
        /// When false, fade does nothing, so screen transitions are skipped.
        /// </summary>
        private bool fadeoutsenabled = true;
        //vars for generate dead ped list
        private Ped newped;
        private int iwody;
        private int iwodc;
        private int iwo = -1;
        //end
        private RDR2.Math.Vector3 lastzone;
        private bool nextfreeze;
        /// <summary>
        /// When true, substitle prints nothing; the DisplaySubtitle calls in state 3 and
        /// checkifatplant bypass this switch.
        /// </summary>
        private bool debugdisablesubs = false;
        /// <summary>
        /// Parent for attached pieces, set from temprop right after the first piece of a group
        /// spawns.
        /// </summary>
        private Prop rootprop;

        private bool af = false;
        private bool acon = false;
        private bool bcon = false;
        private bool ccon = false;


        //first version of the defender/attack system -- non refactored
        private bool countstarted = false;
        private bool ongoingattack = false;
        /// <summary>
        /// Guards createrelations so the relationship groups are added only on its first call.
        /// </summary>
        private bool created = false;
        private Ped cenem1;
        private Ped cenem2;
        private Ped cenem3;
        private Ped cenem4;
        private Ped cenem5;
        private Ped cenem6;
        private Ped cenem7;
        private Ped cenem8;
        private Ped cenem9;
        private Ped cenem10;
        private Ped cenem11;
        private Ped cenem12;
        private Ped cenem13;
        private Ped cenem14;
        private Ped cenem15;
        private Ped cenem16;
        //end first version

        //new def/attack system
        private Ped cenem17;
        private Ped cenem18;
        private Ped cenem19;
        private Ped cenem20;
        private Ped cenem21;
        private bool finalavail = false;
        private List<Ped> subenemlist = new List<Ped>();
        private List<Ped> mainenemlist = new List<Ped>();
        private List<Ped> secenemlist = new List<Ped>();
        private Ped menem1;
        private Ped menem2;
        private Ped menem3;
        private Ped menem4;
        private Ped menem5;
        private Ped menem6;
        private Ped menem7;
        private Ped menem8;
        private Ped menem9;
        private Ped menem10;
        private Ped menem11;
        private Ped menem12;
        private Ped menem13;
        private Ped menem14;
        private Ped menem15;
        private Ped menem16;
        private Ped menem17;
        private Ped menem18;
        private Ped menem19;
        private Ped menem20;
        private Ped menem21;
        private Ped menem22;
        private Ped menem23;
        private Ped menem24;
        private Ped menem25;
        private Ped menem26;
        private Ped senem1;
        private Ped senem2;
        private Ped senem3;
        private Ped senem4;
        private Ped senem5;
        private Ped senem6;
        private Ped senem7;
        private Ped senem8;
        private Ped senem9;
        private Ped senem10;
        private Ped senem11;
        private Ped senem12;
        private Ped senem13;
        private Ped senem14;
        private Ped senem15;
        private Ped senem16;
        private Ped senem18;
        private Ped senem19;
        private Ped senem20;
        private Ped senem21;
        private Ped senem22;
        private Ped senem23;
        private Ped senem24;

        /// <summary>
        /// Added to the Z of every attached prop's offset in spawnattatchedprop.
        /// </summary>
        private float addztimes = 0;
        /// <summary>
        /// When true, spawnproptolist turns collision off whatever it was asked for, and
        /// spawnattatchedprop sets attached props to match.
        /// </summary>
        private bool nextnocollision = false;
        /// <summary>
        /// When false, every prop from spawnproptolist gets a LOD distance of 900.
        /// </summary>
        private bool defaultlod = false;
        /// <summary>
        /// When false, newly spawned list props are made invisible.
        /// </summary>
        private bool nextpropsvisible = true;
        private bool setattack = true;

        //missions
        private string subbase = "False";
        private string secondbase = "False";
        private bool attackonce = true;

        //map loader (chests)
        private int chests = -1;

        //menu section
        private int warmenu = -1;
        private List<RDR2.Math.Vector3> poslist = new List<RDR2.Math.Vector3>();
        private Blip tblip2;
        private int spawns = -1;
        private bool unactive = false;
        private Ped menem27;




        private int objsw = -1;
        /// <summary>
        /// False while a timed money message is being shown; specialwait sets it back to true once
        /// game time passes specialwaittime.
        /// </summary>
        private bool specialwaitover = true;
        private bool relationmade = false;
        private Blip ablip;
        /// <summary>
        /// Decides which blip type spawnblip uses. It keeps its value between calls, so callers set
        /// it before spawning, and a spriteplain blip forces it back to false.
        /// </summary>
        private bool objectiveblip = false;
        private Blip tblip3;
        private Blip tblip4;
        private Blip tblip5;
        private Prop boxprop = null;
        private bool goodmade = false;
        private List<Ped> enemlist = new List<Ped>();
        private RDR2.Math.Vector3 azonepos;
        private RDR2.Math.Vector3 bzonepos;
        private RDR2.Math.Vector3 czonepos;
        private RDR2.Math.Vector3 atzonepos;
        private RDR2.Math.Vector3 cpos1;
        private RDR2.Math.Vector3 cpos2;
        private RDR2.Math.Vector3 cpos3;
        private RDR2.Math.Vector3 cpos4;
        private RDR2.Math.Vector3 cpos5;
        private RDR2.Math.Vector3 cpos6;
        private float cr1;
        private float cr2;
        private float cr3;
        private float cr4;
        private float cr5;
        private float cr6;
        private int randint;
        private int stage;
        private RDR2.Math.Vector3 triggerpos;
        /// <summary>
        /// Game-time deadline for the money message window, set by timedpaybox.
        /// </summary>
        private int specialwaittime;

        Ped bruteped = null;
        private int brutes = -1;
        private int brutec = -1;


        private int bulletcount1 = 0;
        private int bulletcount2 = 0;
        private int bulletcount3 = 0;
        private int bulletcount4 = 0;

        //begin ammobot
        private RDR2.Math.Vector3 spawnpos;
        private Vehicle pv;
        private RDR2.Math.Vector3 spawnpos2;
        private RDR2.Math.Vector3 spawnpos3;
        private Vehicle objveh;
        private Prop shiproot;
        /// <summary>
        /// While true, OnTick disables every control in disabledcontrols on each tick.
        /// </summary>
        private bool disableplayermove = false;

        private bool saidline = false;
        private Blip objblip = null;


        private Ped temped4 = null;
        private Ped temped3;
        private bool invince = false;
        /// <summary>
        /// Pushed to the open-world music audio flag on every tick.
        /// </summary>
        private bool disablemusic = false;
        private Ped temped5;

        private Ped enem20;
        private Ped enem21;
        private Blip missionblip;

        /// <summary>
        /// Progress of area 1 (farea1). The values are 0 unplowed, 1 plowed, 2 planted or waiting
        /// for water, 3 watered, and 4 set by the trough states so that their all-done check fires
        /// only once. Trough jobs start every area at 2.
        /// </summary>
        private int fstage1 = 0;
        private int fstage2 = 0;
        private int fstage3 = 0;
        private int fstage4 = 0;
        private SoundPlayer soundPlayer = null;
        private SoundPlayer soundPlayer2 = null;
        private Blip objb1;
        private Blip objb2;
        private Blip objb3;
        private Blip objb4;


        private int timer1;
        private int timer2;
        private int timer3;
        private int timer4;
        /// <summary>
        /// When true, state 0 builds the cabin plot scene and state 1 also watches the plot area.
        /// When false, only the ranching jobs run.
        /// </summary>
        private bool p2m = false;
        /// <summary>
        /// Set to "Big Valley" near the cabin; INI plot reads and writes happen only while it holds
        /// that value.
        /// </summary>
        private string currentlocation;

        /// <summary>
        /// Chore area 1. It is a crop field in the crop job and a water trough in the others;
        /// cropfield uses a 9-unit radius, and pourtrough uses whatever radius the state passes in.
        /// </summary>
        private RDR2.Math.Vector3 farea1;

        private RDR2.Math.Vector3 farea2;

        private RDR2.Math.Vector3 farea3;

        private RDR2.Math.Vector3 farea4;
        /// <summary>
        /// True when a timed pay may start. timedpaybox clears it, and state 101 sets it again once
        /// the message window has passed.
        /// </summary>
        private bool pcount = false;
        /// <summary>
        /// Count of crops or troughs watered in the current job. State 101 pays when it reaches 4
        /// and moves it to 5 so the pay happens only once.
        /// </summary>
        private int wcount = 0;
        /// <summary>
        /// Water pump of the current job, and also the centre of the 110-unit abandon radius in
        /// checkquit.
        /// </summary>
        private RDR2.Math.Vector3 wpos;
        /// <summary>
        /// True while the player carries a filled bucket. fetchwater sets it; pouring, watering or
        /// putting the bucket down clears it.
        /// </summary>
        private bool wmode = false;

        /// <summary>
        /// The money box of the current job, picked from mb1 to mb5 in state 1; addmoney and
        /// showmoneyblip place their objects at its position.
        /// </summary>
        private Prop addmoneybox;
        private Prop mb1;
        private Prop mb2;
        private Prop mb3;
        private Prop mb4;
        /// <summary>
        /// Limits each job to a single money blip; state 100 resets it.
        /// </summary>
        private bool moneyblipshown = false;
        /// <summary>
        /// Trough blips gathered while addtowl is true; clearwaterblips deletes them.
        /// </summary>
        private List<RDR2.Blip> wlist = new List<Blip>();
        /// <summary>
        /// Set only while fetchwater spawns trough blips, so that spawnblip copies just those blips
        /// into wlist.
        /// </summary>
        private bool addtowl = false;

        /// <summary>
        /// The offer point, which also serves as the job's quit point in checkquit.
        /// </summary>
        private RDR2.Math.Vector3 quitpos;

        /// <summary>
        /// Chicken spot 1. Only the first ccount of ch1 to ch3 are shown or handled.
        /// </summary>
        private RDR2.Math.Vector3 ch1;


        private RDR2.Math.Vector3 ch2;

        private RDR2.Math.Vector3 ch3;

        /// <summary>
        /// Number of chicken spots in the job. It is set to 10 after payout so that
        /// checkchickendone cannot match again.
        /// </summary>
        private int ccount;

        /// <summary>
        /// Done flags for chicken spots 1 to 3, reset in state 100.
        /// </summary>
        private bool cd1 = false;

        private bool cd2;

        private bool cd3;



        /// <summary>
        /// Hay spot 1. Only the first hc of h1 to h3 get blips and count toward the hay payout.
        /// </summary>
        private RDR2.Math.Vector3 h1;

        private RDR2.Math.Vector3 h2;

        private RDR2.Math.Vector3 h3;

        /// <summary>
        /// Number of hay spots in the job. It is set to 10 after payout so that checkhaydone cannot
        /// match again.
        /// </summary>
        private int hc;

        /// <summary>
        /// Done flags for hay spots 1 to 3, reset in state 100.
        /// </summary>
        private bool hd1 = false;

        private bool hd2 = false;

        private bool hd3;

        /// <summary>
        /// Picks the chore loop in state 100. "Hill Raven Ranch" runs 102, "mc" runs 103, "mc1"
        /// runs 104, and any other value (here "c") runs the crop job, 101.
        /// </summary>
        private string jobtype;

        private RDR2.Prop mb5;

        //ranching ini
        private int ps1bv = 0;
        /// <summary>
        /// Stored stage of each plot read at startup; a value above 0 makes state 0 rebuild that
        /// plot's row.
        /// </summary>
        private int ps2bv = 0;
        private int ps3bv = 0;

        /// <summary>
        /// Model name that spawnplantrow uses for all three props in a row. readplot and state 8
        /// set it.
        /// </summary>
        private string mo;

        /// <summary>
        /// Plot row positions, filled in state 1 when the player is near the cabin and checked by
        /// state 2.
        /// </summary>
        private RDR2.Math.Vector3 ipos1;
        private RDR2.Math.Vector3 ipos2;
        private RDR2.Math.Vector3 ipos3;

        /// <summary>
        /// Plot number (1 to 3) chosen in checkifatplant; states 3 and 8 use it for INI keys and
        /// positions.
        /// </summary>
        private int cplant;

        /// <summary>
        /// Position of the chosen plot during states 5 to 8.
        /// </summary>
        private RDR2.Math.Vector3 f;

        /// <summary>
        /// Plot stage read when the menu opens: 0 shows the crop menu and 1 goes straight to
        /// planting.
        /// </summary>
        private int ts;

        /// <summary>
        /// Crop chosen in the menu; state 8 stores it and maps it to a model.
        /// </summary>
        private string toplant;


        /// <summary>
        /// Holds the pump position in states 6 and 7, and the row origin in state 8.
        /// </summary>
        private RDR2.Math.Vector3 f2;

        /// <summary>
        /// Row heading used by state 8 when it spawns the planted row.
        /// </summary>
        private float rt;
        /// <summary>
        /// True when the nearby plot's stored stage is 0. It keeps its last value when the INI is
        /// not read.
        /// </summary>
        private bool canpr = false;

        /// <summary>
        /// Weapon hash selected by startchore, and again after feeding chickens.
        /// </summary>
        private const uint unarmed = 2725352035u;
        private const string moneymessage = "Money has been added to the paybox indicated by the yellow marker.";

        /// <summary>
        /// Controls read by the prompts. Negative constants go through unchecked casts, which the
        /// compiler requires when a constant lies outside the enum's underlying range.
        /// </summary>
        private static readonly eInputType inputjump = unchecked((eInputType)(-640622144));
        private static readonly eInputType inputduck = unchecked((eInputType)(-620139643));
        private static readonly eInputType inputup = (eInputType)1662638961;
        private static readonly eInputType inputdown = (eInputType)97156178;
        private static readonly eInputType inputaccept = unchecked((eInputType)(-1879280170));
        private static readonly eInputType inputback = unchecked((eInputType)(-485697785));

        /// <summary>
        /// Controls switched off for a frame on each tick while disableplayermove is true.
        /// </summary>
        private static readonly eInputType[] disabledcontrols =
        {
            inputaccept,
            unchecked((eInputType)(-562475458)),
            unchecked((eInputType)(-1404316431)),
            unchecked((eInputType)(-763919645)),
            (eInputType)1885667965,
            (eInputType)1301263553,
            unchecked((eInputType)(-1260100172)),
            unchecked((eInputType)(-39308912)),
            unchecked((eInputType)(-1882188328)),
            (eInputType)130948705,
            unchecked((eInputType)(-1497929239)),
            (eInputType)665185216,
            (eInputType)529461124,
            (eInputType)1410914475,
            unchecked((eInputType)(-78193317)),
            (eInputType)152139984,
            unchecked((eInputType)(-78193317))
        };

        /// <summary>
        /// Blip sprites for the map markers. spriteplain also adds the plain modifier and forces
        /// objectiveblip off in spawnblip.
        /// </summary>
        private static readonly eBlipSprite spritejob = (eBlipSprite)552659337;
        private static readonly eBlipSprite spritewater = unchecked((eBlipSprite)(-304640465));
        private static readonly eBlipSprite spritehay = (eBlipSprite)1542275196;
        private static readonly eBlipSprite spritechicken = unchecked((eBlipSprite)(-1944395098));
        private static readonly eBlipSprite spritecrop = (eBlipSprite)669307703;
        private static readonly eBlipSprite spriteobjective = unchecked((eBlipSprite)(-570710357));
        private static readonly eBlipSprite spritetrough = unchecked((eBlipSprite)(-643888085));
        private static readonly eBlipSprite spriteplain = unchecked((eBlipSprite)(-1822497728));

        /// <summary>
        /// The two blip types spawnblip chooses between by objectiveblip, with a matching modifier
        /// for each.
        /// </summary>
        private static readonly BlipType blipobjectivetype = (BlipType)1631143573;
        private static readonly BlipType blipnormaltype = (BlipType)168093330;
        private static readonly eBlipModifier modifierobjective = unchecked((eBlipModifier)(-401963276));
        private static readonly eBlipModifier modifierplain = (eBlipModifier)303864195;

        /// <summary>
        /// Relationship levels that createrelations applies between the player group and the two
        /// groups it adds.
        /// </summary>
        private static readonly eRelationshipType relationlike = (eRelationshipType)2;
        private static readonly eRelationshipType relationhate = (eRelationshipType)6;

        /// <summary>
        /// Runs once per tick. It applies the per-tick audio, control and law settings, then runs
        /// one case of the ma machine. Cases call Wait, which pauses this script for the given
        /// milliseconds, so an animation finishes before the next tick reads input again.
        /// </summary>
        private void OnTick(object sender, EventArgs evt)
        {
            AUDIO.SET_AUDIO_FLAG("OpenWorldMusicDisabled", disablemusic);
            // DisableControlThisFrame lasts one frame, so the loop has to run on every tick while
            // the flag holds.
            if (disableplayermove)
            {
                foreach (eInputType control in disabledcontrols)
                {
                    Game.DisableControlThisFrame(control);
                }
            }
            // Case 0 repeats on every tick because it leaves nolaw at 0, while case 1 resets nolaw
            // to -1 and so runs only once.
            switch (nolaw)
            {
                case 1:
                    LAW._SET_LAW_DISABLED(false);
                    LAW.SET_DISABLE_DISTURBANCE_CRIMES((int)Game.Player, false);
                    nolaw = -1;
                    break;
                case 0:
                    LAW._SET_LAW_DISABLED(true);
                    LAW.SET_DISABLE_DISTURBANCE_CRIMES((int)Game.Player, true);
                    PLAYER.CLEAR_PLAYER_WANTED_LEVEL((int)Game.Player);
                    break;
            }
            switch (ma)
            {
                // One-time setup that ends at ma = 1, so it never repeats.
                case 0:
                    if (p2m)
                    {
                        // The pump is placed at the same position that state 6 later uses for the
                        // water objective.
                        spawnproptolist("p_waterpump01x", new Vector3(-1549.2f, 266.16f, 113.17f), new Vector3(0f, 0f, -4f), true, true, proplist);
                        spawnproptolist("p_emrfence02ax", new Vector3(-1541.89f, 215.33f, 108.97f), new Vector3(0f, 0f, -58f), true, true, proplist);
                        // The first fence piece becomes the parent. Each later piece is an offset
                        // from it; for example, (9.1, -2.8, 0) at 90° begins a side running along
                        // the root's Y axis.
                        rootprop = temprop;
                        spawnattatchedprop("p_emrfence02ax", new Vector3(6.05f, 0.2f, 0f), new Vector3(0f, 0f, 180f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(9.1f, 0.2f, 0f), new Vector3(0f, 0f, 180f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(9.1f, -2.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(9.1f, -5.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(9.1f, -8.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(0.1f, -2.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(0.1f, -5.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(0.1f, -8.8f, 0f), new Vector3(0f, 0f, 90f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(6.05f, -8.8f, 0f), new Vector3(0f, 0f, 180f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(9.1f, -8.8f, 0f), new Vector3(0f, 0f, 180f), rootprop);
                        spawnattatchedprop("p_emrfence02ax", new Vector3(0f, -8.8f, 0f), new Vector3(0f, 0f, 0f), rootprop);

                        // Each plot's stored stage decides whether its row is rebuilt. readplot
                        // also sets mo to the matching model, so the row spawned right after uses
                        // it. The positions and headings are the same ones state 8 uses.
                        ps1bv = readplot(1, ps1bv);
                        if (ps1bv > 0)
                        {
                            spawnplantrow(new Vector3(-1556.77f, 268.83f, 113.35f), 114f);
                        }
                        ps2bv = readplot(2, ps2bv);
                        if (ps2bv > 0)
                        {
                            spawnplantrow(new Vector3(-1545.67f, 267.29f, 113.17f), -126f);
                        }
                        ps3bv = readplot(3, ps3bv);
                        if (ps3bv > 0)
                        {
                            spawnplantrow(new Vector3(-1545.22f, 240.64f, 112.85f), -72f);
                        }
                    }
                    // One money box per job, each captured from temprop straight after its spawn
                    // into mb1 to mb5.
                    spawnproptolist("s_lootablemoneybox", new Vector3(1114.49f, 483.43f, 96.39f), new Vector3(0f, 0f, -2f), true, true, proplist);
                    mb1 = temprop;
                    spawnproptolist("s_lootablemoneybox", new Vector3(1381.42f, -873.42f, 69.07f), new Vector3(0f, 0f, -158.9f), true, true, proplist);
                    mb2 = temprop;
                    spawnproptolist("s_lootablemoneybox", new Vector3(-2366.42f, -2387.45f, 62.2f), new Vector3(0f, 0f, -170f), true, true, proplist);
                    mb3 = temprop;
                    spawnproptolist("s_lootablemoneybox", new Vector3(779.49f, 850.12f, 118.39f), new Vector3(0f, 0f, 102f), true, true, proplist);
                    mb4 = temprop;
                    spawnproptolist("s_lootablemoneybox", new Vector3(2237.55f, -138.19f, 46.63f), new Vector3(0f, 0f, 134f), true, true, proplist);
                    mb5 = temprop;
                    // With objectiveblip false and addtolist false, the offer blips are
                    // normal-type and kept out of bliplist, so quitjob never removes them.
                    objectiveblip = false;
                    spawnblip(new Vector3(1172.67f, 430.8875f, 92.783f), spritejob, "Ranching Job: Guthrie Farm", false);
                    spawnblip(new Vector3(1401.777f, -864.6376f, 63.81889f), spritejob, "Ranching Job: Hill Raven Ranch", false);
                    spawnblip(new Vector3(-2364.328f, -2387.492f, 62.18456f), spritejob, "Ranching Job: MacFarlane's Ranch", false);
                    spawnblip(new Vector3(811.7694f, 851.3437f, 116.7152f), spritejob, "Ranching Job: Carmody Dell", false);
                    spawnblip(new Vector3(2260.332f, -96.87514f, 45.44906f), spritejob, "Ranching Job: MacLean's Ranch", false);
                    enemweapons.Capacity = 20;
                    Wait(3000);
                    soundPlayer = new SoundPlayer();
                    soundPlayer2 = new SoundPlayer();
                    // Background that helpmessage draws behind the timed money message.
                    boxpritemicro = new RDR2.UI.Sprite("generic_textures", "inkroller_1a", new SizeF(800f, 100f), new PointF(61.59945f, 100.10033f), Color.FromArgb(235, Color.Black));
                    ma = 1;
                    break;
                // Idle state that watches the five offer points. joboffer returns true only on a
                // jump press within 2 units, so only the offer the player stands at sets the job
                // fields and moves to 100.
                case 1:
                    if (p2m)
                    {
                        // Any value other than "None" hands control to the plot states.
                        if (currentlocation != "None")
                        {
                            ma = 2;
                        }
                        // Within 50 units of the cabin, the three plot rows are registered for
                        // state 2.
                        if (distto(new Vector3(-1560.822f, 243.7621f, 113.6336f)) < 50f)
                        {
                            ipos1 = new Vector3(-1556.77f, 268.83f, 113.35f);
                            ipos2 = new Vector3(-1545.67f, 267.29f, 113.17f);
                            ipos3 = new Vector3(-1545.22f, 240.64f, 112.85f);
                            currentlocation = "Big Valley";
                        }
                    }
                    // Each offer fills in the job: hay spots h1 to h3 with hc, chicken spots with
                    // ccount, the pump wpos, the four chore areas, the quit point and the box that
                    // pays.
                    if (joboffer(new Vector3(1172.67f, 430.8875f, 92.783f)))
                    {
                        // "c" matches neither named branch in state 100, so this offer runs the
                        // crop job in state 101.
                        jobtype = "c";
                        h1 = new Vector3(1183.771f, 434.715f, 92.71434f);
                        h2 = new Vector3(1180.459f, 428.7343f, 92.77943f);
                        hc = 2;
                        quitpos = new Vector3(1172.67f, 430.8875f, 92.783f);
                        addmoneybox = mb1;
                        ch1 = new Vector3(1111.938f, 447.1934f, 96.25304f);
                        ch2 = new Vector3(1117.454f, 440.7408f, 96.2511f);
                        ccount = 2;
                        wpos = new Vector3(1125.019f, 486.6906f, 96.36478f);
                        farea1 = new Vector3(1137.443f, 421.691f, 96.66695f);
                        farea2 = new Vector3(1153.841f, 448.5038f, 95.70354f);
                        farea3 = new Vector3(1113.743f, 465.4661f, 96.4393f);
                        farea4 = new Vector3(1142.403f, 480.8471f, 96.44655f);
                        ma = 100;
                    }
                    if (joboffer(new Vector3(1401.777f, -864.6376f, 63.81889f)))
                    {
                        farea1 = new Vector3(1410.482f, -839.6099f, 63.02892f);
                        farea2 = new Vector3(1427.872f, -864.3878f, 59.79761f);
                        farea3 = new Vector3(1471.548f, -877.9902f, 54.15305f);
                        farea4 = new Vector3(1455.982f, -828.6f, 53.04408f);
                        jobtype = "Hill Raven Ranch";
                        h1 = new Vector3(1405.633f, -877.4634f, 62.68755f);
                        h2 = new Vector3(1426.674f, -876.3224f, 58.79598f);
                        h3 = new Vector3(1445.2f, -835.2858f, 56.04622f);
                        hc = 3;
                        quitpos = new Vector3(1401.777f, -864.6376f, 63.81889f);
                        addmoneybox = mb2;
                        ch1 = new Vector3(1111.938f, 447.1934f, 96.25304f);
                        ch2 = new Vector3(1117.454f, 440.7408f, 96.2511f);
                        ccount = 3;
                        wpos = new Vector3(1373.112f, -863.2479f, 69.26839f);
                        ma = 100;
                    }
                    if (joboffer(new Vector3(-2364.328f, -2387.492f, 62.18456f)))
                    {
                        jobtype = "mc";
                        h1 = new Vector3(-2439.904f, -2377.85f, 61.37252f);
                        h2 = new Vector3(-2415.514f, -2443.053f, 60.19337f);
                        h3 = new Vector3(-2408.545f, -2361.453f, 61.17555f);
                        hc = 3;
                        quitpos = new Vector3(-2364.328f, -2387.492f, 62.18456f);
                        addmoneybox = mb3;
                        ch1 = new Vector3(-2417.614f, -2436.665f, 60.18333f);
                        ch2 = new Vector3(-2425.002f, -2433.514f, 60.92236f);
                        ccount = 2;
                        wpos = new Vector3(-2389.779f, -2387.698f, 61.20297f);
                        farea1 = new Vector3(-2412.683f, -2341.25f, 61.31009f);
                        farea2 = new Vector3(-2402.494f, -2360.191f, 61.3059f);
                        farea3 = new Vector3(-2399.688f, -2448.302f, 60.17027f);
                        farea4 = new Vector3(-2438.499f, -2408.933f, 61.29797f);
                        ma = 100;
                    }
                    if (joboffer(new Vector3(811.7694f, 851.3437f, 116.7152f)))
                    {
                        jobtype = "mc1";
                        h1 = new Vector3(819.0504f, 876.4532f, 116.9136f);
                        h2 = new Vector3(773.1176f, 906.1791f, 120.5013f);
                        h3 = new Vector3(818.7647f, 933.2939f, 118.7016f);
                        hc = 3;
                        quitpos = new Vector3(811.7694f, 851.3437f, 116.7152f);
                        addmoneybox = mb4;
                        ch1 = new Vector3(818.5672f, 867.5038f, 116.7872f);
                        ch2 = new Vector3(820.04f, 856.5753f, 116.7576f);
                        ccount = 2;
                        wpos = new Vector3(781.9788f, 841.7519f, 118.5152f);
                        farea1 = new Vector3(810.468f, 876.1478f, 117.2916f);
                        farea2 = new Vector3(-2402.494f, -2360.191f, 61.3059f);
                        farea3 = new Vector3(-2399.688f, -2448.302f, 60.17027f);
                        farea4 = new Vector3(-2438.499f, -2408.933f, 61.29797f);
                        ma = 100;
                    }
                    if (joboffer(new Vector3(2260.332f, -96.87514f, 45.44906f)))
                    {
                        jobtype = "mc";
                        h1 = new Vector3(2255.907f, -101.8765f, 45.70961f);
                        h2 = new Vector3(2272.434f, -122.0795f, 45.00344f);
                        h3 = new Vector3(2253.581f, -152.6315f, 46.17104f);
                        hc = 3;
                        quitpos = new Vector3(2260.332f, -96.87514f, 45.44906f);
                        addmoneybox = mb5;
                        ch1 = new Vector3(2266.191f, -142.4519f, 45.11395f);
                        ch2 = new Vector3(2251.316f, -147.7006f, 46.25678f);
                        ccount = 2;
                        wpos = new Vector3(2291.666f, -135.7152f, 41.05152f);
                        farea1 = new Vector3(2264.31f, -125.6202f, 45.6426f);
                        farea2 = new Vector3(2273.516f, -128.4737f, 44.84895f);
                        farea3 = new Vector3(2238.717f, -103.0966f, 46.16446f);
                        farea4 = new Vector3(2239.725f, -99.65335f, 46.20028f);
                        ma = 100;
                    }
                    break;
                // Resets every per-job flag before picking a loop, because these fields still hold
                // values from any previous job.
                case 100:
                    hd1 = false;
                    hd2 = false;
                    hd3 = false;
                    objectiveblip = false;
                    cd1 = false;
                    cd2 = false;
                    cd3 = false;
                    moneyblipshown = false;
                    wmode = false;
                    wcount = 0;
                    // Starting with pcount true lets the first planting in the crop job start a
                    // timed pay.
                    pcount = true;
                    fstage1 = 0;
                    fstage2 = 0;
                    fstage3 = 0;
                    fstage4 = 0;
                    if (jobtype == "Hill Raven Ranch")
                    {
                        // Trough jobs start every area at 2, which pourtrough reads as waiting for
                        // water, so plowing and planting are skipped.
                        fstage1 = 2;
                        fstage2 = 2;
                        fstage3 = 2;
                        fstage4 = 2;
                        spawnblip(wpos, spritewater, "Water", true);
                        spawnhayblips();
                        ma = 102;
                    }
                    else if (jobtype == "mc" || jobtype == "mc1")
                    {
                        fstage1 = 2;
                        fstage2 = 2;
                        fstage3 = 2;
                        fstage4 = 2;
                        spawnblip(wpos, spritewater, "Water", true);
                        spawnchickenblips();
                        spawnhayblips();
                        // "mc" goes to 103 with four troughs; "mc1" goes to 104 with only the
                        // first trough.
                        ma = jobtype == "mc" ? 103 : 104;
                    }
                    else
                    {
                        spawnblip(farea1, spritecrop, "Crop", true);
                        spawnblip(farea2, spritecrop, "Crop", true);
                        spawnblip(farea3, spritecrop, "Crop", true);
                        spawnblip(farea4, spritecrop, "Crop", true);
                        spawnblip(wpos, spritewater, "Water", true);
                        spawnchickenblips();
                        spawnhayblips();
                        // Only the crop job sets this, but quitjob clears it for every job.
                        PLAYER.SET_EVERYONE_IGNORE_PLAYER((int)Game.Player, true);
                        substitle("Go back to the start point to end the job. Perform any availabe chore to earn your pay.");
                        Wait(4000);
                        ma = 101;
                    }
                    break;
                // Crop job loop. Each helper returns its own progress, which is stored back into
                // the matching field.
                case 101:
                    checkquit();
                    checkhaydone();
                    hd1 = hayspot(h1, hd1);
                    hd2 = hayspot(h2, hd2);
                    checkchickendone();
                    cd1 = chickenspot(ch1, cd1, 0);
                    cd2 = chickenspot(ch2, cd2, 1);
                    cd3 = chickenspot(ch3, cd3, 2);
                    // wcount reaches 4 after the four crops are watered; moving it to 5 stops the
                    // payout from repeating.
                    if (wcount == 4)
                    {
                        wcount = 5;
                        addmoney();
                        Wait(4000);
                    }
                    // While a timed pay window is open, the help box is drawn on each tick. Once
                    // specialwait sees the deadline pass, pcount re-arms timedpaybox.
                    if (!pcount)
                    {
                        specialwait();
                        if (!specialwaitover)
                        {
                            helpmessage(moneymessage);
                        }
                        else
                        {
                            pcount = true;
                        }
                    }
                    // With troughs set to 0, the pump gives water but spawns no trough blips; the
                    // crop blips already mark where to pour.
                    fetchwater(0);
                    fstage1 = cropfield(farea1, fstage1);
                    fstage2 = cropfield(farea2, fstage2);
                    fstage3 = cropfield(farea3, fstage3);
                    fstage4 = cropfield(farea4, fstage4);
                    break;
                // Four-trough loop. Once all areas reach 3, fstage1 becomes 4, so the check fails
                // on later ticks and timedpaybox runs only once.
                case 102:
                    checkquit();
                    if (fstage1 == 3 && fstage2 == 3 && fstage3 == 3 && fstage4 == 3)
                    {
                        fstage1 = 4;
                        timedpaybox();
                    }
                    checkhaydone();
                    hd1 = hayspot(h1, hd1);
                    hd2 = hayspot(h2, hd2);
                    hd3 = hayspot(h3, hd3);
                    fetchwater(4);
                    fstage1 = pourtrough(farea1, 2f, fstage1);
                    fstage4 = pourtrough(farea4, 2f, fstage4);
                    fstage3 = pourtrough(farea3, 2f, fstage3);
                    fstage2 = pourtrough(farea2, 2f, fstage2);
                    break;
                // Same as 102 with chickens added. Trough 1 uses a 2-unit radius and the other
                // troughs use 4.
                case 103:
                    checkchickendone();
                    cd1 = chickenspot(ch1, cd1, 0);
                    cd2 = chickenspot(ch2, cd2, 1);
                    cd3 = chickenspot(ch3, cd3, 2);
                    checkquit();
                    if (fstage1 == 3 && fstage2 == 3 && fstage3 == 3 && fstage4 == 3)
                    {
                        fstage1 = 4;
                        timedpaybox();
                    }
                    checkhaydone();
                    hd1 = hayspot(h1, hd1);
                    hd2 = hayspot(h2, hd2);
                    hd3 = hayspot(h3, hd3);
                    fetchwater(4);
                    fstage1 = pourtrough(farea1, 2f, fstage1);
                    fstage4 = pourtrough(farea4, 4f, fstage4);
                    fstage3 = pourtrough(farea3, 4f, fstage3);
                    fstage2 = pourtrough(farea2, 4f, fstage2);
                    break;
                // Only trough 1 counts here, so fetchwater(1) marks just farea1 and the pay
                // follows its single pour.
                case 104:
                    checkchickendone();
                    cd1 = chickenspot(ch1, cd1, 0);
                    cd2 = chickenspot(ch2, cd2, 1);
                    cd3 = chickenspot(ch3, cd3, 2);
                    checkquit();
                    if (fstage1 == 3)
                    {
                        fstage1 = 4;
                        timedpaybox();
                    }
                    checkhaydone();
                    hd1 = hayspot(h1, hd1);
                    hd2 = hayspot(h2, hd2);
                    hd3 = hayspot(h3, hd3);
                    fetchwater(1);
                    fstage1 = pourtrough(farea1, 4f, fstage1);
                    break;
                // Plot watch: offers the plant menu at any plot whose stored stage is 0.
                case 2:
                    checkifatplant(ipos1, 1);
                    checkifatplant(ipos2, 2);
                    checkifatplant(ipos3, 3);
                    break;
                // Hold check. Releasing jump before 3000 ms past timerb returns to state 2; for
                // example, a press at 10000 that is still held at 13001 opens the menu.
                case 3:
                    if (Game.IsControlReleased(inputjump))
                    {
                        ma = 2;
                    }
                    if (Game.GameTime > timerb + 3000)
                    {
                        selsection = 0;
                        RDR2.UI.Screen.DisplaySubtitle("Opening..");
                        Wait(300);
                        boxprite = new RDR2.UI.Sprite("generic_textures", "inkroller_1a", new SizeF(290f, 400f), fas, Color.FromArgb(235, Color.Black));
                        boxpritesel = new RDR2.UI.Sprite("generic_textures", "inkroller_1a", new SizeF(290f, 50f), new PointF(pointx, pointy), Color.FromArgb(235, Color.Black));
                        boxprite.Enabled = true;
                        // When ts is neither 0 nor 1, ma stays at 3 and this block runs again on
                        // the next tick.
                        if (cplant >= 1 && cplant <= 3 && currentlocation == "Big Valley")
                        {
                            ts = int.Parse(MyIni.Read("Plot " + cplant + " Stage", "Big Valley Cabin"));
                        }
                        if (ts == 0)
                        {
                            ma = 4;
                        }
                        if (ts == 1)
                        {
                            ma = 5;
                        }
                    }
                    break;
                // Draws the crop menu on each tick. Text4 to Text7 are rebuilt, but draws is told
                // to show 3 prompts, so only the crop rows appear.
                case 4:
                    Text7 = SetString(new PointF(135f, 350f), "Attack Player", 0.35f, Color.White);
                    Text6 = SetString(new PointF(135f, 320f), "Save | Jump to disable save", 0.35f, Color.White);
                    Text5 = SetString(new PointF(135f, 290f), "Delete", 0.35f, Color.White);
                    Text4 = SetString(new PointF(135f, 260f), "Campaign", 0.35f, Color.White);
                    draws("Carrots", "Wheat", "Corn", 3);
                    if (Game.IsControlJustPressed(inputup) && selsection > 0)
                    {
                        selsection--;
                    }
                    if (Game.IsControlJustPressed(inputdown) && selsection < 2)
                    {
                        selsection++;
                    }
                    // The highlight y values 170, 200 and 230 match the rows that draws places.
                    menuoption(0, 170f, "Carrots");
                    menuoption(1, 200f, "Wheat");
                    menuoption(2, 230f, "Corn");
                    if (Game.IsControlJustPressed(inputback))
                    {
                        ma = 2;
                    }
                    break;
                // Picks the chosen plot's position, marks it, and moves on to planting.
                case 5:
                    if (cplant == 1)
                    {
                        f = ipos1;
                    }
                    if (cplant == 2)
                    {
                        f = ipos2;
                    }
                    if (cplant == 3)
                    {
                        f = ipos3;
                    }
                    // objectiveblip true makes the marker objective-type. It stays out of bliplist
                    // and is removed later through loot1blip.
                    objectiveblip = true;
                    spawnblip(f, spriteobjective, "Objective", false);
                    ma = 6;
                    break;
                case 6:
                    substitle("Plant the seeds. Press ~INPUT_DUCK~ when near the planting zone.");
                    // Needs both closeness and a duck press on the same tick. The rake and weeding
                    // scenarios then take about 23 s in total (10000 + 3000 + 10000 ms) while the
                    // script waits.
                    if (distto(f) < 2f && Game.IsControlJustPressed(inputduck))
                    {
                        Game.Player.Character.Task.StartScenario(MISC.GET_HASH_KEY("world_human_farmer_rake"), Game.Player.Character.Position, -1, false, true);
                        Wait(10000);
                        Game.Player.Character.Task.ClearTasks(false);
                        Wait(3000);
                        Game.Player.Character.Task.StartScenario(MISC.GET_HASH_KEY("world_human_farmer_weeding"), Game.Player.Character.Position, -1, false, true);
                        Wait(10000);
                        // Deletes the marker from state 5, which loot1blip still holds because no
                        // spawnblip has run since.
                        loot1blip.Delete();
                        if (currentlocation == "Big Valley")
                        {
                            // f2 is only set at the cabin; anywhere else it keeps its previous
                            // value.
                            f2 = new Vector3(-1549.2f, 266.16f, 113.17f);
                        }
                        spawnblip(f2, spriteobjective, "Objective", false);
                        ma = 7;
                    }
                    break;
                case 7:
                    substitle("Get water from the water pump.");
                    // At the pump, fills the bucket and points the marker back to the plot.
                    if (distto(f2) < 2f)
                    {
                        Game.Player.Character.Task.StartScenario(MISC.GET_HASH_KEY("world_camp_jack_es_bucket_fill"), Game.Player.Character.Position, -1, false, true);
                        Wait(4000);
                        Game.Player.Character.Task.ClearTasks(false);
                        loot1blip.Delete();
                        spawnblip(f, spriteobjective, "Objective", false);
                        ma = 8;
                    }
                    break;
                case 8:
                    substitle("Water the crop.");
                    // At the plot, waters it, stores the crop and spawns the row.
                    if (distto(f) < 2f)
                    {
                        if (currentlocation == "Big Valley")
                        {
                            // The row heading and position match those used in state 0, so a later
                            // restart rebuilds the same row.
                            if (cplant == 1)
                            {
                                rt = 114f;
                                f2 = new Vector3(-1556.77f, 268.83f, 113.35f);
                            }
                            if (cplant == 2)
                            {
                                rt = -126f;
                                f2 = new Vector3(-1545.67f, 267.29f, 113.17f);
                            }
                            if (cplant == 3)
                            {
                                rt = -72f;
                                f2 = new Vector3(-1545.22f, 240.64f, 112.85f);
                            }
                            if (cplant >= 1 && cplant <= 3)
                            {
                                // Storing stage "1" makes readplot pick the same stage-1 model on
                                // the next setup.
                                MyIni.Write("Plot " + cplant + " Type", toplant, "Big Valley Cabin");
                                MyIni.Write("Plot " + cplant + " Stage", "1", "Big Valley Cabin");
                            }
                        }
                        // Maps the crop choice to the stage-1 model that readplot would also
                        // choose.
                        if (toplant == "Carrots")
                        {
                            mo = "crp_carrots_sap_ba_sim";
                        }
                        if (toplant == "Wheat")
                        {
                            mo = "crp_wheat_sap_long_aa_sim";
                        }
                        if (toplant == "Corn")
                        {
                            mo = "crp_cornstalks_cb_sim";
                        }
                        spawnplantrow(f2, rt);
                        Game.Player.Character.Task.StartScenario(MISC.GET_HASH_KEY("world_camp_jack_es_bucket_pour"), Game.Player.Character.Position, -1, false, true);
                        Wait(2000);
                        Game.Player.Character.Task.ClearTasks(false);
                        loot1blip.Delete();
                        // Short fade out, 400 ms of waiting, then fade in; fade skips both steps
                        // when fadeoutsenabled is false.
                        fade(false, 200);
                        Wait(200);
                        Wait(200);
                        fade(true, 200);
                        substitle("The crop has been planted. The plant will be ready for harvest after some time.");
                        Wait(3000);
                        ma = 2;
                    }
                    break;
            }
        }

        private float distto(Vector3 pos)
        {
            return Game.Player.Character.Position.DistanceTo(pos);
        }

        /// <summary>
        /// Shows the start prompt within 2 units and returns true only on the tick jump is first
        /// pressed.
        /// </summary>
        private bool joboffer(Vector3 pos)
        {
            if (distto(pos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to start the ranching job.");
                return Game.IsControlJustPressed(inputjump);
            }
            return false;
        }

        /// <summary>
        /// Returns the stored stage for a plot whose type is Carrots, Corn or Wheat, and otherwise
        /// returns the passed stage unchanged. int.Parse throws on a non-numeric stored stage. mo
        /// is set only for stages 1 and 2, with the stage-2 model differing from stage 1.
        /// </summary>
        private int readplot(int plot, int stage)
        {
            string type = MyIni.Read("Plot " + plot + " Type", "Big Valley Cabin");
            if (type == "Carrots" || type == "Corn" || type == "Wheat")
            {
                stage = int.Parse(MyIni.Read("Plot " + plot + " Stage", "Big Valley Cabin"));
                if (stage == 1 || stage == 2)
                {
                    if (type == "Carrots")
                    {
                        mo = stage == 1 ? "crp_carrots_sap_ba_sim" : "crp_carrots_ba_sim";
                    }
                    if (type == "Corn")
                    {
                        mo = stage == 1 ? "crp_cornstalks_cb_sim" : "crp_cornstalks_ab_sim";
                    }
                    if (type == "Wheat")
                    {
                        mo = stage == 1 ? "crp_wheat_sap_long_aa_sim" : "crp_wheat_dry_long_aa_sim";
                    }
                }
            }
            return stage;
        }

        /// <summary>
        /// Builds a row of three props: the root at pos with the given heading, and two attached at
        /// 1.2 and 2.4 along the root's X axis, so the whole row turns with the heading.
        /// </summary>
        private void spawnplantrow(Vector3 pos, float heading)
        {
            spawnproptolist(mo, pos, new Vector3(0f, 0f, heading), true, true, proplist);
            rootprop = temprop;
            spawnattatchedprop(mo, new Vector3(1.2f, 0f, 0f), new Vector3(0f, 0f, 0f), rootprop);
            spawnattatchedprop(mo, new Vector3(2.4f, 0f, 0f), new Vector3(0f, 0f, 0f), rootprop);
        }

        /// <summary>
        /// ccount gates each blip; for example, ccount 2 shows ch1 and ch2 only.
        /// </summary>
        private void spawnchickenblips()
        {
            if (ccount > 0)
            {
                spawnblip(ch1, spritechicken, "Feed Chicken", true);
            }
            if (ccount > 1)
            {
                spawnblip(ch2, spritechicken, "Feed Chicken", true);
            }
            if (ccount > 2)
            {
                spawnblip(ch3, spritechicken, "Feed Chicken", true);
            }
        }

        /// <summary>
        /// hc gates each blip the same way.
        /// </summary>
        private void spawnhayblips()
        {
            if (hc > 0)
            {
                spawnblip(h1, spritehay, "Spread Hay", true);
            }
            if (hc > 1)
            {
                spawnblip(h2, spritehay, "Spread Hay", true);
            }
            if (hc > 2)
            {
                spawnblip(h3, spritehay, "Spread Hay", true);
            }
        }

        /// <summary>
        /// Checked on every tick of a chore loop. A jump press at the quit point ends the job
        /// normally; being more than 110 units from the pump ends it as abandoned.
        /// </summary>
        private void checkquit()
        {
            if (distto(quitpos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to quit.");
                if (Game.IsControlJustPressed(inputjump))
                {
                    ma = 1;
                    quitjob(false);
                }
            }
            if (distto(wpos) > 110f)
            {
                quitjob(true);
            }
        }

        /// <summary>
        /// Places a frozen money clip at the job's box, using the box's position and rotation. It
        /// goes into no list, so quitjob does not remove it.
        /// </summary>
        private void addmoney()
        {
            spawnpropnolist("s_inv_moneyclip01x", addmoneybox.Position, addmoneybox.Rotation);
        }

        /// <summary>
        /// Sets objectiveblip first so the money blip is objective-type. It goes into bliplist, so
        /// quitjob removes it.
        /// </summary>
        private void showmoneyblip()
        {
            objectiveblip = true;
            if (!moneyblipshown)
            {
                spawnblip(addmoneybox.Position, spriteobjective, "Money", true);
            }
            moneyblipshown = true;
        }

        /// <summary>
        /// Immediate pay that shows the money marker and prints the notice at once.
        /// </summary>
        private void paybox()
        {
            showmoneyblip();
            addmoney();
            substitle(moneymessage);
        }

        /// <summary>
        /// Pay shown as a help box rather than a subtitle. For example, a call at GameTime 50000
        /// keeps the box drawn by state 101 until after 55000.
        /// </summary>
        private void timedpaybox()
        {
            addmoney();
            specialwaitover = false;
            specialwaittime = Game.GameTime + 5000;
            showmoneyblip();
            pcount = false;
        }

        /// <summary>
        /// Pays once all of the job's hay spots are done; hc = 10 stops the condition from matching
        /// again.
        /// </summary>
        private void checkhaydone()
        {
            if ((hc == 2 && hd1 && hd2) || (hc == 3 && hd1 && hd2 && hd3))
            {
                paybox();
                hc = 10;
            }
        }

        /// <summary>
        /// Same pattern as the hay check, applied to the chicken spots.
        /// </summary>
        private void checkchickendone()
        {
            if ((ccount == 2 && cd1 && cd2) || (ccount == 3 && cd1 && cd2 && cd3))
            {
                paybox();
                ccount = 10;
            }
        }

        /// <summary>
        /// Selects the unarmed weapon, waits 200 ms, then starts a scenario at the player's
        /// position with no time limit. Wait(duration) blocks the script, so the caller ends the
        /// scenario with ClearTasks.
        /// </summary>
        private void startchore(string scenario, int duration)
        {
            Game.Player.Character.Weapons.Select(unarmed);
            Wait(200);
            Game.Player.Character.Task.StartScenario(MISC.GET_HASH_KEY(scenario), Game.Player.Character.Position, -1, false, true);
            Wait(duration);
        }

        /// <summary>
        /// Returns the updated done flag for the caller to store. The prompt appears only while the
        /// spot is not yet done and the player is within 2 units.
        /// </summary>
        private bool hayspot(Vector3 pos, bool done)
        {
            if (!done && distto(pos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to spread the hay.");
                if (Game.IsControlJustPressed(inputjump))
                {
                    startchore("world_human_pitch_hay_spread", 3000);
                    done = true;
                    Game.Player.Character.Task.ClearTasks(false);
                    Wait(2000);
                }
            }
            return done;
        }

        /// <summary>
        /// index is compared with ccount, so the third spot is active only when ccount is above 2.
        /// </summary>
        private bool chickenspot(Vector3 pos, bool done, int index)
        {
            if (ccount > index && !done && distto(pos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to feed the chickens.");
                if (Game.IsControlJustPressed(inputjump))
                {
                    startchore("world_player_chores_feed_chickens", 3000);
                    done = true;
                    Game.Player.Character.Task.ClearTasks(false);
                    Wait(2000);
                    Game.Player.Character.Weapons.Select(unarmed);
                }
            }
            return done;
        }

        /// <summary>
        /// Two-phase pump handler. Without a bucket, jump fills it; with a bucket at the pump, jump
        /// puts it down. troughs controls which trough blips appear: 1 marks farea1 only, while 2
        /// or more also mark areas 2 to 4. Only areas still at stage 2 get a blip.
        /// </summary>
        private void fetchwater(int troughs)
        {
            if (!wmode && distto(wpos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to get water.");
                if (Game.IsControlJustPressed(inputjump))
                {
                    startchore("world_camp_jack_es_bucket_fill", 3000);
                    if (troughs > 0)
                    {
                        objectiveblip = true;
                        // addtowl routes these blips into wlist so pourtrough can clear them after
                        // a pour.
                        addtowl = true;
                        if (fstage1 == 2)
                        {
                            spawnblip(farea1, spritetrough, "Water Through", true);
                        }
                        if (troughs > 1)
                        {
                            if (fstage2 == 2)
                            {
                                spawnblip(farea2, spritetrough, "Water Through", true);
                            }
                            if (fstage3 == 2)
                            {
                                spawnblip(farea3, spritetrough, "Water Through", true);
                            }
                            if (fstage4 == 2)
                            {
                                spawnblip(farea4, spritetrough, "Water Through", true);
                            }
                        }
                        addtowl = false;
                    }
                    Game.Player.Character.Task.ClearTasks(false);
                    Wait(2000);
                    // Set after the 2000 ms wait; any later press at the pump now takes the
                    // put-down branch below.
                    wmode = true;
                }
            }
            if (wmode && distto(wpos) < 2f)
            {
                substitle("Press ~INPUT_JUMP~ to put down the bucket.");
                if (Game.IsControlJustPressed(inputjump))
                {
                    startchore("world_player_chores_bucket_put_down_full", 3000);
                    Wait(2000);
                    wmode = false;
                }
            }
        }

        /// <summary>
        /// Deletes only the blips that still exist. The list itself is emptied only by quitjob.
        /// </summary>
        private void clearwaterblips()
        {
            foreach (Blip b in wlist)
            {
                if (MAP.DOES_BLIP_EXIST((int)b))
                {
                    b.Delete();
                }
            }
        }

        /// <summary>
        /// Pours only with a bucket, at stage 2, and within radius. It moves the area to 3, counts
        /// the pour, and clears every trough blip; the next fetchwater then marks only the troughs
        /// still at 2.
        /// </summary>
        private int pourtrough(Vector3 area, float radius, int stage)
        {
            if (wmode && stage == 2 && distto(area) < radius)
            {
                substitle("Press ~INPUT_JUMP~ to refill the water");
                if (Game.IsControlJustPressed(inputjump))
                {
                    startchore("world_camp_jack_es_bucket_pour", 5000);
                    stage = 3;
                    wcount++;
                    clearwaterblips();
                    Game.Player.Character.Task.ClearTasks(false);
                    Wait(2000);
                    wmode = false;
                }
            }
            return stage;
        }

        /// <summary>
        /// Within 9 units, a bucket allows watering at stage 2; without one, jump plows at stage 0
        /// and plants at stage 1. Planting starts a timed pay when pcount allows, and then the area
        /// waits at stage 2 for water.
        /// </summary>
        private int cropfield(Vector3 area, int stage)
        {
            if (distto(area) < 9f)
            {
                if (wmode)
                {
                    if (stage == 2)
                    {
                        substitle("Press ~INPUT_JUMP~ to water the crop.");
                        if (Game.IsControlJustPressed(inputjump))
                        {
                            startchore("world_camp_jack_es_bucket_pour", 5000);
                            stage = 3;
                            wcount++;
                            Game.Player.Character.Task.ClearTasks(false);
                            Wait(2000);
                            wmode = false;
                        }
                    }
                }
                else
                {
                    if (stage == 0)
                    {
                        substitle("Press ~INPUT_JUMP~ to plow the field.");
                        if (Game.IsControlJustPressed(inputjump))
                        {
                            startchore("world_human_farmer_rake", 5000);
                            Game.Player.Character.Task.ClearTasks(false);
                            Wait(2000);
                            stage = 1;
                        }
                    }
                    if (stage == 1)
                    {
                        substitle("Press ~INPUT_JUMP~ to plant the seeds.");
                        if (Game.IsControlJustPressed(inputjump))
                        {
                            startchore("world_human_farmer_weeding", 10000);
                            Game.Player.Character.Task.ClearTasks(false);
                            Wait(2000);
                            if (pcount)
                            {
                                timedpaybox();
                            }
                            substitle("Water the planted seeds. This is best done at the end after planting all seeds.");
                            Wait(5000);
                            stage = 2;
                        }
                    }
                }
            }
            return stage;
        }

        /// <summary>
        /// Only the highlighted row draws its highlight and reacts to accept, which records the
        /// crop and moves to state 5.
        /// </summary>
        private void menuoption(int index, float y, string plant)
        {
            if (selsection == index)
            {
                drawsel(y);
                if (Game.IsControlJustPressed(inputaccept))
                {
                    toplant = plant;
                    ma = 5;
                    selsection = 0;
                }
            }
        }

        /// <summary>
        /// Within 5 units, reads the plot's stored stage into canpr. A press records the plot and
        /// the press time, and state 3 then measures the hold.
        /// </summary>
        private void checkifatplant(Vector3 c, int pl)
        {
            if (distto(c) < 5f)
            {
                if (pl >= 1 && pl <= 3 && currentlocation == "Big Valley")
                {
                    canpr = int.Parse(MyIni.Read("Plot " + pl + " Stage", "Big Valley Cabin")) == 0;
                }
                if (canpr)
                {
                    RDR2.UI.Screen.DisplaySubtitle("Hold ~INPUT_JUMP~ to open the plant menu.");
                    if (Game.IsControlJustPressed(inputjump))
                    {
                        cplant = pl;
                        timerb = Game.GameTime;
                        ma = 3;
                    }
                }
            }
        }

        /// <summary>
        /// Requests the model with a 10000 ms timeout, then polls every 50 ms until it is loaded,
        /// with no cap on the wait. The new prop is left in temprop and added to the list. The rock
        /// model named here is lowered by 0.5 on Z.
        /// </summary>
        private void spawnproptolist(string modelname, Vector3 pos, Vector3 rot, bool freeze, bool collision, List<Prop> list)
        {
            Model model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                while (!model.IsLoaded)
                {
                    Wait(50);
                }
                temprop = World.CreateProp(model, pos, rot, false, false);
                if (modelname == "mp_big_rock_scan_07")
                {
                    temprop.Position = new Vector3(pos.X, pos.Y, pos.Z - 0.5f);
                }
                temprop.HasCollision = collision;
                if (nextnocollision)
                {
                    temprop.HasCollision = false;
                }
                ENTITY.FREEZE_ENTITY_POSITION((int)temprop, freeze);
                if (!defaultlod)
                {
                    temprop.LodDistance = 900;
                }
                if (!nextpropsvisible)
                {
                    temprop.IsVisible = false;
                }
                list.Add(temprop);
                lastpropindex = list.IndexOf(temprop);
            }
        }

        /// <summary>
        /// Creates a blip whose type comes from objectiveblip and leaves it in loot1blip. addtolist
        /// puts it in bliplist for quitjob, and addtowl puts it in wlist for clearwaterblips.
        /// </summary>
        private void spawnblip(Vector3 c, eBlipSprite blipt, string name, bool addtolist)
        {
            if (blipt == spriteplain)
            {
                objectiveblip = false;
            }
            if (objectiveblip)
            {
                loot1blip = World.CreateBlip(c, blipobjectivetype);
                loot1blip.AddModifier(modifierobjective);
            }
            else
            {
                loot1blip = World.CreateBlip(c, blipnormaltype);
            }
            if (blipt == spriteplain)
            {
                loot1blip.AddModifier(modifierplain);
            }
            loot1blip.Label = name;
            loot1blip.Sprite = blipt;
            if (addtolist)
            {
                bliplist.Add(loot1blip);
                lastblipindex = bliplist.IndexOf(loot1blip);
            }
            if (addtowl)
            {
                wlist.Add(loot1blip);
            }
        }

        private void onKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Prints a subtitle unless debugdisablesubs is true.
        /// </summary>
        private void substitle(string text)
        {
            if (!debugdisablesubs)
            {
                RDR2.UI.Screen.PrintSubtitle(text);
            }
        }

        /// <summary>
        /// Builds a new enabled text element on every call; nothing is cached.
        /// </summary>
        private RDR2.UI.TextElement SetString(PointF xy, string text, float size, Color color)
        {
            RDR2.UI.TextElement element = new RDR2.UI.TextElement(text, xy, size, color, Alignment.Left, true, true);
            element.Enabled = true;
            return element;
        }

        /// <summary>
        /// Draws the box and the first howmanyprompts text rows. Rows 4 to 9 must already be set
        /// before a count above 3 is passed, and a count above nine draws only the box.
        /// </summary>
        private void draws(string text1, string text2, string text3, int howmanyprompts)
        {
            boxprite.Draw();
            Text1 = SetString(new PointF(135f, 170f), text1, 0.35f, Color.White);
            Text2 = SetString(new PointF(135f, 200f), text2, 0.35f, Color.White);
            Text3 = SetString(new PointF(135f, 230f), text3, 0.35f, Color.White);
            RDR2.UI.TextElement[] texts = { Text1, Text2, Text3, Text4, Text5, Text6, Text7, Text8, Text9 };
            if (howmanyprompts <= texts.Length)
            {
                for (int i = 0; i < howmanyprompts; i++)
                {
                    texts[i].Draw();
                }
            }
        }

        /// <summary>
        /// Draws a red bar 290 wide at x 95 and the given y behind the highlighted row.
        /// </summary>
        private void drawsel(float pos)
        {
            boxpritesel = new RDR2.UI.Sprite("generic_textures", "inkroller_1a", new SizeF(290f, 30f), new PointF(95f, pos), Color.FromArgb(235, Color.Red));
            boxpritesel.Draw();
        }

        /// <summary>
        /// fadein picks fade in or fade out over time milliseconds; the call is skipped when
        /// fadeoutsenabled is false.
        /// </summary>
        private void fade(bool fadein, int time)
        {
            if (fadeoutsenabled)
            {
                if (fadein)
                {
                    Game.FadeScreenIn(time);
                }
                else
                {
                    Game.FadeScreenOut(time);
                }
            }
        }

        /// <summary>
        /// Creates the vehicle with heading 0, then applies the full rotation; the result is left
        /// in tempveh.
        /// </summary>
        private void spawnveh(Vector3 pos, Vector3 rot, VehicleHash v)
        {
            tempveh = World.CreateVehicle(v, pos, 0f);
            tempveh.Rotation = rot;
        }

        /// <summary>
        /// Adds the "gooder" and "badder" groups once. It sets like from "gooder" to the player's
        /// group, hate from "badder" to the player's group, and hate between the two groups in both
        /// argument orders.
        /// </summary>
        private void createrelations()
        {
            if (!created)
            {
                World.AddRelationshipGroup("gooder");
                World.SetRelationshipBetweenGroups(relationlike, MISC.GET_HASH_KEY("gooder"), Game.Player.Character.RelationshipGroup);
                World.AddRelationshipGroup("badder");
                World.SetRelationshipBetweenGroups(relationhate, MISC.GET_HASH_KEY("badder"), Game.Player.Character.RelationshipGroup);
                World.SetRelationshipBetweenGroups(relationhate, MISC.GET_HASH_KEY("badder"), MISC.GET_HASH_KEY("gooder"));
                World.SetRelationshipBetweenGroups(relationhate, MISC.GET_HASH_KEY("gooder"), MISC.GET_HASH_KEY("badder"));
                created = true;
            }
        }

        /// <summary>
        /// Raises the offset by addztimes, spawns the prop at that offset, then attaches it to
        /// parent at the same offset and rotation. It relies on temprop being the prop just
        /// spawned.
        /// </summary>
        private void spawnattatchedprop(string model, Vector3 pos, Vector3 rot, Prop parent)
        {
            pos = new Vector3(pos.X, pos.Y, pos.Z + addztimes);
            spawnproptolist(model, pos, rot, true, true, proplist);
            temprop.AttachTo(parent, 0, pos, rot);
            temprop.HasCollision = !nextnocollision;
        }

        /// <summary>
        /// Flips specialwaitover once game time passes the deadline set by timedpaybox.
        /// </summary>
        private void specialwait()
        {
            if (Game.GameTime > specialwaittime)
            {
                specialwaitover = true;
            }
        }

        /// <summary>
        /// Rebuilds Text1 with the message and draws it together with the small background box.
        /// </summary>
        private void helpmessage(string text1)
        {
            Text1 = SetString(new PointF(135f, 170f), text1, 0.35f, Color.White);
            Text1.Draw();
            boxpritemicro.Draw();
        }

        /// <summary>
        /// Same load pattern as spawnproptolist, but the prop is always frozen with LOD 900 and
        /// added to no list; it still overwrites temprop.
        /// </summary>
        private void spawnpropnolist(string model, Vector3 c, Vector3 rot)
        {
            Model propmodel = new Model(model);
            propmodel.Request(10000);
            if (propmodel.IsValid && propmodel.IsInCdImage)
            {
                while (!propmodel.IsLoaded)
                {
                    Wait(50);
                }
                temprop = World.CreateProp(propmodel, c, rot, false, false);
                ENTITY.FREEZE_ENTITY_POSITION((int)temprop, true);
                temprop.LodDistance = 900;
            }
        }

        /// <summary>
        /// Ends a job from either quit path. It stops others from ignoring the player, returns to
        /// state 1, deletes every existing job blip and trough blip, and empties both lists. aband
        /// adds the too-far notice and a 3000 ms pause.
        /// </summary>
        private void quitjob(bool aband)
        {
            PLAYER.SET_EVERYONE_IGNORE_PLAYER((int)Game.Player, false);
            ma = 1;
            foreach (Blip b in bliplist)
            {
                if (MAP.DOES_BLIP_EXIST((int)b))
                {
                    b.Delete();
                }
            }
            clearwaterblips();
            if (aband)
            {
                substitle("You got too far away from the job.");
                Wait(3000);
            }
            wlist.Clear();
            bliplist.Clear();
        }

    }
}
