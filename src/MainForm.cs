/*
 * Runs the main ACARS window. It loads captions from the language file, and the ACARS button opens
 * the FSUIPC connection and starts a one-second timer. Each tick refreshes the simulator offsets,
 * works out fuel burned and a latched flight phase, and queues the display updates onto the UI
 * thread. Cancel stops the timer before closing the connection. Menu items and buttons open the
 * About, preferences, setup and profile dialogs modally and dispose of them afterwards, while
 * settings and resolved texts are copied into fields when the form is built.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Media;
using System.Net;
using System.Xml;
using System.Drawing;
using kACARS_Free.Properties;
using FSUIPC;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Timer = System.Timers.Timer;

namespace kACARS_Free
{
    public sealed partial class MainForm : Form
    {
	    private System.ComponentModel.IContainer components;
		
	    private System.Windows.Forms.Timer Second_Timer;
	    private System.Windows.Forms.Timer MilliSecond_Timer;
		
	    private MenuStrip ToolStripMenu;
	    private ToolStripMenuItem Start_And_Exit_ToolStripMenuItem;
	    private ToolStripMenuItem Start_Set_ToolStripMenuItem;
	    private TabControl Tab_Control;
	    private TabPage Start_TabPage;
		
	    private GroupBox Pilot_Info_Group;
	    private Label Pilot_ID_Label;
	    private TextBox Pilot_ID_TextBox;
	    private Label Password_Label;
	    private TextBox Pilot_Password_TextBox;
	    private Button Log_Button;
	
	    private TextBox FSUIPC_Flight_No_TextBox;
	    private TextBox New_Version_TextBox;
	    private Button Search_Button;
		
	    private GroupBox Dispatch_Group;
		
	    private Label Pilot_Name_Label;
	    private TextBox Pilot_Name_TextBox;
	    private TextBox Flight_Number_TextBox;
		
	    private Label Departure_Airport_Label;
	    private TextBox Departure_Airport_TextBox;
		
	    private Label Destination_Label;
	    private TextBox Destination_TextBox;
	    private Label Alternate_Label;
	    private Label Flight_Phase_Label;
	    private Label Aircraft_Label;
	    private TextBox Alternate_TextBox;
	    private TextBox Aircraft_TextBox;
	    private TextBox Registration_TextBox;
	    private Label Cruise_Speed_Label;
	    private TextBox Cruise_Speed_TextBox2;
	    private TextBox Cruise_Speed_TextBox;
		
	    private Label Cruising_Altitude_Label;
	    private Label Filed_Level_Label;
	    private Label Registration_Label;
	    private TextBox ConfiguredCruiseAltitude_TextBox;
		
	    private Label LocalTime_Label;
	    private TextBox LocalTime_TextBox;
	    private TextBox UtcTime_TextBox;
		
	    private TextBox MachCruiseSpeed_TextBox;
	    private Label UtcTime_Label;
	    private Label MachCruiseSpeed_Label;
	    private Label VoltCruiseSpeed_Label;
        private TextBox VoltCruiseSpeed_TextBox;

	    private Label CommRA_Label;
        private TextBox CommRA_TextBox1;
        private TextBox CommRda_TextBox;
	    private Label CommRda_Label;
	    private Label CommFuel_Label;
        private TextBox CommFuel_TextBox;
	    private Label MaxTanks_Label;
        private TextBox MaxTanks_TextBox;
		
	    private GroupBox Report_Printf_Group;
	    private Button ACARS_Button;
	    private Button Cancel_Button;
	    private Button Progressive_Button;
	    private TextBox Route_TextBox;
	    private Button Route_Button;
	    private TextBox Planned_Route_TextBox;
	    private Button Send_Button;
	    private Button Clear_Button;
	    private TextBox Flight_Phase_TextBox;
	    private TextBox Comment_TextBox;
		
	    private GroupBox Flight_Info_Group;
	    private TextBox SigmetInformation_TextBox;
	    private Label SigmetInformation_Label;
		
	    private Label Comment_Label;
        private ToolStripMenuItem Exit_ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private PictureBox picPicture;
		
	    private Button Update_Button;
	    private Label Version_Label;
	    private ComboBox Flight_Type_ComboBox;
	    private Label Flight_Type_Label;
	    private GroupBox Route_Search_Group;
	    private CheckBox Route_Search_CheckBox;
		
	    private ToolStripMenuItem Start_Help_ToolStripMenuItem;
	    private StatusStrip ToolStrip;
	    private ToolStripStatusLabel Status1_Label;
        private NotifyIcon notifyIcon1;
	    private ToolStripMenuItem About_ToolStripMenuItem;
	    private Button Exit_Button;
	    private bool Log_Status;

	    /// <summary>
	    /// Static, so one timer is shared by all MainForm instances, and each constructor replaces
	    /// it with a new one. Its Elapsed handler runs on a thread-pool thread, not the UI thread.
	    /// </summary>
	    private static Timer Second_Timer_ver;
	    private int flightStatus = 0;
	    private int prevPhase;
	
	    private int prevSpeedBrakesLastKnownPosition;
		
	    /// <summary>
	    /// Fuel weight used so far: the baseline in prev_Totalfuel minus the latest total,
	    /// recomputed on every tick.
	    /// </summary>
	    private double Burned_Fuel = 0;
	    private double Payload = 0;
	    /// <summary>
	    /// Baseline total fuel weight. Zero means no baseline yet, so the next sample becomes the
	    /// baseline.
	    /// </summary>
	    private double prev_Totalfuel = 0;
	    private int Planned_Alt;
	    private double Planned_Burn = 0;
	    private int Total_Flight_Time = 0;
	    private int Cruise_Time = 0;
	    private int Climb_Time = 0;
	    private int Descent_Time = 0;
		
	    private int Transponder;
	    private int Took_Off_Time = 0;
	    private int Took_Off_Time_2 = 0;
	    private int Taxi_Time = 0;
	    private int PopUp_TimeOut;
	    private int prevOnGroundIndicator;
		
	    /// <summary>
	    /// Not latched: recomputed on each tick from the engine latch and the first on-ground
	    /// offset.
	    /// </summary>
	    private bool Flying;
	    private bool Event_Time;
	    /// <summary>
	    /// Event_Landing, Event_Takeoff, Event_Parked and Event_Engines_Started are only ever OR-ed
	    /// in by the timer handler, so once true they stay true and the shown phase can only move
	    /// forward.
	    /// </summary>
	    private bool Event_Landing;
	    private bool Event_Arrived;
	    private bool Event_Takeoff;
	    private bool Event_Back_On_Stand;
	    private bool Event_Pushback = false;
	    private bool Event_Engines_Started;
	    private bool SendIt;
	    private bool Got_Arrival_Gate;
	    private bool Got_Arrival_Stand;
	    private bool Landing_Report;
	    private bool Event_Parked;
		
	    private int Time_Out;
	    private int Total_Engines;
	    private string Current_Status;
		
	    /// <summary>
	    /// Comment_TextBox's back color as it was right after InitializeComponent ran.
	    /// </summary>
	    private Color backupColor;

	    /// <summary>
	    /// These settings are copied once, when the form is constructed; values saved later in
	    /// PreferencesForm do not reach this instance.
	    /// </summary>
	    private string URL = Settings.Default.URL;
	    private bool SearchFlight = Settings.Default.Search_Flight_Number;
	    private bool ViewError = Settings.Default.View_Error;
	    private string PilotID = Settings.Default.PilotID;
	    private string PilotPwd = Settings.Default.Password;
	
	    /// <summary>
	    /// Application.ProductVersion must be in the major.minor[.build[.revision]] form that
	    /// Version parses. This initializer runs before the constructor's try block, so a parse
	    /// failure is not caught there.
	    /// </summary>
	    private Version New_Version = new Version(Application.ProductVersion);
	
	    private bool States = Settings.Default.Ignore_Check;
	
	    private string Language = Settings.Default.Language;
	
	    private string _bfd = StringResolver.GetString(16388762);
		
	    private string _lfd = StringResolver.GetString(16388762);
		
	    private string logFilePath = Application.StartupPath + StringResolver.GetString(16388754);
		
	    private string _strResult = string.Empty;
	    private string SB_Status = string.Empty;
	
	    private CookieContainer cookieContainer = new CookieContainer();
	    private XmlDocument xmlDoc = new XmlDocument();
	    private string strAcars = string.Empty;
	
	    /// <summary>
	    /// Each Offset field registers one simulator address with FSUIPC, and
	    /// FSUIPCConnection.Process fills in every Value at once. The timer handler reads the
	    /// combustion, total fuel, fuel weight per gallon, first on-ground and park brake values.
	    /// </summary>
	    private Offset<short> ElevatorTrim_Offset = new Offset<short>(2892);
	    private Offset<int> ThrustReversers_Offset = new Offset<int>(1396);
	    private Offset<double> FuelWeightPerGallon_Offset = new Offset<double>(716);
	    private Offset<short> TotalFuelQuantity_Offset = new Offset<short>(870);
	    private Offset<int> FuelQtyTank1_Offset = new Offset<int>(692);
	    private Offset<int> FuelQtyTank2_Offset = new Offset<int>(696);
	    private Offset<int> FuelQtyTank3_Offset = new Offset<int>(700);
	    private Offset<int> FuelQtyTank4_Offset = new Offset<int>(712);
	    private Offset<short> EmerPowerAvail_Offset = new Offset<short>(612);
	    private Offset<short> OnTheGround_1_Offset = new Offset<short>(3016);
	    private Offset<int> SimulationPaused_Offset = new Offset<int>(780);
	    private Offset<int> DMEdistance_Offset = new Offset<int>(12784);
	    private Offset<int> ParkBrakePosition_Offset = new Offset<int>(1400);
	    private Offset<short> OnTheGround_2_Offset = new Offset<short>(3098);
	    private Offset<short> ElevatorPosition_Offset = new Offset<short>(1500);
	    private Offset<byte> Transponder_Offset = new Offset<byte>(877);
	    private Offset<byte> Transponder_Position_Offset = new Offset<byte>(876);
	    private Offset<short> SpeedBrakes_Offset = new Offset<short>(2112);
	    private Offset<byte> BatterySwitch_Offset = new Offset<byte>(571);
	    private Offset<byte> BatterySwitch_2_Offset = new Offset<byte>(572);
	    /// <summary>
	    /// The second argument is the string's length in bytes.
	    /// </summary>
	    private Offset<string> Origin_String_Offset = new Offset<string>(15616, 256);
	    private Offset<string> Destination_String_Offset = new Offset<string>(13568, 256);
	    private Offset<long> Latitude_Offset = new Offset<long>(1376);
	    private Offset<long> Longitude_Offset = new Offset<long>(1384);
	    private Offset<int> Engine1Master_Offset = new Offset<int>(2932);
	    private Offset<int> Engine2Master_Offset = new Offset<int>(2940);
	    private Offset<int> Engine3Master_Offset = new Offset<int>(2948);
	    private Offset<int> Engine4Master_Offset = new Offset<int>(2956);
	    private Offset<int> Engine5Master_Offset = new Offset<int>(2964);
	    private Offset<int> Engine6Master_Offset = new Offset<int>(2972);
	    private Offset<int> Engine7Master_Offset = new Offset<int>(2980);
	    private Offset<int> Engine8Master_Offset = new Offset<int>(4676);
	    private Offset<int> Engine9Master_Offset = new Offset<int>(4684);
	    private Offset<int> Engine10Master_Offset = new Offset<int>(4692);
	    private Offset<int> Engine11Master_Offset = new Offset<int>(4700);
	    private Offset<int> Engine1Combustion_Offset = new Offset<int>(2936);
	    private Offset<int> Engine2Combustion_Offset = new Offset<int>(2944);
	    private Offset<int> Engine3Combustion_Offset = new Offset<int>(2952);
	    private Offset<int> Engine4Combustion_Offset = new Offset<int>(2960);
	    private Offset<int> Engine5Combustion_Offset = new Offset<int>(2968);
	    private Offset<int> Engine6Combustion_Offset = new Offset<int>(2976);
	    private Offset<int> Engine7Combustion_Offset = new Offset<int>(2984);
	    private Offset<int> Engine8Combustion_Offset = new Offset<int>(4680);
	    private Offset<int> Engine9Combustion_Offset = new Offset<int>(4688);
	    private Offset<int> Engine10Combustion_Offset = new Offset<int>(4696);
	    private Offset<int> Engine11Combustion_Offset = new Offset<int>(4704);
	
	    private string flightNumber = string.Empty;

	    private string DepartureId = string.Empty;

	    private string Arrival_Id = string.Empty;

	    /// <summary>
	    /// Captured in the constructor after InitializeComponent, so it holds the SIGMET box's
	    /// design-time color.
	    /// </summary>
	    private Color SigmetInformation_BackColor;

	    /// <summary>
	    /// Prompt and message texts are resolved by numeric id through StringResolver once per form
	    /// instance, during field initialization.
	    /// </summary>
	    private string Application_Exit_Ask = StringResolver.GetString(16388738);
	    private string X_Plane_FSW = StringResolver.GetString(16388785);
	    private string ToLog_Window = StringResolver.GetString(16388956);
	    private string Export_Error_Log_key = StringResolver.GetString(16388933);
	    private string Description_Text = StringResolver.GetString(16388970);
	    private string Message_Text_1 = StringResolver.GetString(16388886);
	    private string Message_Text_2 = StringResolver.GetString(16388864);
	    private string Message_Text_3 = StringResolver.GetString(16388911);
	    private string MissionJson4 = StringResolver.GetString(16389083);
	    private string Message_Text_4 = StringResolver.GetString(16389118);
	    private string MissionJson5 = StringResolver.GetString(16389098);
	    private string Message_Text_5 = StringResolver.GetString(16388996);
	    private string Message_Text_6 = StringResolver.GetString(16389042);
	    private string MissionJson9 = StringResolver.GetString(16389208);
	    private string Message_Text_7 = StringResolver.GetString(16389189);
	    private string Message_Text_8 = StringResolver.GetString(16389237);
	    private string MissionJson = StringResolver.GetString(16389216);
	    private string Export_Network_Error_Log = StringResolver.GetString(16389137);
	    private string Message_Text_9 = StringResolver.GetString(16389182);
	    private string Message_Text_10 = StringResolver.GetString(16389158);
		
	    private string CheckAircraftTypeCode = StringResolver.GetString(16389333);
	    private string CheckMissionName = StringResolver.GetString(16389318);
	    private string CheckEngineShutdown = StringResolver.GetString(16389365);
	    private string Message_Text_11 = StringResolver.GetString(16389346);
	    private string Message_Text_12 = StringResolver.GetString(16389269);
	    private string Message_Text_13 = StringResolver.GetString(16389251);
	    private string Message_Text_14 = StringResolver.GetString(16389293);
	    private string Message_Text_15 = StringResolver.GetString(16389471);
	    private string Message_Text_16 = StringResolver.GetString(16389458);
	    private string Message_Text_17 = StringResolver.GetString(16389447);
	    private string Message_Text_18 = StringResolver.GetString(16389501);
	    private string Message_Text_19 = StringResolver.GetString(16389489);
	    private string Message_Text_20 = StringResolver.GetString(16389388);
	    private string Message_Text_21 = StringResolver.GetString(16389433);
	    private string Message_Text_22 = StringResolver.GetString(16389410);
	    private string Message_Text_23 = StringResolver.GetString(16389576);
	    private string Message_Text_24 = StringResolver.GetString(16389620);
	    private string Message_Text_25 = StringResolver.GetString(16389533);
	    private string Message_Text_26 = StringResolver.GetString(16389517);
	    private string Message_Text_27 = StringResolver.GetString(16389555);
	    private string Message_Text_28 = StringResolver.GetString(16389543);
	    private string Message_Text_29 = StringResolver.GetString(16389713);
	    private string Message_Text_30 = StringResolver.GetString(16389754);
	    private string Message_Text_31 = StringResolver.GetString(16389735);
	    private string Message_Text_32 = StringResolver.GetString(16389653);
		
	    private string Message_Text_33 = StringResolver.GetString(16389635);
	    private string Message_Text_34 = StringResolver.GetString(16389671);
	    private string Message_Text_35 = StringResolver.GetString(16389845);
	    private string Message_Text_36 = StringResolver.GetString(16389831);
	    private string Message_Text_37 = StringResolver.GetString(16389875);
	    private string Message_Text_38 = StringResolver.GetString(16389859);
	    private string Message_Text_39 = StringResolver.GetString(16389777);

	    public MainForm()
	    {
		    // Any exception while building the form, such as a missing language file, is shown in
		    // a message box and the form is still created. Steps after the failing one are
		    // skipped, so a failure in InitializeLanguage leaves the timer and saved colors unset.
		    try
		    {
			    InitializeComponent();
			    InitializeLanguage();
			    Version_Label.Text = New_Version.ToString();
			    // Created with 10000 ms, but the Interval is set to 1000 ms two steps later, so
			    // once started the timer ticks every second. AutoReset keeps its default of true,
			    // so it fires repeatedly until it is stopped.
			    Second_Timer_ver = new Timer(10000d);
			    Second_Timer_ver.Elapsed += new ElapsedEventHandler(Second_Timer_ver_Elapsed);
			    Second_Timer_ver.Interval = 1000d;
			    SigmetInformation_BackColor = SigmetInformation_TextBox.BackColor;
			    backupColor = Comment_TextBox.BackColor;
		    }
		    catch (Exception ex)
		    {
			    MessageBox.Show(ex.Message, Error_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		    }
	    }

	    /// <summary>
	    /// Static readonly, so it is initialized before any instance constructor runs and is ready
	    /// for the constructor's catch block even though it is declared after it.
	    /// </summary>
	    private static readonly string Error_Caption = StringResolver.GetString(16389821);

	    private void InitializeLanguage()
	    {
		    // Loads <base directory>\Language\<Language>.xml. The same document is later read for
		    // the Connected text and the phase names, so it must stay loaded for the form's
		    // lifetime.
		    xmlDoc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", Language + ".xml"));
		    Captions.Apply(this, xmlDoc);
	    }

	    private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
	    {
		    // The using block disposes of the dialog once ShowDialog returns, because a modally
		    // shown form is hidden, not disposed, when it closes.
		    using (AboutForm form = new AboutForm()) form.ShowDialog(this);
	    }

	    private void Start_Set_ToolStripMenuItem_Click(object sender, EventArgs e)
	    {
		    using (PreferencesForm form = new PreferencesForm()) form.ShowDialog(this);
	    }

	    private void Start_Help_ToolStripMenuItem_Click(object sender, EventArgs e)
	    {
		    using (SetupForm form = new SetupForm()) form.ShowDialog(this);
	    }

	    private void Update_Button_Click(object sender, EventArgs e)
	    {
		    // Opens ProfileForm modally; that form reads Profiles.xml while it is being
		    // constructed.
		    using (ProfileForm form = new ProfileForm()) form.ShowDialog(this);
	    }

	    private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
	    {
		    // Close runs only on a Yes answer; No leaves the form open.
		    if (MessageBox.Show(Application_Exit_Ask, Text, MessageBoxButtons.YesNo) == DialogResult.Yes) Close();
	    }

	    private void ACARS_Button_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    // Open must succeed before polling starts. If it throws an FSUIPCException, the
			    // message is shown and the timer is never started; other exception types are not
			    // caught here.
			    FSUIPCConnection.Open();
			    Second_Timer_ver.Start();
			    // The text is the "Connected" child of the element named after this form's Name
			    // under the language file's root, and both elements must exist in that file.
			    Status1_Label.Text = xmlDoc.DocumentElement[Name]["Connected"].InnerText;
		    }
		    catch (FSUIPCException ex)
		    {
			    MessageBox.Show(ex.Message, Error_Caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		    }
	    }

	    private void Cancel_Button_Click(object sender, EventArgs e)
	    {
		    // The timer is stopped before the connection closes, so later ticks do not call
		    // Process on a closed connection.
		    Second_Timer_ver.Stop();
		    FSUIPCConnection.Close();
	    }

	    /// <summary>
	    /// Each second this refreshes all offsets, then derives engine state, fuel burned and the
	    /// flight phase, and queues the control updates to the UI thread.
	    /// </summary>
	    private void Second_Timer_ver_Elapsed(object sender, ElapsedEventArgs e)
	    {
		    try
		    {
			    FSUIPCConnection.Process();
		    }
		    catch (FSUIPCException ex)
		    {
			    // On a read failure polling stops and the message goes to the status bar. The
			    // return skips the phase logic, so stale offset values are not used; Cancel still
			    // closes the connection.
			    Second_Timer_ver.Stop();
			    // Controls may only be changed on the UI thread, so the update is queued there
			    // with BeginInvoke instead of being set from this timer thread.
			    BeginInvoke(new Action(() => Status1_Label.Text = ex.Message));
			    return;
		    }
		    // True when any of the eleven combustion offsets is non-zero; for example, engine 2
		    // alone running is enough.
		    bool running = new[] { Engine1Combustion_Offset, Engine2Combustion_Offset, Engine3Combustion_Offset,
			    Engine4Combustion_Offset, Engine5Combustion_Offset, Engine6Combustion_Offset, Engine7Combustion_Offset,
			    Engine8Combustion_Offset, Engine9Combustion_Offset, Engine10Combustion_Offset, Engine11Combustion_Offset }
			    .Any(engine => engine.Value != 0);
		    // Total fuel weight is the quantity offset multiplied by the weight-per-gallon offset.
		    double totalFuel = TotalFuelQuantity_Offset.Value * FuelWeightPerGallon_Offset.Value;
		    // The first non-zero sample becomes the baseline. For example, a first tick of 5000
		    // sets the baseline to 5000 and burned to 0, and a later 4200 gives burned 800. If
		    // fuel rises above the baseline, the result is negative.
		    if (prev_Totalfuel == 0) prev_Totalfuel = totalFuel;
		    Burned_Fuel = prev_Totalfuel - totalFuel;
		    // Latched, so Event_Engines_Started stays true after shutdown and later phases can
		    // still be reached.
		    Event_Engines_Started |= running;
		    // Flying requires that engines have started at some point and that the first on-ground
		    // offset reads zero.
		    Flying = Event_Engines_Started && OnTheGround_1_Offset.Value == 0;
		    Event_Takeoff |= Flying;
		    // A landing can only be recorded after a takeoff, so sitting on the ground before
		    // departure never counts as landed.
		    Event_Landing |= Event_Takeoff && !Flying;
		    // Parked needs a recorded landing, a non-zero park brake and no engine combustion, all
		    // in the same tick.
		    Event_Parked |= Event_Landing && ParkBrakePosition_Offset.Value != 0 && !running;
		    // The most advanced latched stage wins, in the order Parked, Landed, Airborne,
		    // Engines_Started, then At_Gate. For example, after touchdown with engines running the
		    // result is Landed, and setting the brake and shutting down moves it to Parked.
		    string phase = Event_Parked ? "Parked" : Event_Landing ? "Landed" : Event_Takeoff ? "Airborne"
			    : Event_Engines_Started ? "Engines_Started" : "At_Gate";
		    BeginInvoke(new Action(() =>
		    {
			    // The phase name doubles as a language-file key, so each of the five names must
			    // exist as a child element under this form's section.
			    Flight_Phase_TextBox.Text = xmlDoc.DocumentElement[Name][phase].InnerText;
			    // The "0" format rounds to whole units, so 799.6 is shown as 800.
			    CommFuel_TextBox.Text = Burned_Fuel.ToString("0");
			    LocalTime_TextBox.Text = DateTime.Now.ToLongTimeString();
			    UtcTime_TextBox.Text = DateTime.UtcNow.ToLongTimeString();
		    }));
	    }

	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && (components != null))
		    {
			    // Frees the designer-created components before the base form releases its own
			    // resources.
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }
    }
}
