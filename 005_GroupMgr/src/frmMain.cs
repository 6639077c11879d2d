/*
 * Runs the main window of a monitor that watches and controls a Windows service through a
 * ServiceController, and edits its settings, which are read and written through ModifyRegistry. A
 * one-second timer calls UpdateServiceStatus. That method looks the service up, sets the button
 * states and, while the service runs without a connection, starts MonitorThread on OnDataArrived.
 * That thread connects over TCP and reads length-prefixed messages through getPipeData. It sends
 * each message by its three-letter tag to a handler that Invokes back onto the UI thread to fill
 * the users list, the errors list and, in advanced mode, the users tree. clientConnection,
 * monitorStream, binReader, binWriter, MonitorThread and starttime are used by both threads, and
 * closeServiceInfo and ResetConnection tear them down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AdvancedDataGridView;
using DraroLia;
using GroupMgr;

public class frmMain : Form
{
    static string LICENSE_FOLDER_COMPANY = "CLM";
    static string LICENSE_FOLDER_LICFILES = "LicFiles";
    static string LICENSE_FOLDER_NETWORK = "Network";
    /// <summary>
    /// File name that GetFromStamp looks for in the executable's folder.
    /// </summary>
    private const string STAMP_FILENAME = "SelteviaStamp.h";
    /// <summary>
    /// Key searched for in that file; the constructor stores the value found in activationTool.
    /// </summary>
    private const string ACTIVATION_TOOL = "ACTIVATIONTOOL";
    /// <summary>
    /// Set from the -a command-line switch before the form loads; frmMain_Load then adds the users
    /// tree page, and displayUser feeds updateUsersList.
    /// </summary>
    private bool advancedMode;
    private bool isServiceInstalled;
    private bool isServiceRunning;
    private ServiceController myService;
    private ListViewColumnSorter lvUesrsSorter;
    private ListViewItem[] backlistViewUesrs;
    private ListViewColumnSorter lvErrorsSorter;
    private Button btnReload;
    private Button btnLoadEventVwr;
    private StatusBarPanel sBarServiceStatus;
    private StatusBarPanel statusBarPanel2;
    private ToolTip toolTip1;
    private Button btnViewLog;
    public HelpProvider helpProvider1;
    private TabPage tabModules;
    private TreeGridView treeGridView1;
    private IContainer components;
    private MainMenu mnuMain;
    private MenuItem mnuExit;

    private ServiceObj sharedSrv;
    private Label lblInstallationStatus;
    private Button btnStart;
    private Button btnPause;
    private Button btnContinue;
    private Button btnStop;
    private StatusBar sbrServiceStatus;
    private System.Windows.Forms.Timer tmrCheckStatus;
    /// <summary>
    /// binReader and binWriter wrap monitorStream; getPipeData creates all three on first use and
    /// closes and nulls them when a read fails.
    /// </summary>
    private BinaryReader binReader;
    private BinaryWriter binWriter;
    private IPAddress localIp;
    /// <summary>
    /// Null until getPipeData opens it on the monitor thread; btnRemoveUser_Click polls it from the
    /// UI thread to learn when it can write.
    /// </summary>
    private NetworkStream monitorStream;
    /// <summary>
    /// Runs OnDataArrived; displayServiceInfo creates a new thread only when this one is null or no
    /// longer alive.
    /// </summary>
    private Thread MonitorThread;
    private string[] names;
    private string lastUserId;
    /// <summary>
    /// Created by registerMonitorChanel on the monitor thread, and disposed by closeServiceInfo or
    /// by UpdateServiceStatus when the service is seen as stopped.
    /// </summary>
    private TcpClient clientConnection;
    /// <summary>
    /// Because a failed connect ends the monitor thread and the next timer tick starts another,
    /// this flag keeps the error box from appearing once per second; a successful connect resets
    /// it.
    /// </summary>
    private bool connectErrorShown;

    /// <summary>
    /// Signatures used with Invoke to move text received on the monitor thread onto the UI thread;
    /// UserActivationsDelegate also serves loadRemoveUserDialog.
    /// </summary>
    private delegate void ErrorsDelegate(string tmp);

    private delegate void ServerTimeDelegate(string tmp);

    private delegate void UserActivationsDelegate(string tmp);

    /// <summary>
    /// Status-bar icons for the stopped and running states; both stay null if loading them in the
    /// constructor fails.
    /// </summary>
    private Icon srvStopedIcon;
    private Icon srvStartedIcon;

    /// <summary>
    /// Entry point. The named mutex makes a second copy of the program return at once. A first
    /// argument starting with -a turns on advanced mode and leaves HelpPath unset; any other first
    /// argument becomes the help file path. With no arguments, the help file is looked for beside
    /// the executable.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        bool fCreatedNew;
        var myMutex = new Mutex(false, "SelteviaMonitorApp", out fCreatedNew);
        if (!fCreatedNew)
            return;

        Application.EnableVisualStyles();
        var mF = new frmMain();
        if (args.Length > 0)
        {
            if (args[0].StartsWith("-a"))
                mF.Advanced = true;
            else
                mF.HelpPath = args[0];
        }
        else
        {
            var exePath = Assembly.GetExecutingAssembly().Location;
            exePath = Path.GetDirectoryName(exePath);
            mF.HelpPath = Path.Combine(exePath, "LicenseServer.chm");
        }

        Application.Run(mF);
    }

    /// <summary>
    /// Write-only switch; it has effect only if set before Load, because frmMain_Load reads it
    /// once.
    /// </summary>
    public bool Advanced
    {
        set { advancedMode = value; }
    }

    /// <summary>
    /// Monitor port used when the registry holds no port value.
    /// </summary>
    private int monPortNum = 12126;
    /// <summary>
    /// Upper bound enforced on the borrowing-days box and shown in the limit label.
    /// </summary>
    private int borrowingMaxDaysLimit = 28;
    private Button btnAuthorizedBorrow;
    private Button btnBrowseExe;
    private Button btnBrowseLog;

    private TreeGridView expandGrid1;
    private TreeGridNode treeGridNode1;
    private TreeGridNode treeGridNode2;
    private TreeGridNode treeGridNode3;
    private TreeGridColumn treeGridColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private TreeGridColumn treeGridColumn2;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private TreeGridColumn Column1;
    private ImageList imageStrip;
    private DataGridViewImageColumn attachmentColumn;
    private TreeGridColumn subjectColumn;
    private DataGridViewTextBoxColumn fromColumn;
    private DataGridViewTextBoxColumn dateColumn;

    private TreeGridColumn ColUsers;
    private DataGridViewTextBoxColumn ColAppId;
    private DataGridViewTextBoxColumn ColModulesCnt;
    private DataGridViewTextBoxColumn ColModules;
    private Label label3;
    private Label separator3;
    private Label separator2;
    private Label separator1;
    private TextBox textBoxPort;
    private Panel panel1;
    private TabPage tabErrors;
    private Button btnClearErrors;
    private ListView lvErrors;
    private ColumnHeader colHeadErrName;
    private ColumnHeader colHeadErrId;
    private ColumnHeader colHeadDesc;
    private ColumnHeader colHeadTime;
    private TabPage tabUsers;
    private Button btnClear;
    private CheckBox cbShowConnected;
    private ListView listViewUesrs;
    private ColumnHeader colHeadName;
    private ColumnHeader colHeadIp;
    private TabPage tabConfig;
    private Button btnGroupMgr;
    private Button btnLicInfo;

    private TextBox textBoxExe;
    private TextBox textBoxIP;
    private Button btnSaveCfg;
    private Label label4;
    private Label label2;
    private TabControl tabControl1;
    /// <summary>
    /// Full path of the licence manager tool beside the executable; btnLicInfo_Click checks that
    /// the file exists before running it.
    /// </summary>
    private string licInfoPath = "";
    private Button button1;
    private TextBox textBoxGrp;

    private string activationTool = "";
    private Button btnGroupPath;
    private Label label5;
    private ColumnHeader colHeadStartTime;
    private ColumnHeader colHeadStatus;
    private ColumnHeader colProdName;
    private ColumnHeader colHeadActTime;
    private ColumnHeader cmModuleCount;
    /// <summary>
    /// Zero ticks means the service's start time is not known. setServerTime fills it only while it
    /// is zero, and UpdateServiceStatus resets it when the service stops.
    /// </summary>
    private DateTime starttime = new DateTime();

    private Button btnHelp;
    private Button btnRemoveUser;
    private CheckBox checkBoxAllowBorrow;
    private GroupBox groupBoxBorrowing;
    private TextBox textBoxBorrowingMaxDays;
    private Label labelBorrowingMaxDays;
    private Label labelBorrowingMaxDaysLimit;
    private Button btnBorrowedUserList;

	/// <summary>
	/// Resources are initialised before the title, the version and any localised string are read.
	/// The tooltips set here for start, stop and reload are replaced later in this constructor by
	/// the localised ones in UpdateControlsText.
	/// </summary>
	public frmMain()
	{
        InitializeComponent();

        // initialize resources
        ResourcesBridge.Init();

        try
        {
            // These paths are relative to the current working directory, not to the executable; a
            // failure is ignored and leaves both icons null.
            srvStopedIcon = new Icon(".\\Graphics\\OnLineBusy.ico");
            srvStartedIcon = new Icon(".\\Graphics\\OnLine.ico");
        }
        catch
        {
        }

        helpProvider1.SetShowHelp(this, true);

        var version = ResourcesBridge.GetStampVersion();

        // The title is the localised title, a space and the stamp version.
        var str = ResourcesBridge.GetString("IDS_MONITOR_TITLE") + " " + version;
        Text = str;

        toolTip1.SetToolTip(btnStart, Lormefen.selteviaServerRc.BtnStartHelpText);
        toolTip1.SetToolTip(btnStop, Lormefen.selteviaServerRc.BtnStopHelpText);
        toolTip1.SetToolTip(btnReload, Lormefen.selteviaServerRc.BtnReloadHelpText);

        // Each list gets its own sorter, so the column and order clicked in one do not affect the
        // other.
        lvUesrsSorter = new ListViewColumnSorter();
        lvErrorsSorter = new ListViewColumnSorter();
        listViewUesrs.ListViewItemSorter = lvUesrsSorter;
        lvErrors.ListViewItemSorter = lvErrorsSorter;

        // licInfoPath is built from the executable's folder, unlike the icon paths, which depend
        // on the working directory.
        var currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        licInfoPath = Path.Combine(currentPath, "SelteviaLicManager.exe");
        UpdateControlsText();

        //ActivationTool
        activationTool = GetFromStamp(ACTIVATION_TOOL);
    }

    /// <summary>
    /// The indexes rely on the order in InitializeComponent: the tabs are config, users and errors,
    /// and the column headers follow the AddRange order. The tree page added in advanced mode comes
    /// after these three and is not renamed here.
    /// </summary>
    private void UpdateControlsText()
    {
        tabControl1.Controls[0].Text = ResourcesBridge.GetString("IDS_MONITOR_CONFIGURATION");
        tabControl1.Controls[1].Text = ResourcesBridge.GetString("IDS_MONITOR_CLIENTS_ACTIVITIES");
        tabControl1.Controls[2].Text = ResourcesBridge.GetString("IDS_MONITOR_ACCESS_ERRORS");

        label4.Text = ResourcesBridge.GetString("IDS_MONITOR_SERVICE_PATH");
        label2.Text = ResourcesBridge.GetString("IDS_MONITOR_SERVICE_PORT");

        groupBoxBorrowing.Text = ResourcesBridge.GetString("IDS_MONITOR_LICENSE_BORROWING");
        checkBoxAllowBorrow.Text = ResourcesBridge.GetString("IDS_MONITOR_ALLOW_BORROWING");
        btnAuthorizedBorrow.Text = ResourcesBridge.GetString("IDS_MONITOR_AUTHORIZED_USERS");
        btnBorrowedUserList.Text = ResourcesBridge.GetString("IDS_MONITOR_BORROWED_USERS");

        btnSaveCfg.Text = ResourcesBridge.GetString("IDS_MONITOR_SAVE_CONFIG");

        labelBorrowingMaxDays.Text = ResourcesBridge.GetString("IDS_MONITOR_MAX_DAYS_BORROWING");

        // The template receives the day limit as its {0} argument, so the label shows 28.
        var templateStringLimit = ResourcesBridge.GetString("IDS_MONITOR_MAX_DAYS_BORROWING_LIMIT");
        var strLimit = string.Format(templateStringLimit, borrowingMaxDaysLimit);
        labelBorrowingMaxDaysLimit.Text = strLimit;

        // Users columns: 0 name, 1 IP and port, 2 start time, 3 status, 4 product name, 5 action
        // time, 6 modules; displayUser fills its rows in this order.
        listViewUesrs.Columns[0].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_NAME");
        listViewUesrs.Columns[1].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_IP_PORT");
        listViewUesrs.Columns[2].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_START_TIME");
        listViewUesrs.Columns[3].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_STATUS");
        listViewUesrs.Columns[4].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_PROD_NAME");
        listViewUesrs.Columns[5].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_ACTION_TIME");
        listViewUesrs.Columns[6].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_MODULES");
        cbShowConnected.Text = ResourcesBridge.GetString("IDS_MONITOR_SHOW_CONNECTED_USERS");
        btnClear.Text = ResourcesBridge.GetString("IDS_MONITOR_CLEAR");

        btnClearErrors.Text = ResourcesBridge.GetString("IDS_MONITOR_CLEAR");

        lvErrors.Columns[0].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_ERROR_NAME");
        lvErrors.Columns[1].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_ERROR_ID");
        lvErrors.Columns[2].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_DESCRIPTION");
        lvErrors.Columns[3].Text = ResourcesBridge.GetString("IDS_MONITOR_LV_TIME");

        lblInstallationStatus.Text = ResourcesBridge.GetString("IDS_MONITOR_SERVICE_NOT_INSTALLED");
        toolTip1.SetToolTip(btnStart, ResourcesBridge.GetString("IDS_MONITOR_START_TOOLTIP"));
        toolTip1.SetToolTip(btnStop, ResourcesBridge.GetString("IDS_MONITOR_STOP_TOOLTIP"));
        toolTip1.SetToolTip(btnReload, ResourcesBridge.GetString("IDS_MONITOR_RESTART_TOOLTIP"));
        toolTip1.SetToolTip(btnLoadEventVwr, ResourcesBridge.GetString("IDS_MONITOR_EVENT_VIEWER_TOOLTIP"));
        toolTip1.SetToolTip(btnViewLog, ResourcesBridge.GetString("IDS_MONITOR_EVENT_VIEW_LOG_TOOLTIP"));
        toolTip1.SetToolTip(btnLicInfo, ResourcesBridge.GetString("IDS_MONITOR_LIC_INFO_TOOLTIP"));
        toolTip1.SetToolTip(btnGroupMgr, ResourcesBridge.GetString("IDS_MONITOR_GROUP_MANAGER_TOOLTIP"));
        toolTip1.SetToolTip(btnRemoveUser, ResourcesBridge.GetString("IDS_MONITOR_REMOVE_USER_TOOLTIP"));
        toolTip1.SetToolTip(btnSaveCfg, ResourcesBridge.GetString("IDS_MONITOR_SAVE_CONFIG_TOOLTIP"));
    }


    /// <summary>
    /// Disposing the components container also disposes the menu, the status timer and the tooltip,
    /// which were created with it as their container.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
            components?.Dispose();
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Builds and lays out the controls and wires their event handlers. The tree page and its grid
    /// are created here but only added to the tab control by frmMain_Load in advanced mode. Layout
    /// is suspended while controls are added and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
        mnuMain = new MainMenu(components);
        mnuExit = new MenuItem();
        lblInstallationStatus = new Label();
        btnStop = new Button();
        btnPause = new Button();
        btnStart = new Button();
        btnContinue = new Button();
        btnViewLog = new Button();
        btnReload = new Button();
        btnLoadEventVwr = new Button();
        tabModules = new TabPage();
        treeGridView1 = new TreeGridView();
        ColUsers = new TreeGridColumn();
        ColAppId = new DataGridViewTextBoxColumn();
        ColModulesCnt = new DataGridViewTextBoxColumn();
        ColModules = new DataGridViewTextBoxColumn();
        sbrServiceStatus = new StatusBar();
        sBarServiceStatus = new StatusBarPanel();
        statusBarPanel2 = new StatusBarPanel();
        tmrCheckStatus = new System.Windows.Forms.Timer(components);
        toolTip1 = new ToolTip(components);
        helpProvider1 = new HelpProvider();
        tabErrors = new TabPage();
        btnClearErrors = new Button();
        lvErrors = new ListView();
        colHeadErrName = new ColumnHeader();
        colHeadErrId = new ColumnHeader();
        colHeadDesc = new ColumnHeader();
        colHeadTime = new ColumnHeader();
        tabUsers = new TabPage();
        btnClear = new Button();
        cbShowConnected = new CheckBox();
        listViewUesrs = new ListView();
        colHeadName = new ColumnHeader();
        colHeadIp = new ColumnHeader();
        colHeadStartTime = new ColumnHeader();
        colHeadStatus = new ColumnHeader();
        colProdName = new ColumnHeader();
        colHeadActTime = new ColumnHeader();
        cmModuleCount = new ColumnHeader();
        tabConfig = new TabPage();
        groupBoxBorrowing = new GroupBox();
        btnBorrowedUserList = new Button();
        labelBorrowingMaxDaysLimit = new Label();
        textBoxBorrowingMaxDays = new TextBox();
        labelBorrowingMaxDays = new Label();
        btnAuthorizedBorrow = new Button();
        checkBoxAllowBorrow = new CheckBox();
        btnBrowseExe = new Button();
        btnBrowseLog = new Button();
        textBoxExe = new TextBox();
        textBoxIP = new TextBox();
        label4 = new Label();
        label2 = new Label();
        btnRemoveUser = new Button();
        btnLicInfo = new Button();
        btnGroupMgr = new Button();
        btnSaveCfg = new Button();
        tabControl1 = new TabControl();
        panel1 = new Panel();
        btnHelp = new Button();
        separator3 = new Label();
        separator2 = new Label();
        separator1 = new Label();
        tabModules.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)treeGridView1).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sBarServiceStatus).BeginInit();
        ((System.ComponentModel.ISupportInitialize)statusBarPanel2).BeginInit();
        tabErrors.SuspendLayout();
        tabUsers.SuspendLayout();
        tabConfig.SuspendLayout();
        groupBoxBorrowing.SuspendLayout();
        tabControl1.SuspendLayout();
        panel1.SuspendLayout();
        SuspendLayout();
        // 
        // mnuExit
        // 
        mnuExit.Index = -1;
        mnuExit.Text = Lormefen.selteviaServerRc.MnuExitText;
        mnuExit.Click += new EventHandler(mnuExit_Click);
        // 
        // lblInstallationStatus
        // 
        lblInstallationStatus.ForeColor = System.Drawing.SystemColors.ActiveCaption;
        resources.ApplyResources(lblInstallationStatus, "lblInstallationStatus");
        lblInstallationStatus.Name = "lblInstallationStatus";
        // 
        // btnStop
        // 
        btnStop.AccessibleDescription = Lormefen.selteviaServerRc.BtnStopAccessibleDescription;
        btnStop.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnStop, "btnStop");
        btnStop.Image = Lormefen.selteviaServerRc.stop;
        btnStop.Name = "btnStop";
        btnStop.UseVisualStyleBackColor = true;
        btnStop.Click += new EventHandler(btnStop_Click);
        // 
        // btnPause
        // 
        resources.ApplyResources(btnPause, "btnPause");
        btnPause.Name = "btnPause";
        // 
        // btnStart
        // 
        btnStart.AccessibleDescription = Lormefen.selteviaServerRc.BtnStartAccessibleDescription;
        resources.ApplyResources(btnStart, "btnStart");
        btnStart.FlatAppearance.BorderSize = 0;
        btnStart.Image = Lormefen.selteviaServerRc.start;
        btnStart.Name = "btnStart";
        btnStart.UseVisualStyleBackColor = true;
        btnStart.Click += new EventHandler(btnStart_Click);
        // 
        // btnContinue
        // 
        resources.ApplyResources(btnContinue, "btnContinue");
        btnContinue.Name = "btnContinue";
        // 
        // btnViewLog
        // 
        btnViewLog.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnViewLog, "btnViewLog");
        btnViewLog.Image = Lormefen.selteviaServerRc.ViewLog;
        btnViewLog.Name = "btnViewLog";
        btnViewLog.UseVisualStyleBackColor = true;
        btnViewLog.Click += new EventHandler(btnViewLog_Click);
        // 
        // btnReload
        // 
        btnReload.AccessibleDescription = Lormefen.selteviaServerRc.BtnReloadAccessibleDescription;
        resources.ApplyResources(btnReload, "btnReload");
        btnReload.FlatAppearance.BorderSize = 0;
        btnReload.Image = Lormefen.selteviaServerRc.restart;
        btnReload.Name = "btnReload";
        btnReload.UseVisualStyleBackColor = true;
        btnReload.Click += new EventHandler(btnReload_Click);
        // 
        // btnLoadEventVwr
        // 
        btnLoadEventVwr.BackColor = Color.White;
        btnLoadEventVwr.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnLoadEventVwr, "btnLoadEventVwr");
        btnLoadEventVwr.Image = Lormefen.selteviaServerRc.EventViewer;
        btnLoadEventVwr.Name = "btnLoadEventVwr";
        helpProvider1.SetShowHelp(btnLoadEventVwr, ((bool)(resources.GetObject("btnLoadEventVwr.ShowHelp"))));
        btnLoadEventVwr.UseVisualStyleBackColor = true;
        btnLoadEventVwr.Click += new EventHandler(btnLoadEventVwr_Click);
        // 
        // tabModules
        // 
        tabModules.Controls.Add(treeGridView1);
        resources.ApplyResources(tabModules, "tabModules");
        tabModules.Name = "tabModules";
        tabModules.UseVisualStyleBackColor = true;
        // 
        // treeGridView1
        // 
        treeGridView1.AllowUserToAddRows = false;
        treeGridView1.AllowUserToDeleteRows = false;
        treeGridView1.Columns.AddRange(new DataGridViewColumn[] { ColUsers, ColAppId, ColModulesCnt, ColModules });
        treeGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
        treeGridView1.ImageList = null;
        resources.ApplyResources(treeGridView1, "treeGridView1");
        treeGridView1.Name = "treeGridView1";
        // 
        // ColUsers
        // 
        ColUsers.DefaultNodeImage = null;
        ColUsers.Name = "ColUsers";
        ColUsers.Resizable = DataGridViewTriState.True;
        ColUsers.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // ColAppId
        // 
        ColAppId.Name = "ColAppId";
        ColAppId.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // ColModulesCnt
        // 
        ColModulesCnt.Name = "ColModulesCnt";
        ColModulesCnt.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // ColModules
        // 
        ColModules.Name = "ColModules";
        ColModules.SortMode = DataGridViewColumnSortMode.NotSortable;
        // 
        // sbrServiceStatus
        // 
        resources.ApplyResources(sbrServiceStatus, "sbrServiceStatus");
        sbrServiceStatus.Name = "sbrServiceStatus";
        sbrServiceStatus.Panels.AddRange(new[] { sBarServiceStatus, statusBarPanel2 });
        helpProvider1.SetShowHelp(sbrServiceStatus, ((bool)(resources.GetObject("sbrServiceStatus.ShowHelp"))));
        sbrServiceStatus.ShowPanels = true;
        sbrServiceStatus.SizingGrip = false;
        // 
        // sBarServiceStatus
        // 
        sBarServiceStatus.AutoSize = StatusBarPanelAutoSize.Spring;
        resources.ApplyResources(sBarServiceStatus, "sBarServiceStatus");
        // 
        // statusBarPanel2
        // 
        statusBarPanel2.Icon = Lormefen.selteviaServerRc.statusBarPanel2_Icon;
        resources.ApplyResources(statusBarPanel2, "statusBarPanel2");
        // 
        // tmrCheckStatus
        // 
        tmrCheckStatus.Interval = 1000;
        tmrCheckStatus.Tick += new EventHandler(tmrCheckStatus_Tick);
        // 
        // toolTip1
        // 
        toolTip1.ForeColor = System.Drawing.SystemColors.HotTrack;
        // 
        // tabErrors
        // 
        tabErrors.Controls.Add(btnClearErrors);
        tabErrors.Controls.Add(lvErrors);
        resources.ApplyResources(tabErrors, "tabErrors");
        tabErrors.Name = "tabErrors";
        helpProvider1.SetShowHelp(tabErrors, ((bool)(resources.GetObject("tabErrors.ShowHelp"))));
        tabErrors.Text = Lormefen.selteviaServerRc.TabErrorsText;
        tabErrors.UseVisualStyleBackColor = true;
        // 
        // btnClearErrors
        // 
        resources.ApplyResources(btnClearErrors, "btnClearErrors");
        btnClearErrors.Name = "btnClearErrors";
        helpProvider1.SetShowHelp(btnClearErrors, ((bool)(resources.GetObject("btnClearErrors.ShowHelp"))));
        btnClearErrors.Text = Lormefen.selteviaServerRc.BtnClearText;
        btnClearErrors.UseVisualStyleBackColor = true;
        btnClearErrors.Click += new EventHandler(btnClearErrors_Click);
        // 
        // lvErrors
        // 
        lvErrors.Columns.AddRange(new[] { colHeadErrName, colHeadErrId, colHeadDesc, colHeadTime });
        lvErrors.HideSelection = false;
        resources.ApplyResources(lvErrors, "lvErrors");
        lvErrors.Name = "lvErrors";
        helpProvider1.SetShowHelp(lvErrors, ((bool)(resources.GetObject("lvErrors.ShowHelp"))));
        lvErrors.UseCompatibleStateImageBehavior = false;
        lvErrors.View = View.Details;
        lvErrors.ColumnClick += new ColumnClickEventHandler(lvErrors_ColumnClick);
        // 
        // colHeadErrName
        // 
        resources.ApplyResources(colHeadErrName, "colHeadErrName");
        // 
        // colHeadErrId
        // 
        colHeadErrId.Text = Lormefen.selteviaServerRc.ColHeadErrIdText;
        resources.ApplyResources(colHeadErrId, "colHeadErrId");
        // 
        // colHeadDesc
        // 
        colHeadDesc.Text = Lormefen.selteviaServerRc.ColHeadDescText;
        resources.ApplyResources(colHeadDesc, "colHeadDesc");
        // 
        // colHeadTime
        // 
        colHeadTime.Text = Lormefen.selteviaServerRc.ColHeadTimeText;
        resources.ApplyResources(colHeadTime, "colHeadTime");
        // 
        // tabUsers
        // 
        tabUsers.BackColor = Color.Transparent;
        tabUsers.Controls.Add(btnClear);
        tabUsers.Controls.Add(cbShowConnected);
        tabUsers.Controls.Add(listViewUesrs);
        resources.ApplyResources(tabUsers, "tabUsers");
        tabUsers.Name = "tabUsers";
        helpProvider1.SetShowHelp(tabUsers, ((bool)(resources.GetObject("tabUsers.ShowHelp"))));
        tabUsers.Text = Lormefen.selteviaServerRc.TabUsersText;
        tabUsers.UseVisualStyleBackColor = true;
        // 
        // btnClear
        // 
        resources.ApplyResources(btnClear, "btnClear");
        btnClear.Name = "btnClear";
        helpProvider1.SetShowHelp(btnClear, ((bool)(resources.GetObject("btnClear.ShowHelp"))));
        btnClear.Text = Lormefen.selteviaServerRc.BtnClearText;
        btnClear.UseVisualStyleBackColor = true;
        btnClear.Click += new EventHandler(btnClear_Click);
        // 
        // cbShowConnected
        // 
        resources.ApplyResources(cbShowConnected, "cbShowConnected");
        cbShowConnected.Name = "cbShowConnected";
        helpProvider1.SetShowHelp(cbShowConnected, ((bool)(resources.GetObject("cbShowConnected.ShowHelp"))));
        cbShowConnected.Text = Lormefen.selteviaServerRc.CbShowConnectedText;
        cbShowConnected.UseVisualStyleBackColor = true;
        cbShowConnected.CheckedChanged += new EventHandler(cbShowConnected_CheckedChanged);
        // 
        // listViewUesrs
        // 
        listViewUesrs.Columns.AddRange(new[] { colHeadName, colHeadIp, colHeadStartTime, colHeadStatus, colProdName, colHeadActTime, cmModuleCount });
        resources.ApplyResources(listViewUesrs, "listViewUesrs");
        listViewUesrs.HideSelection = false;
        listViewUesrs.Name = "listViewUesrs";
        helpProvider1.SetShowHelp(listViewUesrs, ((bool)(resources.GetObject("listViewUesrs.ShowHelp"))));
        listViewUesrs.Sorting = SortOrder.Ascending;
        listViewUesrs.UseCompatibleStateImageBehavior = false;
        listViewUesrs.View = View.Details;
        listViewUesrs.ColumnClick += new ColumnClickEventHandler(listViewUesrs_ColumnClick);
        // 
        // colHeadName
        // 
        colHeadName.Text = Lormefen.selteviaServerRc.ColHeadNameText;
        resources.ApplyResources(colHeadName, "colHeadName");
        // 
        // colHeadIp
        // 
        colHeadIp.Text = Lormefen.selteviaServerRc.ColHeadIpText;
        resources.ApplyResources(colHeadIp, "colHeadIp");
        // 
        // colHeadStartTime
        // 
        colHeadStartTime.Text = Lormefen.selteviaServerRc.ColHeadStartTimeText;
        resources.ApplyResources(colHeadStartTime, "colHeadStartTime");
        // 
        // colHeadStatus
        // 
        colHeadStatus.Text = Lormefen.selteviaServerRc.ColHeadStatusText;
        // 
        // colProdName
        // 
        resources.ApplyResources(colProdName, "colProdName");
        // 
        // colHeadActTime
        // 
        colHeadActTime.Text = Lormefen.selteviaServerRc.ColHeadActTimeText;
        resources.ApplyResources(colHeadActTime, "colHeadActTime");
        // 
        // cmModuleCount
        // 
        cmModuleCount.Text = Lormefen.selteviaServerRc.CmModuleCountText;
        resources.ApplyResources(cmModuleCount, "cmModuleCount");
        // 
        // tabConfig
        // 
        tabConfig.Controls.Add(groupBoxBorrowing);
        tabConfig.Controls.Add(btnBrowseExe);
        tabConfig.Controls.Add(btnBrowseLog);
        tabConfig.Controls.Add(textBoxExe);
        tabConfig.Controls.Add(textBoxIP);
        tabConfig.Controls.Add(label4);
        tabConfig.Controls.Add(label2);
        resources.ApplyResources(tabConfig, "tabConfig");
        tabConfig.Name = "tabConfig";
        helpProvider1.SetShowHelp(tabConfig, ((bool)(resources.GetObject("tabConfig.ShowHelp"))));
        tabConfig.Text = Lormefen.selteviaServerRc.TabConfigText;
        tabConfig.UseVisualStyleBackColor = true;
        // 
        // groupBoxBorrowing
        // 
        groupBoxBorrowing.Controls.Add(btnBorrowedUserList);
        groupBoxBorrowing.Controls.Add(labelBorrowingMaxDaysLimit);
        groupBoxBorrowing.Controls.Add(textBoxBorrowingMaxDays);
        groupBoxBorrowing.Controls.Add(labelBorrowingMaxDays);
        groupBoxBorrowing.Controls.Add(btnAuthorizedBorrow);
        groupBoxBorrowing.Controls.Add(checkBoxAllowBorrow);
        resources.ApplyResources(groupBoxBorrowing, "groupBoxBorrowing");
        groupBoxBorrowing.Name = "groupBoxBorrowing";
        groupBoxBorrowing.TabStop = false;
        // 
        // btnBorrowedUserList
        // 
        btnBorrowedUserList.BackColor = Color.White;
        resources.ApplyResources(btnBorrowedUserList, "btnBorrowedUserList");
        btnBorrowedUserList.Name = "btnBorrowedUserList";
        helpProvider1.SetShowHelp(btnBorrowedUserList, ((bool)(resources.GetObject("btnBorrowedUserList.ShowHelp"))));
        btnBorrowedUserList.UseVisualStyleBackColor = true;
        btnBorrowedUserList.Click += new EventHandler(btnBorrowedUserList_Click);
        // 
        // labelBorrowingMaxDaysLimit
        // 
        resources.ApplyResources(labelBorrowingMaxDaysLimit, "labelBorrowingMaxDaysLimit");
        labelBorrowingMaxDaysLimit.Name = "labelBorrowingMaxDaysLimit";
        helpProvider1.SetShowHelp(labelBorrowingMaxDaysLimit, ((bool)(resources.GetObject("labelBorrowingMaxDaysLimit.ShowHelp"))));
        // 
        // textBoxBorrowingMaxDays
        // 
        resources.ApplyResources(textBoxBorrowingMaxDays, "textBoxBorrowingMaxDays");
        textBoxBorrowingMaxDays.Name = "textBoxBorrowingMaxDays";
        textBoxBorrowingMaxDays.TextChanged += new EventHandler(textBoxBorrowingMaxDays_TextChanged);
        // 
        // labelBorrowingMaxDays
        // 
        resources.ApplyResources(labelBorrowingMaxDays, "labelBorrowingMaxDays");
        labelBorrowingMaxDays.Name = "labelBorrowingMaxDays";
        // 
        // btnAuthorizedBorrow
        // 
        btnAuthorizedBorrow.BackColor = Color.White;
        resources.ApplyResources(btnAuthorizedBorrow, "btnAuthorizedBorrow");
        btnAuthorizedBorrow.Name = "btnAuthorizedBorrow";
        helpProvider1.SetShowHelp(btnAuthorizedBorrow, ((bool)(resources.GetObject("btnAuthorizedBorrow.ShowHelp"))));
        btnAuthorizedBorrow.UseVisualStyleBackColor = true;
        btnAuthorizedBorrow.Click += new EventHandler(btnAuthorizedBorrow_Click);
        // 
        // checkBoxAllowBorrow
        // 
        resources.ApplyResources(checkBoxAllowBorrow, "checkBoxAllowBorrow");
        checkBoxAllowBorrow.Name = "checkBoxAllowBorrow";
        checkBoxAllowBorrow.UseVisualStyleBackColor = true;
        // 
        // btnBrowseExe
        // 
        resources.ApplyResources(btnBrowseExe, "btnBrowseExe");
        btnBrowseExe.Name = "btnBrowseExe";
        helpProvider1.SetShowHelp(btnBrowseExe, ((bool)(resources.GetObject("btnBrowseExe.ShowHelp"))));
        btnBrowseExe.UseVisualStyleBackColor = true;
        btnBrowseExe.Click += new EventHandler(mBrowse_Click);
        // 
        // btnBrowseLog
        // 
        resources.ApplyResources(btnBrowseLog, "btnBrowseLog");
        btnBrowseLog.Name = "btnBrowseLog";
        helpProvider1.SetShowHelp(btnBrowseLog, ((bool)(resources.GetObject("btnBrowseLog.ShowHelp"))));
        btnBrowseLog.UseVisualStyleBackColor = true;
        btnBrowseLog.Click += new EventHandler(mBrowse_Click);
        // 
        // textBoxExe
        // 
        resources.ApplyResources(textBoxExe, "textBoxExe");
        textBoxExe.Name = "textBoxExe";
        helpProvider1.SetShowHelp(textBoxExe, ((bool)(resources.GetObject("textBoxExe.ShowHelp"))));
        // 
        // textBoxIP
        // 
        resources.ApplyResources(textBoxIP, "textBoxIP");
        textBoxIP.Name = "textBoxIP";
        helpProvider1.SetShowHelp(textBoxIP, ((bool)(resources.GetObject("textBoxIP.ShowHelp"))));
        textBoxIP.TextChanged += new EventHandler(textBoxIp_TextChanged);
        // 
        // label4
        // 
        resources.ApplyResources(label4, "label4");
        label4.Name = "label4";
        helpProvider1.SetShowHelp(label4, ((bool)(resources.GetObject("label4.ShowHelp"))));
        // 
        // label2
        // 
        resources.ApplyResources(label2, "label2");
        label2.Name = "label2";
        helpProvider1.SetShowHelp(label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
        // 
        // btnRemoveUser
        // 
        btnRemoveUser.BackColor = Color.White;
        btnRemoveUser.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnRemoveUser, "btnRemoveUser");
        btnRemoveUser.Image = Lormefen.selteviaServerRc.RemoveUser;
        btnRemoveUser.Name = "btnRemoveUser";
        helpProvider1.SetShowHelp(btnRemoveUser, ((bool)(resources.GetObject("btnRemoveUser.ShowHelp"))));
        btnRemoveUser.UseVisualStyleBackColor = true;
        btnRemoveUser.Click += new EventHandler(btnRemoveUser_Click);
        // 
        // btnLicInfo
        // 
        btnLicInfo.BackColor = Color.White;
        btnLicInfo.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnLicInfo, "btnLicInfo");
        btnLicInfo.Image = Lormefen.selteviaServerRc.LicenseManager;
        btnLicInfo.Name = "btnLicInfo";
        helpProvider1.SetShowHelp(btnLicInfo, ((bool)(resources.GetObject("btnLicInfo.ShowHelp"))));
        btnLicInfo.UseVisualStyleBackColor = true;
        btnLicInfo.Click += new EventHandler(btnLicInfo_Click);
        // 
        // btnGroupMgr
        // 
        btnGroupMgr.BackColor = Color.White;
        btnGroupMgr.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnGroupMgr, "btnGroupMgr");
        btnGroupMgr.Image = Lormefen.selteviaServerRc.groups;
        btnGroupMgr.Name = "btnGroupMgr";
        helpProvider1.SetShowHelp(btnGroupMgr, ((bool)(resources.GetObject("btnGroupMgr.ShowHelp"))));
        btnGroupMgr.UseVisualStyleBackColor = true;
        btnGroupMgr.Click += new EventHandler(launchGroupMgr);
        // 
        // btnSaveCfg
        // 
        btnSaveCfg.BackColor = Color.White;
        btnSaveCfg.FlatAppearance.BorderSize = 0;
        resources.ApplyResources(btnSaveCfg, "btnSaveCfg");
        btnSaveCfg.Name = "btnSaveCfg";
        helpProvider1.SetShowHelp(btnSaveCfg, ((bool)(resources.GetObject("btnSaveCfg.ShowHelp"))));
        btnSaveCfg.UseVisualStyleBackColor = true;
        btnSaveCfg.Click += new EventHandler(saveCfg);
        // 
        // tabControl1
        // 
        tabControl1.Controls.Add(tabConfig);
        tabControl1.Controls.Add(tabUsers);
        tabControl1.Controls.Add(tabErrors);
        resources.ApplyResources(tabControl1, "tabControl1");
        tabControl1.Multiline = true;
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        helpProvider1.SetShowHelp(tabControl1, ((bool)(resources.GetObject("tabControl1.ShowHelp"))));
        // 
        // panel1
        // 
        panel1.BackColor = Color.White;
        panel1.Controls.Add(btnHelp);
        panel1.Controls.Add(separator3);
        panel1.Controls.Add(separator2);
        panel1.Controls.Add(separator1);
        panel1.Controls.Add(btnViewLog);
        panel1.Controls.Add(btnRemoveUser);
        panel1.Controls.Add(btnStop);
        panel1.Controls.Add(btnReload);
        panel1.Controls.Add(btnLicInfo);
        panel1.Controls.Add(btnLoadEventVwr);
        panel1.Controls.Add(btnStart);
        panel1.Controls.Add(btnGroupMgr);
        panel1.ForeColor = SystemColors.ControlText;
        resources.ApplyResources(panel1, "panel1");
        panel1.Name = "panel1";
        helpProvider1.SetShowHelp(panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
        panel1.Paint += new PaintEventHandler(panel1_Paint);
        // 
        // btnHelp
        // 
        btnHelp.BackColor = Color.FromArgb(16, 134, 244);
        resources.ApplyResources(btnHelp, "btnHelp");
        btnHelp.ForeColor = Color.White;
        btnHelp.Name = "btnHelp";
        btnHelp.UseVisualStyleBackColor = false;
        btnHelp.Click += new EventHandler(btnHelp_Click);
        // 
        // separator3
        // 
        separator3.BorderStyle = BorderStyle.Fixed3D;
        resources.ApplyResources(separator3, "separator3");
        separator3.Name = "separator3";
        helpProvider1.SetShowHelp(separator3, ((bool)(resources.GetObject("separator3.ShowHelp"))));
        // 
        // separator2
        // 
        separator2.BorderStyle = BorderStyle.Fixed3D;
        resources.ApplyResources(separator2, "separator2");
        separator2.Name = "separator2";
        helpProvider1.SetShowHelp(separator2, ((bool)(resources.GetObject("separator2.ShowHelp"))));
        // 
        // separator1
        // 
        separator1.BorderStyle = BorderStyle.Fixed3D;
        resources.ApplyResources(separator1, "separator1");
        separator1.Name = "separator1";
        // 
        // frmMain
        // 
        resources.ApplyResources(this, "$this");
        Controls.Add(panel1);
        Controls.Add(tabControl1);
        Controls.Add(sbrServiceStatus);
        Controls.Add(lblInstallationStatus);
        Controls.Add(btnSaveCfg);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        Menu = mnuMain;
        Name = "frmMain";
        helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
        FormClosing += new FormClosingEventHandler(frmMain_FormClosing);
        Load += new EventHandler(frmMain_Load);
        tabModules.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)treeGridView1).EndInit();
        ((System.ComponentModel.ISupportInitialize)sBarServiceStatus).EndInit();
        ((System.ComponentModel.ISupportInitialize)statusBarPanel2).EndInit();
        tabErrors.ResumeLayout(false);
        tabUsers.ResumeLayout(false);
        tabUsers.PerformLayout();
        tabConfig.ResumeLayout(false);
        tabConfig.PerformLayout();
        groupBoxBorrowing.ResumeLayout(false);
        groupBoxBorrowing.PerformLayout();
        tabControl1.ResumeLayout(false);
        panel1.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    #region Events

    private void mnuExit_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Stops the service, then reloads the settings shown on the config tab.
    /// </summary>
    private void btnStop_Click(object sender, EventArgs e)
    {
        stopService(true);
    }

	/// <summary>
	/// Asks the service to stop and blocks the UI thread for up to 60 seconds until it reports
	/// Stopped. Any failure, including the wait timing out, shows a localised message, or English
	/// text when a resource string is empty. It then returns before the status and settings are
	/// refreshed. btnReload_Click passes false because it starts the service right after.
	/// </summary>
	private void stopService(bool withRefresh)
	{
		try
		{
			myService.Stop();
			myService.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 60));
		}
		catch (Exception )
		{
			var message = DraroLia.ResourcesBridge.GetString("IDS_MONITOR_STOP_ERROR");
			var str = ResourcesBridge.GetString("IDS_MONITOR_FATAL_ERROR");
			if (string.IsNullOrEmpty(message))
			{
				message = "Could not stop AlveNor !" + Environment.NewLine + "for more details see log file.";
			}
			if (string.IsNullOrEmpty(str))
			{
				str = "FATAL ERROR";
			}

			MessageBox.Show(message, str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
	    UpdateServiceStatus();
        if (withRefresh)
            FillDefaults();
	}

    private static string GetLicFolder()
    {
        return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LICENSE_FOLDER_COMPANY), LICENSE_FOLDER_LICFILES), LICENSE_FOLDER_NETWORK);
    }

    /// <summary>
    /// Refuses to start unless the service's licence folder holds at least one file ending in .cml, matched
    /// without regard to case. Waits up to 60 seconds for Running. A missing folder or a timeout
    /// ends in the start-error message.
    /// </summary>
    private void btnStart_Click(object sender, EventArgs e)
    {
        try
        {
            var files = Directory.EnumerateFiles(XmlBridge.GetLicFolder());

            if (!files.Any(file => file.ToLower().EndsWith(".cml")))
            {
                var str = ResourcesBridge.GetString("IDS_MONITOR_FATAL_ERROR");
                MessageBox.Show(ResourcesBridge.GetString("IDS_MONITOR_NO_LIC_FILES_ERROR"), str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // After a successful start the status is refreshed at once; this also starts the
            // monitor connection when the service already reports Running.
            myService.Start();
            myService.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 60));
            UpdateServiceStatus();
            FillDefaults();
        }
        catch (Exception )
        {
            var message = ResourcesBridge.GetString("IDS_MONITOR_START_ERROR");
            var str = ResourcesBridge.GetString("IDS_MONITOR_FATAL_ERROR");
            if (string.IsNullOrEmpty(message))
            {
                message = "Could not start AlveNor !" + Environment.NewLine + "for more details see log file.";
            }
            if (string.IsNullOrEmpty(str))
            {
                str = "FATAL ERROR";
            }

            MessageBox.Show(message, str, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }


    private void btnVerifyInstall_Click(object sender, EventArgs e)
    {
        CheckServiceInstallation();
    }

    /// <summary>
    /// Tears down the monitor link. While connected, it writes the 32-bit integer 5 through
    /// binWriter, then disposes the client; after a 100 ms pause it aborts the monitor thread.
    /// Errors are ignored so that closing the form is not interrupted. monitorStream, binReader and
    /// binWriter are left as they are; ResetConnection clears the stream afterwards.
    /// </summary>
    private void closeServiceInfo()
    {
        try
        {
            if (clientConnection != null && clientConnection.Connected)
            {
                if (binWriter != null)
                    binWriter.Write(5);
                clientConnection.Dispose();
                clientConnection = null;
            }
        }
        catch
        {
        }

        Thread.Sleep(100);
        try
        {
            if (MonitorThread != null && MonitorThread.IsAlive)
                MonitorThread.Abort();
            MonitorThread = null;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Advanced mode adds the users tree page before the service check. The status timer starts before
    /// the first status update.
    /// </summary>
    private void frmMain_Load(object sender, EventArgs e)
    {
		if (advancedMode)
		{
			tabControl1.Controls.Add(tabModules);
		}
		// The service is looked up first so that UpdateServiceStatus below can use myService.
		CheckServiceInstallation();
        try
        {
            // When several IPv4 addresses exist, the last one listed wins; IPv6 addresses are
            // skipped.
            foreach (var addr in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
            {
                if (addr.AddressFamily == AddressFamily.InterNetwork)
                    localIp = addr;
            }
            // The SelteviaLmLocalIp setting, when present, names the server's address instead (e.g. 127.0.0.1).
            var ipSetting = ModifyRegistry.Read("SelteviaLmLocalIp");
            if (!string.IsNullOrEmpty(ipSetting))
                localIp = IPAddress.Parse(ipSetting);
        }
        catch (Exception ex)
        {
            // With no address, registerMonitorChanel connects to localhost instead.
            localIp = null;
            Debug.WriteLine(ex.ToString());
        }

        tmrCheckStatus.Enabled = true;
        UpdateServiceStatus();
        FillDefaults();
    }

    /// <summary>
    /// Copies the stored settings into the config tab. A missing borrowing value falls back to off,
    /// and a missing day count falls back to 7. The hide setting can only hide the borrowing
    /// controls; nothing in this form shows them again.
    /// </summary>
    private void FillDefaults()
    {
        // Assigning this text raises the port box's TextChanged handler, which turns any text
        // containing a non-digit into 0.
        textBoxIP.Text = ModifyRegistry.Read("AlveNorPort");
		textBoxExe.Text = ModifyRegistry.Read("AlveNorPath");
	    var allowBorrow = ModifyRegistry.Read("SelteviaLmServerAllowBorrowing");
	    if (allowBorrow.IsNullOrEmpty())
	    {
		    allowBorrow = "false";
	    }
		// Example: a stored TRUE or True ticks the box; any other text leaves it clear.
		checkBoxAllowBorrow.Checked = string.Equals(allowBorrow, "true", StringComparison.InvariantCultureIgnoreCase);
	    var maxBorrowDays = ModifyRegistry.Read("SelteviaLmServerBorrowingMaxDays");
	    textBoxBorrowingMaxDays.Text = string.IsNullOrEmpty(maxBorrowDays) ? "7" : maxBorrowDays;

	    var hideControls = ModifyRegistry.Read("SelteviaLmHideAllowBorrowBtn");
	    if (string.Equals(hideControls, "true", StringComparison.InvariantCultureIgnoreCase))
	    {
			groupBoxBorrowing.Hide();
			checkBoxAllowBorrow.Hide();
			labelBorrowingMaxDays.Hide();
			textBoxBorrowingMaxDays.Hide();
			btnAuthorizedBorrow.Hide();
	    }
    }

	/// <summary>
	/// Called every 1000 ms once the timer is enabled.
	/// </summary>
	private void tmrCheckStatus_Tick(object sender, EventArgs e)
	{
		UpdateServiceStatus();
	}

	/// <summary>
	/// Looks the service up by display name "AlveNor". If no service matches, myService keeps
	/// its earlier value.
	/// </summary>
	private void CheckServiceInstallation()
	{
		// The timer is paused while all installed services are enumerated, and restarted at the
		// end.
		tmrCheckStatus.Enabled = false;
		var services = ServiceController.GetServices();

		foreach (ServiceController servicePar in services)
		{
			if (servicePar.DisplayName == "AlveNor")
			{
				isServiceInstalled = true;
				lblInstallationStatus.Text = DraroLia.ResourcesBridge.GetString("IDS_MONITOR_SERVICE_INSTALLED");
				myService = servicePar;
				break;
			}
		}
		tmrCheckStatus.Enabled = true;
	}

	/// <summary>
	/// Reads one message from the monitor stream, opening the stream and its reader and writer on
	/// first use. A message is a 32-bit length followed by that many bytes; the first three bytes
	/// are the tag that is returned, and the rest goes into data. Returns null if the stream cannot
	/// be opened. The $$$ tag returns empty and leaves data unchanged. A read failure closes and
	/// clears the stream objects and throws, which ends the loop in OnDataArrived.
	/// </summary>
	private string getPipeData(ref string data)
	{
		try
		{
			if (monitorStream == null)
			{
				monitorStream = clientConnection.GetStream();
				binReader = new BinaryReader(monitorStream);
				binWriter = new BinaryWriter(monitorStream);
			}
		}
		catch
		{
			return null;
		}

		string ret = null;
		try
		{
			// Example: a length of 9 followed by ERR and six more bytes returns ERR and puts those
			// six characters in data. A message shorter than three bytes makes GetString throw and
			// takes the failure path below.
			var nLen = binReader.ReadInt32();
			var buff = binReader.ReadBytes(nLen);
			ret = Encoding.ASCII.GetString(buff, 0, 3);
			if (ret != null && ret == "$$$")
			{
				ret = string.Empty;
			}
			else
			{
				data = Encoding.ASCII.GetString(buff, 3, buff.Length - 3);
			}
		}
		catch
		{
			// Clearing all three fields makes the next call open a fresh stream from the current
			// clientConnection.
			if (binReader != null)
			{
				binReader.Close();
			}
			binReader = null;

			if (binWriter != null)
			{
				binWriter.Close();
			}
			binWriter = null;

			if (monitorStream != null)
			{
				monitorStream.Close();
			}
			monitorStream = null;
			throw new Exception("Stopped Listening");
		}
		return ret;
	}

	/// <summary>
	/// Starts OnDataArrived on a new thread unless one is already alive. A client that exists but
	/// is no longer connected is closed and cleared first, so that registerMonitorChanel creates a
	/// new one. Errors are swallowed; the next timer tick tries again while the service runs.
	/// </summary>
	public void displayServiceInfo()
	{
		try
		{
			if (MonitorThread == null || !MonitorThread.IsAlive)
			{
				if (clientConnection != null && !clientConnection.Connected)
				{
					clientConnection.Close();
					clientConnection = null;
				}
				// The new thread is a foreground thread; closeServiceInfo aborts it when the form
				// closes.
				MonitorThread = new Thread(OnDataArrived);
			}
			if (!MonitorThread.IsAlive)
			{
				MonitorThread.Start();
			}
		}
		catch
		{
		}
	}

    /// <summary>
    /// Body of the monitor thread. It connects and, if that fails, returns at once, so the next
    /// status tick can start another thread. Otherwise it reads messages until getPipeData throws
    /// and sends each known tag to its handler. SRT sets the start time directly, and the other
    /// handlers move their work to the UI thread. Unknown tags and empty $$$ messages fall through
    /// the switch.
    /// </summary>
    public void OnDataArrived()
    {
        string message = "";
        registerMonitorChanel();
        if (clientConnection == null || !clientConnection.Connected)
        {
            return;
        }
        while (true)
        {
            try
            {
					switch (getPipeData(ref message))
					{
						case "SRT":
							setServerTime(message);
							break;
						case "ERR":
							setErrors(message);
							break;
						// "ACP" (the users on connect) and "USR" (updated users) share the same
						// ';'-separated format and both go to the users list.
						case "ACP":
						case "USR":
							setUserActivations(message);
							break;
						case "LST":
							loadRemoveUserDialog(message);
							break;
					}
            }
            catch (Exception )
            {
                // The failed read has already closed the stream; leaving the loop ends the thread.
                break;
            }
        }
    }

    /// <summary>
    /// Handles the LST reply to the Userlist request. On the UI thread it opens RemoveUserForm with
    /// the ';'-separated names, dropping empty entries. If the dialog returns OK, it sends
    /// RemoveUser: followed by the form's SelectedUsers as raw ASCII with no length prefix, unlike
    /// the messages read in getPipeData. Nothing is sent if the stream is gone.
    /// </summary>
    private void loadRemoveUserDialog(string data)
    {
        // Invoke waits for the UI thread, so the monitor thread reads no further messages until
        // the dialog has closed.
        if (InvokeRequired)
        {
            Invoke(new UserActivationsDelegate(loadRemoveUserDialog), new object[] {data});
        }
        else
        {
	        var rmUser = new RemoveUserForm(data.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList());
			if (rmUser.ShowDialog() == DialogResult.OK)
			{
				//Send command to service to remove users
				var cmd = "RemoveUser:" + rmUser.SelectedUsers;
	            if (monitorStream != null && monitorStream.CanWrite)
	            {
					// ASCII uses one byte per character, so cmd.Length equals the byte count.
					monitorStream.Write(Encoding.ASCII.GetBytes(cmd), 0, cmd.Length);
	            }
			}
		}
    }

    /// <summary>
    /// Sets starttime from the running time the service reports, in ticks, but only while starttime
    /// is still zero, so later SRT messages change nothing. Example: 6000000000 ticks is 600
    /// seconds, so starttime becomes ten minutes before now. Text that is not a number is ignored.
    /// Runs on the monitor thread without Invoke and only writes the field that displayServerTime
    /// reads.
    /// </summary>
    public void setServerTime(string sTime)
    {
        try
        {
            if (starttime.Ticks == 0 && sTime != null)
            {
                long lTime = 0;
                if (!long.TryParse(sTime, out lTime))
                    return;
                var ts = new TimeSpan(long.Parse(sTime));
                starttime = DateTime.Now - ts;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shows the time elapsed since starttime in the second status panel, or 00:00:00 while it is
    /// zero.
    /// </summary>
    public void displayServerTime()
    {
        var spentTime = string.Empty;

        if (starttime.Ticks == 0)
            spentTime = "00:00:00";
        else
        {
            var span = DateTime.Now - starttime;
            spentTime = span.ToString();
        }

        // Cuts everything from the last dot on: 01:02:03.4567890 becomes 01:02:03.
        var spanInd = spentTime.LastIndexOf('.');
        if (spanInd > -1)
        {
            spentTime = spentTime.Substring(0, spanInd);
        }

        statusBarPanel2.Text = DraroLia.ResourcesBridge.GetString("IDS_MONITOR_SERVER_TIME");
        statusBarPanel2.Text += spentTime;
    }

    /// <summary>
    /// On the UI thread, splits a ';'-separated batch and passes each non-blank entry to
    /// displayError. Example: A#1#x#y#t;; adds one row.
    /// </summary>
    private void setErrors(string currErr)
    {
        if (InvokeRequired)
        {
            Invoke(new ErrorsDelegate(setErrors), new object[] {currErr});
        }
        else
        {
            if (currErr != null)
            {
                string[] errorArry = currErr.Split(new[] { ';' });
                foreach (string s in errorArry)
                {
                    if (s == null || s.Trim().Length <= 0)
                    {
                        continue;
                    }
                    displayError(s);
                }
            }
        }
    }

    /// <summary>
    /// Same split and blank-skipping as setErrors, but each entry goes to displayUser.
    /// </summary>
    private void setUserActivations(string userStr)
    {
        if(InvokeRequired)
        {
            Invoke(new UserActivationsDelegate(setUserActivations), new object[] { userStr });
        }
        else
        {
            if (userStr != null)
            {
                var usersArry = userStr.Split(new[] { ';' });
                foreach (string s in usersArry)
                {
                    if (s == null || s.Trim().Length <= 0)
                    {
                        continue;
                    }
                    displayUser(s);
                }
            }
        }
    }


    /// <summary>
    /// Fields are separated by '#'. Fields 0, 1, 2 and 4 fill the name, id, description and time
    /// columns, and field 3 is not shown. An entry with fewer than five fields throws. Example:
    /// Name#12#Desc#x#10:00 shows Name, 12, Desc and 10:00.
    /// </summary>
    public void displayError(string currErr)
    {
        var str = currErr.Split(new[] { '#' });
        // When 1500 rows are reached, the whole list is emptied before the new row is added, so it
        // never holds more than 1500.
        if (lvErrors.Items.Count >= 1500)
            lvErrors.Items.Clear();
        var item = new ListViewItem(new[] { str[0], str[1], str[2], str[4] });
        lvErrors.Items.Add(item);
    }


    public void displayRequest(Request currReq)
    {
        lvErrors.Items.Add(currReq.reqType);
    }

    /// <summary>
    /// Fields are separated by ','; at least eight are needed. Example:
    /// u,host,JOINED,2,t1,t0,app,prod shows u, host, t0, JOINED, prod, t1, 2. The status therefore
    /// sits in sub-item 3, which cbShowConnected_CheckedChanged tests. In advanced mode the same
    /// fields also update the tree.
    /// </summary>
    public void displayUser(string userStr)
    {
        var aUser = userStr.Split(new[] { ',' });
        // Same 1500-row cap as the errors list.
        if (listViewUesrs.Items.Count >= 1500)
            listViewUesrs.Items.Clear();

        var item = new ListViewItem(new[] { aUser[0], aUser[1], aUser[5], aUser[2], string.IsNullOrEmpty(aUser[7]) ? "" : aUser[7], aUser[4], aUser[3] });
        listViewUesrs.Items.Add(item);
	    if (advancedMode)
	    {
			updateUsersList(aUser);
		}
        lastUserId = aUser[0] ?? "";
    }

	/// <summary>
	/// Keeps one parent row per user, with cells name, empty and total count. Under it sits one
	/// child row per app id, with cells field 1, app id, count and upper-cased status. The status
	/// cell of a matching child is overwritten before the action is applied, and then the parent's
	/// count is rebuilt from its children. Exceptions are only written to debug output.
	/// </summary>
	private void updateUsersList(string[] userFields)
	{
		// username, machine name, status action, modules, action time (in seconds), Modules start time (in seconds), app ID or modules, Actual Process
		try
		{
			var userNodeInd = findUserInList(userFields[0]);
			TreeGridNode parNode = null;
			if (userNodeInd >= 0)
			{
				parNode = treeGridView1.Nodes[userNodeInd];
			}
			else
			{
				// A new user row starts with a count of 0.
				parNode = treeGridView1.Nodes.Add(userFields[0], "", "0");
			}

			// Field 6 is matched against each child's second cell; the result is -1 when no child
			// matches.
			var appIdInd = FindAppIdInUser(parNode, userFields[6]);
			if (appIdInd >= 0)
			{
				parNode.Nodes[appIdInd].Cells[3].Value = userFields[2].ToUpper();
			}

			switch (userFields[2].ToUpper())
			{
				case "CONNECT":
				case "JOINED":
					// The child is added without checking for one with the same app id; an
					// existing match stays too, with its status already changed above.
					parNode.Nodes.Add(userFields[1], userFields[6], userFields[3], userFields[2].ToUpper());
					break;
				case "DISCONNECT":
					// A DISCONNECT for an app id not in the tree changes nothing.
					if (appIdInd >= 0)
					{
						parNode.Nodes.RemoveAt(appIdInd);
					}
					break;
				case "GRAB":
				case "UNGRAB":
				case "UNGRAB_ALL":
					if (appIdInd >= 0)
					{
						// The grab actions replace that child's count with field 3.
						parNode.Nodes[appIdInd].Cells[2].Value = userFields[3];
					}
					break;
				// Unknown actions return before the total is recomputed, although a matching
				// child's status has already been set.
				default:
					return;
			}
			// Example: children with the counts 3, 2 and a non-number give a total of 5.
			var countTotal = 0;
			foreach (TreeGridNode aChNode in parNode.Nodes)
			{
				var cnt = 0;
				if (int.TryParse(aChNode.Cells[2].Value as string, out cnt))
				{
					countTotal += cnt;
				}
			}
			parNode.Cells[2].Value = countTotal.ToString() ?? "";
		}
		catch (Exception e)
		{
			Debug.WriteLine(e.StackTrace);
		}
	}

	/// <summary>
	/// Linear search of a user's children by the app-id cell; returns the first match, or -1.
	/// </summary>
	private int FindAppIdInUser(TreeGridNode node, string appId)
	{
		try
		{
			for (var i = 0; i < node.Nodes.Count; ++i)
			{
				if ((string)node.Nodes[i].Cells[1].Value == appId)
				{
					return i;
				}
			}
		}
		catch (Exception e)
		{
		}
		return -1;
	}

	/// <summary>
	/// Linear search of the top-level rows by name; an empty or null name returns -1 without
	/// searching.
	/// </summary>
	private int findUserInList(string uName)
	{
		if (string.IsNullOrEmpty(uName))
		{
			return -1;
		}
		try
		{
			for (var i = 0; i < treeGridView1.Nodes.Count; ++i)
			{
				if ((string)treeGridView1.Nodes[i].Cells[0].Value == uName)
				{
					return i;
				}
			}
		}
		catch (Exception e)
		{
		}
		return -1;
	}

	/// <summary>
	/// Runs on load, on every timer tick and after a start or stop. It rediscovers the service,
	/// sets the start, stop, reload and group-manager buttons from its status and updates the
	/// status bar. While the service is Running without a live connection, it starts the monitor
	/// thread. With no service found, those four buttons are disabled and the status text keeps its
	/// old value. The licence button is only ever enabled here.
	/// </summary>
	private void UpdateServiceStatus()
    {
        tmrCheckStatus.Enabled = false;
        // CheckServiceInstallation re-enables the timer on its way out, before the rest of this
        // method runs.
        CheckServiceInstallation();

        if (myService != null)
        {
            switch (myService.Status)
            {
                case ServiceControllerStatus.StopPending:
                {
                    starttime = new DateTime(0);
                    btnStart.Enabled = false;
                    btnStop.Enabled = false;
                    btnGroupMgr.Enabled = false;
                    btnReload.Enabled = false;
                    sBarServiceStatus.Icon = srvStopedIcon;
                }
                    break;
                // Stopped drops the monitor thread and the connection. starttime is zeroed and
                // then set to now, so each tick while stopped shows 00:00:00.
                case ServiceControllerStatus.Stopped:
                    try
                    {
                        starttime = new DateTime(0);
                        if (MonitorThread != null)
                        {
                            MonitorThread.Abort();
                            MonitorThread = null;
                        }
                        if (clientConnection != null)
                        {
                            clientConnection.Dispose();
                            clientConnection = null;
                        }

                        btnStart.Enabled = true;
                        btnStop.Enabled = false;
                        btnGroupMgr.Enabled = false;
                        btnReload.Enabled = true;
                        sBarServiceStatus.Icon = srvStopedIcon;
                        if (starttime.Ticks == 0)
                        {
                            starttime = DateTime.Now;
                        }
                        displayServerTime();
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // displayServiceInfo is only called when no connected client exists; it also
                // returns without action while a monitor thread is alive.
                case ServiceControllerStatus.Running:
                    sBarServiceStatus.Icon = srvStartedIcon;
                    try
                    {
                        if (clientConnection == null || !clientConnection.Connected)
                        {
                            displayServiceInfo();
                        }
                        displayServerTime();
                    }
                    catch (Exception)
                    {
                    }
                    btnStart.Enabled = false;
                    btnStop.Enabled = true;
                    btnLicInfo.Enabled = true;
                    btnGroupMgr.Enabled = true;
                    btnReload.Enabled = true;
                    break;
                // StartPending, the pause states and ContinuePending disable all four service
                // buttons.
                default:
                    btnStart.Enabled = false;
                    btnStop.Enabled = false;
                    btnGroupMgr.Enabled = false;
                    btnReload.Enabled = false;
                    break;
            }
            // The status enum name is appended, for example Running.
            sBarServiceStatus.Text = DraroLia.ResourcesBridge.GetString("IDS_MONITOR_SERVER_STATUS") + myService.Status;
        }
        else
        {
            btnReload.Enabled = false;
            btnStart.Enabled = false;
            btnStop.Enabled = false;
            btnGroupMgr.Enabled = false;
        }
        tmrCheckStatus.Enabled = true;
    }

    /// <summary>
    /// The port comes from the SelteviaLmMonitorPort registry value, or stays at 12126 when that value
    /// is empty. The connection goes to the IPv4 address found at load, or to "localhost" when
    /// there is none. A failure is shown to the user once until a connection succeeds; none is thrown.
    /// </summary>
    private void registerMonitorChanel()
    {
		try
		{
			// The client is created once and reused; displayServiceInfo clears a disconnected one
			// first, so that a fresh client is made here.
			if (clientConnection == null)
			{
				clientConnection = new TcpClient();
			}
			var portVal = ModifyRegistry.Read("SelteviaLmMonitorPort");
			if (!string.IsNullOrEmpty(portVal))
			{
				int.TryParse(portVal, out monPortNum);
			}
			clientConnection.Connect(localIp != null ? localIp.ToString() : "localhost", monPortNum);
			connectErrorShown = false;
		}
		catch (Exception ex)
		{
			if (!connectErrorShown)
				MessageBox.Show(this, ex.Message, "Connect Error");
			connectErrorShown = true;
		}
    }

	/// <summary>
	/// Finds the newest log written by the service's "rollingfile" listener. Example:
	/// initializeData "C:\Logs\SelteviaLm{date}.log" gives the directory C:\Logs. The braced part is
	/// removed and the extension dropped, which leaves "SelteviaLm". Files matching "SelteviaLm*.log" are
	/// then searched and the latest by LastWriteTime wins. Returns empty when nothing is found.
	/// </summary>
	private string FindLogFile()
	{
		var strLogFile = string.Empty;
		var doc = new XmlDocument();
		// No external entities or DTDs are resolved while the config file loads.
		doc.XmlResolver = null;
		// The config file is looked for in the folder shown in the path box.
		var fPath = Path.Combine(textBoxExe.Text, "AlveNor.exe.config");
		if (!File.Exists(fPath))
			return strLogFile;
		doc.Load(fPath);
		var nodes = doc.SelectNodes("/configuration/system.diagnostics/sharedListeners/add[@name='rollingfile']");

		if (nodes == null || nodes.Count == 0)
			return strLogFile;

		foreach (var node in nodes)
		{
			var initAttr = ((XmlNode)node).Attributes["initializeData"];
			if (initAttr == null) continue;
			var dirPath = System.IO.Path.GetDirectoryName(initAttr.Value);
			var fileName = initAttr.Value;
			// Removing the directory and the leading separator leaves just the file name.
			fileName = fileName.Replace(dirPath, string.Empty);
			fileName = fileName.TrimStart(Path.DirectorySeparatorChar);
			var ind = fileName.IndexOf('{');
			var lastInd = fileName.IndexOf('}');
			// Only the first {…} pair is removed, and the extension is dropped only when such a
			// pair exists.
			if (ind >= 0 && lastInd >= 0 && lastInd > ind)
			{
				var range = lastInd - ind + 1;
				var replVal = fileName.Substring(ind, range);
				fileName = fileName.Replace(replVal, string.Empty);
				fileName = Path.GetFileNameWithoutExtension(fileName);
			}
			if (Directory.Exists(dirPath))
			{
				var dirInfo = new DirectoryInfo(dirPath);
				var fPattern = string.Format("{0}*.log", fileName);
				var dir = new DirectoryInfo(dirPath);
				// Takes the newest file by LastWriteTime; the first listener with a matching file
				// ends the search.
				var file = dir.GetFiles(fPattern).OrderByDescending(f => f.LastWriteTime).FirstOrDefault();

				if (file != null)
				{
					strLogFile = file.FullName;
					break;
				}
			}
		}

		return strLogFile;
	}

	/// <summary>
	/// Opens the newest log in Notepad; nothing happens when no log is found.
	/// </summary>
	private void btnViewLog_Click(object sender, EventArgs e)
	{
		var logFile = this.FindLogFile();
		if (!string.IsNullOrEmpty(logFile))
		{
			Process.Start("notepad.exe", logFile);
		}
	}

    private void mBrowse_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Writes the port and the borrowing settings, then reads them back through FillDefaults, so
    /// the boxes show what was stored.
    /// </summary>
    private void saveCfg(object sender, EventArgs e)
    {
        // not allowed to change path anymore
        ModifyRegistry.Write("AlveNorPort", textBoxIP.Text);
        
		ModifyRegistry.Write("SelteviaLmServerAllowBorrowing", checkBoxAllowBorrow.Checked);

		ModifyRegistry.Write("SelteviaLmServerBorrowingMaxDays", textBoxBorrowingMaxDays.Text);

        FillDefaults();
    }


    /// <summary>
    /// Any non-digit character replaces the whole text with 0; for example, 12a6 becomes 0. Setting
    /// Text raises this handler again, which then finds only digits.
    /// </summary>
    private void textBoxIp_TextChanged(object sender, EventArgs e)
    {
		foreach (char c in textBoxIP.Text.ToCharArray())
		{
			if (!char.IsDigit(c))
			{
				this.textBoxIP.Text = "0";
			}
		}
    }

    /// <summary>
    /// Only the visible rows are cleared; the backup kept by the connected-users filter is not
    /// touched.
    /// </summary>
    private void btnClear_Click(object sender, EventArgs e)
    {
        listViewUesrs.Items.Clear();
    }

    /// <summary>
    /// Runs the licence manager with the /s argument and blocks the UI thread until it exits. An
    /// error while starting it is shown with the exception type as the caption.
    /// </summary>
    private void btnLicInfo_Click(object sender, EventArgs e)
    {
        try
        {
            if (!string.IsNullOrEmpty(licInfoPath) && File.Exists(licInfoPath))
            {
                var p = new Process { StartInfo = { FileName = licInfoPath, Arguments = " /s" } };
                p.Start();
                p.WaitForExit();
            }
            else
                MessageBox.Show("Application 'SelteviaLicManager.exe' Does't Exist in The Running Folder");
        }
        catch (Exception e1)
        {
            MessageBox.Show(e1.Message, e1.GetType().ToString());
        }
    }


    private void btnClearErrors_Click(object sender, EventArgs e)
    {
        lvErrors.Items.Clear();
    }

    /// <summary>
    /// Checking copies every row into backlistViewUesrs and keeps only rows whose status sub-item
    /// is Joined, in any letter case. Unchecking restores the saved rows and then appends the rows
    /// that arrived while filtered. Checking while the list is empty does nothing and keeps any
    /// older backup.
    /// </summary>
    private void cbShowConnected_CheckedChanged(object sender, EventArgs e)
    {
        if (cbShowConnected.Checked)
        {
            if (listViewUesrs.Items == null || listViewUesrs.Items.Count == 0)
            {
                return;
            }
            backlistViewUesrs = new ListViewItem[listViewUesrs.Items.Count];
            listViewUesrs.Items.CopyTo(backlistViewUesrs, 0);
            listViewUesrs.Items.Clear();
            foreach (ListViewItem curItem in backlistViewUesrs)
            {
                if ((curItem.SubItems[3].Text.Equals("Joined", StringComparison.InvariantCultureIgnoreCase)))
                {
                    listViewUesrs.Items.Add(curItem);
                }
            }
        }
        else
        {
            var arrivedItems = new List<ListViewItem>();
            if (listViewUesrs.Items != null && listViewUesrs.Items.Count > 0)
            {
                foreach (ListViewItem curItem in listViewUesrs.Items)
                {
                    // Rows restored from the backup are the same objects, and ListViewItem is
                    // compared by reference here, so only rows added after the backup pass this
                    // test.
                    if (backlistViewUesrs == null || Array.IndexOf(backlistViewUesrs, curItem) < 0)
                        arrivedItems.Add(curItem);
                }
                listViewUesrs.Items.Clear();
            }
            if (backlistViewUesrs != null)
            {
                listViewUesrs.Items.AddRange(backlistViewUesrs);
            }
            listViewUesrs.Items.AddRange(arrivedItems.ToArray());
            listViewUesrs.Refresh();
        }
    }

    private void btnLoadEventVwr_Click(object sender, EventArgs e)
    {
        Process.Start("Eventvwr.exe");
    }

    private void btnLoadNetStat_Click(object sender, EventArgs e)
    {
        Process.Start("NetStat.exe");
    }

	/// <summary>
	/// Restarts the service: a Running service is stopped without reloading the settings, then a
	/// Stopped one is started through btnStart_Click. In any other state neither step runs.
	/// </summary>
	private void btnReload_Click(object sender, EventArgs e)
	{
		if (myService.Status == ServiceControllerStatus.Running)
		{
			stopService(false);
		}
		if (myService.Status == ServiceControllerStatus.Stopped)
		{
			this.btnStart_Click(sender, e);
		}
	}

    /// <summary>
    /// Help file that helpProvider1 opens on F1; Main sets it from the command line or from the
    /// executable's folder.
    /// </summary>
    public string HelpPath
    {
        get { return helpProvider1.HelpNamespace; }
        set { helpProvider1.HelpNamespace = value; }
    }

    /// <summary>
    /// Clicking the sorted column flips its order; clicking another column makes it the sort
    /// column, ascending. A sort that throws is ignored.
    /// </summary>
    private void listViewUesrs_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        listViewUesrs.SuspendLayout();

        if (e.Column == lvUesrsSorter.SortColumn)
        {
            if (lvUesrsSorter.Order == SortOrder.Ascending)
                lvUesrsSorter.Order = SortOrder.Descending;
            else
                lvUesrsSorter.Order = SortOrder.Ascending;
        }
        else
        {
            lvUesrsSorter.SortColumn = e.Column;
            lvUesrsSorter.Order = SortOrder.Ascending;
        }

        try
        {
            listViewUesrs.Sort();
        }
        catch
        {
        }
        listViewUesrs.ResumeLayout();
    }

    /// <summary>
    /// Same toggle as the users list, using the errors list's own sorter.
    /// </summary>
    private void lvErrors_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        lvErrors.SuspendLayout();

        if (e.Column == lvErrorsSorter.SortColumn)
        {
            if (lvErrorsSorter.Order == SortOrder.Ascending)
                lvErrorsSorter.Order = SortOrder.Descending;
            else
                lvErrorsSorter.Order = SortOrder.Ascending;
        }
        else
        {
            lvErrorsSorter.SortColumn = e.Column;
            lvErrorsSorter.Order = SortOrder.Ascending;
        }

        try
        {
            lvErrors.Sort();
        }
        catch
        {
        }
        lvErrors.ResumeLayout();
    }

    #endregion

    /// <summary>
    /// Closes the monitor link and stops its thread before the form goes.
    /// </summary>
    private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        closeServiceInfo();
    }

    /// <summary>
    /// Opens the group manager as a modal dialog.
    /// </summary>
    private void launchGroupMgr(object sender, EventArgs e)
    {
        var grpMgr = new GroupMgrForm();
        grpMgr.ShowDialog();
    }

    /// <summary>
    /// Drops the monitor connection and stream, then refreshes the status, which restarts the
    /// monitor thread if the service is running. The final displayServiceInfo does nothing when
    /// that thread is already alive.
    /// </summary>
    private void ResetConnection()
    {
        closeServiceInfo();
        if (monitorStream != null)
        {
            monitorStream.Close();
            monitorStream = null;
        }
        UpdateServiceStatus();
        displayServiceInfo();
    }

    private void btnRemoveUser_Click(object sender, EventArgs e)
    {
        //stop and start the pipe connection to get a point-in-time picture
        ResetConnection();
        
        var cmd = "Userlist";

        // Polls every 100 ms for up to 2000 ms (20 checks) for the monitor thread to open the
        // stream; the UI thread is blocked meanwhile, and nothing is sent if the stream never
        // opens.
        var maxWaitingTime = 2000;
        var sleepTime = 100;
        var rolltime = 0;
        while ((monitorStream == null || !monitorStream.CanWrite) && rolltime < maxWaitingTime)
        {
            Thread.Sleep(sleepTime);
            rolltime += sleepTime;
        }

        if (monitorStream != null && monitorStream.CanWrite)
        {
            // The service's reply arrives on the monitor thread with the LST tag and opens the
            // removal dialog through loadRemoveUserDialog.
            monitorStream.Write(Encoding.ASCII.GetBytes(cmd), 0, cmd.Length);
        }
    }

    /// <summary>
    /// Reads a value from SelteviaStamp.h next to the executable. The first line containing iVal is
    /// split into at most 3 parts on spaces, and the third part is used with its quotes removed.
    /// Example: `#define ACTIVATIONTOOL "Tool"` gives Tool. A missing file or a line that cannot be
    /// parsed gives "".
    /// </summary>
    public static string GetFromStamp(string iVal)
    {
        var obj = "";
        // The folder is everything before the last separator in the executable path.
        var exePath = Assembly.GetExecutingAssembly().Location; 
        var last = exePath.LastIndexOf(Path.DirectorySeparatorChar);
        var substr = exePath.Substring(0, last);
        var filePath = substr + Path.DirectorySeparatorChar + STAMP_FILENAME;
        if (File.Exists(filePath))
        {
            using (var sr = new StreamReader(filePath))
            {
                try
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.Contains(iVal))
                        {
                            obj = line.Split(new[] { ' ' }, 3)[2];
                            if (obj.IndexOf("\"", StringComparison.Ordinal) >= 0)
                                obj = obj.Split(new[] { '"' }, StringSplitOptions.RemoveEmptyEntries)[0];
                            obj = obj.Replace("\"", "");
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    //ignore
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// Sends F1 to the focused control, which lets helpProvider1 show the help file.
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e)
    {
        SendKeys.Send("{F1}");
    }

	private void btnAuthorizedBorrow_Click(object sender, EventArgs e)
	{
		var authorizedBorrowUsersForm = new AuthorizedBorrowUsersForm();
		if (authorizedBorrowUsersForm.InitForm())
		{
			authorizedBorrowUsersForm.ShowDialog();
		}
		else
		{
			MessageBox.Show("ToDo");
		}
	}

	/// <summary>
	/// Keeps the days box between 1 and the 28-day limit: 40 becomes 28, 0 or -3 becomes 1, and
	/// text that is not a number is cleared. Each change of Text raises this handler again, and the
	/// corrected number then passes unchanged.
	/// </summary>
	private void textBoxBorrowingMaxDays_TextChanged(object sender, EventArgs e)
	{
		var txtBox = sender as TextBox;
		int userProvidedVal;
		if (int.TryParse(txtBox.Text, out userProvidedVal))
		{
			if (userProvidedVal > borrowingMaxDaysLimit)
			{
				txtBox.Text = borrowingMaxDaysLimit.ToString();
			}
			else if (userProvidedVal <= 0)
			{
				txtBox.Text = "1";
			}
			return;
		}

		txtBox.Text = string.Empty;
	}

	/// <summary>
	/// Draws a one-pixel, light gray border around the toolbar panel.
	/// </summary>
	private void panel1_Paint(object sender, PaintEventArgs e)
	{
		var panel = sender as Panel;
		ControlPaint.DrawBorder(e.Graphics,
		                        panel.DisplayRectangle, Color.LightGray, ButtonBorderStyle.Solid);
	}

	/// <summary>
	/// The borrowed-users dialog opens only when InitForm returns true; otherwise nothing is shown.
	/// </summary>
	private void btnBorrowedUserList_Click(object sender, EventArgs e)
	{
		var borrowedUserListForm = new BorrowedUserListForm();
		if (borrowedUserListForm.InitForm())
		{
			borrowedUserListForm.ShowDialog();
		}
	}

	private void InitializeTreeView()
	{
		var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
		var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
		var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
		this.imageStrip = new System.Windows.Forms.ImageList(this.components);
		this.treeGridView1 = new AdvancedDataGridView.TreeGridView();
		this.attachmentColumn = new System.Windows.Forms.DataGridViewImageColumn();
		this.subjectColumn = new AdvancedDataGridView.TreeGridColumn();
		this.fromColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.Column1 = new AdvancedDataGridView.TreeGridColumn();
		this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
		((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).BeginInit();
		this.SuspendLayout();
		// 
		// imageStrip
		// 
		this.imageStrip.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
		this.imageStrip.ImageSize = new System.Drawing.Size(16, 16);
		this.imageStrip.TransparentColor = System.Drawing.Color.Transparent;
		// 
		// treeGridView1
		// 
		this.treeGridView1.AllowUserToAddRows = false;
		this.treeGridView1.AllowUserToDeleteRows = false;
		this.treeGridView1.AllowUserToOrderColumns = true;
		this.treeGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
		this.treeGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
		this.treeGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
		this.treeGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
		this.treeGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.attachmentColumn,
            this.subjectColumn,
            this.fromColumn,
            this.dateColumn});
		dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
		dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
		dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
		dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
		dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.treeGridView1.DefaultCellStyle = dataGridViewCellStyle1;
		this.treeGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
		this.treeGridView1.ImageList = null;
		this.treeGridView1.Location = new System.Drawing.Point(12, 12);
		this.treeGridView1.Name = "treeGridView1";
		this.treeGridView1.RowHeadersVisible = false;
		this.treeGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.treeGridView1.ShowLines = false;
		this.treeGridView1.Size = new System.Drawing.Size(530, 442);
		this.treeGridView1.TabIndex = 3;
		// 
		// attachmentColumn
		// 
		this.attachmentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
		dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle2.NullValue = null;
		this.attachmentColumn.DefaultCellStyle = dataGridViewCellStyle2;
		this.attachmentColumn.FillWeight = 51.53443F;
		this.attachmentColumn.HeaderText = "";
		this.attachmentColumn.MinimumWidth = 25;
		this.attachmentColumn.Name = "attachmentColumn";
		this.attachmentColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
		this.attachmentColumn.Width = 25;
		// 
		// subjectColumn
		// 
		dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
		this.subjectColumn.DefaultCellStyle = dataGridViewCellStyle3;
		this.subjectColumn.DefaultNodeImage = null;
		this.subjectColumn.FillWeight = 386.9562F;
		this.subjectColumn.HeaderText = "Subject";
		this.subjectColumn.Name = "subjectColumn";
		this.subjectColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		// 
		// fromColumn
		// 
		this.fromColumn.FillWeight = 50F;
		this.fromColumn.HeaderText = "From";
		this.fromColumn.Name = "fromColumn";
		this.fromColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		// 
		// dateColumn
		// 
		this.dateColumn.FillWeight = 50F;
		this.dateColumn.HeaderText = "Date";
		this.dateColumn.Name = "dateColumn";
		this.dateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
		// 
		// Column1
		// 
		this.Column1.DefaultNodeImage = null;
		this.Column1.Name = "Column1";
		// 
		// dataGridViewTextBoxColumn1
		// 
		this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
		// 
		// dataGridViewTextBoxColumn2
		// 
		this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
		// 
		// frmMain
		// 
		this.ClientSize = new System.Drawing.Size(554, 466);
		((System.ComponentModel.ISupportInitialize)(this.treeGridView1)).EndInit();
		this.ResumeLayout(false);
	}
}
